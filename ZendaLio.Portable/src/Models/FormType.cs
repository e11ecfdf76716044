/*
 * Enumerates three members numbered 0 to 2; Form, first, is the default.
 */
namespace ZendaLio.Portable.Models
{
    public enum FormType
    {
        Form,

        Recognition,

        UGC
    }
}
