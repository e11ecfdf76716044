/*
 * Lets a search filter value add itself to a Flurl Url and return the result.
 */
using Flurl;

namespace ZendaLio.Portable.Models.Search
{
    public interface IFilterOptionValue
    {
        Url ApplyToUrl(Url url);
    }
}
