/*
 * Wraps one page of user search results in the shared search-result container, copying the
 * profiles and the next and previous page links from the response.
 */
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels.Content;
using ZendaLio.Portable.ViewModels.Widgets;

namespace ZendaLio.Portable.ViewModels
{
    public class UserSearchResponseItems : BaseSearchResponseItems<UserProfile>
    {
        public static UserSearchResponseItems FromItemSearchResponse(UserSearchResponse response)
        {
            return new UserSearchResponseItems
            {
                Items = response.Profiles,
                NextUrl = response.NextUrl,
                PreviousUrl = response.PreviousUrl
            };
        }
    }
}
