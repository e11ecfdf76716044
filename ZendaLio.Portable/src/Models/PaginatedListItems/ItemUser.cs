namespace ZendaLio.Portable.Models.PaginatedListItems
{
    using ZendaLio.Portable.ViewModels;

    /// <summary>
    /// A class that represents a single object that contains a user profile.
    /// </summary>
    public class ItemUser : BaseItemItem<UserProfile>, IMappableItem<UserViewModel>
    {
        /// <inheritdoc />
        public UserViewModel Map(int index) =>
            UserViewModel.FromUserProfile(Item);
    }
}
