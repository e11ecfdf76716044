/*
 * Turns a WebFunctionKey into its member name in lower case; for example, a member named Foo
 * becomes "foo".
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable
{
    public static class WebFunctionKeyExtensions
    {
        public static string ToKeyString(this WebFunctionKey key)
        {
            return key.ToString().ToLower();
        }
    }
}
