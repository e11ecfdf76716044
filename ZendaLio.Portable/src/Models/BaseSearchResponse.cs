/*
 * One page of search results, with URLs for the next and previous pages.
 */
namespace ZendaLio.Portable.Models;

public class BaseSearchResponse<TItemProfile>
{
    public string NextUrl { get; set; }
    public string PreviousUrl { get; set; }
    public IList<TItemProfile> Profiles { get; set; }
}
