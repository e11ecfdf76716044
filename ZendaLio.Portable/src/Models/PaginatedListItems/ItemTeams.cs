namespace ZendaLio.Portable.Models.PaginatedListItems
{
    using ZendaLio.Portable.ViewModels;

    /// <summary>
    /// A class that represents a list of team items.
    /// </summary>
    public class ItemTeams : BaseItemItems<ItemTeam, TeamProfile>
    {
        /// <summary>
        /// Creates a new instance of <see cref="ItemTeams"/> from a <see cref="BaseSearchResponseItems{TeamProfile}"/>.
        /// </summary>
        /// <param name="teamSearchResponse">The team search response.</param>
        /// <returns>A new instance of <see cref="ItemTeams"/>.</returns>
        public static ItemTeams FromItemSearchResponseItems(BaseSearchResponseItems<TeamProfile> teamSearchResponse) =>
            new ItemTeams
            {
                Items =
                    teamSearchResponse.Items
                        .Select(
                            l => new ItemTeam
                            {
                                Item = l,
                            }).ToList(),
                NextUrl = teamSearchResponse.NextUrl,
                PreviousUrl = teamSearchResponse.PreviousUrl,
            };
    }
}
