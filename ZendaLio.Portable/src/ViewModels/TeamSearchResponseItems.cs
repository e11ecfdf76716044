using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.ViewModels
{
    public class TeamSearchResponseItems : BaseSearchResponseItems<TeamProfile>
    {
        public static TeamSearchResponseItems FromItemSearchResponse(TeamSearchResponse response)
        {
            // The team list is assigned as given, with no copy, as UserSearchResponseItems does.
            return new TeamSearchResponseItems
            {
                Items = response.Profiles,
                NextUrl = response.NextUrl,
                PreviousUrl = response.PreviousUrl
            };
        }
    }
}
