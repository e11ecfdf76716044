namespace ZendaLio.Portable.Models.PaginatedListItems
{
    using ZendaLio.Portable.ViewModels;

    /// <summary>
    /// A class that represents a single object that contains a team profile.
    /// </summary>
    public class ItemTeam : BaseItemItem<TeamProfile>, IMappableItem<TeamViewModel>
    {
        /// <inheritdoc />
        public TeamViewModel Map(int index) => TeamViewModel.FromTeamProfile(Item);
    }
}
