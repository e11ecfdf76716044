using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models.PaginatedListItems;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// Base for paged lists of users; each row opens the user's contact card.
    /// </summary>
    public abstract class UserListViewModel : BaseSearchListViewModel<ItemUsers, Models.PaginatedListItems.ItemUser, UserViewModel>
    {
        protected UserListViewModel(ITabApiService tabApiService, INavigationService navigationService, IChangeableCommandFactory commandFactory, IInsightsService insightsService, IMainThreadService mainThreadService)
            : base(tabApiService, navigationService, commandFactory, insightsService, mainThreadService)
        {
        }
    }
}
