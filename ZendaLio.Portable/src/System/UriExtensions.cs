/*
 * Tests the URI's host against Settings.TabUrlRegex; a null URI throws.
 */
using ZendaLio.Portable;

namespace System
{
    public static class UriExtensions
    {
        public static bool IsTabUrl(this Uri uri)
        {
            return Settings.TabUrlRegex.IsMatch(uri.Host);
        }
    }
}
