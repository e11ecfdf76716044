/*
 * Positions for search context, with Unknown as the zero default.
 */
namespace ZendaLio.Portable.Models.Search
{
    public enum ContextLocation
    {
        Unknown,
        Start,
        Middle,
        End,
        Full
    }
}
