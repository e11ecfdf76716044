/*
 * Search restrictions; None is the zero default and SearchTitlesOnly the one alternative.
 */
namespace ZendaLio.Portable.Models.Search
{
    public enum SearchRule
    {
        None,
        SearchTitlesOnly
    }
}
