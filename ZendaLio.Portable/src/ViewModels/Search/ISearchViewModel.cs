/*
 * Declares a search view model's filters and its read-only query text.
 */
namespace ZendaLio.Portable.ViewModels.Search
{
    public interface ISearchViewModel
    {
        FiltersViewModel FiltersViewModel { get; set; }

        string Query { get; }
    }
}
