/*
 * Declares a settable display name for a search result.
 */
namespace ZendaLio.Portable.ViewModels.FormElements
{
    public interface ISearchResult
    {
        string DisplayName { get; set; }
    }
}
