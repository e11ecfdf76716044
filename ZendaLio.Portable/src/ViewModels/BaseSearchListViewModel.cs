/*
 * Base for search result lists that load pages through the paginated base and map each item to its
 * view model through the item's own Map. It adds a command that closes the modal and one that
 * opens the contact page for a tapped item, passed on as a UserViewModel.
 */
using System.Threading.Tasks;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    public abstract class BaseSearchListViewModel<TPage, TItem, TItemViewModel> : PaginatedViewModel<TPage, TItem, TItemViewModel>
        where TPage : IPage<TItem>
        where TItem : IMappableItem<TItemViewModel>
        where TItemViewModel : class, IBaseViewModel<ContactNavParams<TItemViewModel>>
    {
        protected ITabApiService _tabApiService;
        private readonly INavigationService _navigationService;
        public IChangeableAsyncCommand CloseCommand { get; }
        public IChangeableAsyncCommand NavigateToContactCommand { get; }

        protected BaseSearchListViewModel(ITabApiService tabApiService, INavigationService navigationService,
            IChangeableCommandFactory commandFactory, IInsightsService insightsService, IMainThreadService mainThreadService) : base(commandFactory, insightsService, mainThreadService)
        {
            _tabApiService = tabApiService;
            _navigationService = navigationService;

            CloseCommand = commandFactory?.CreateAsync(Close);
            // Always executable; the parameter is cast with as, so a value of any other type
            // arrives as null.
            NavigateToContactCommand = commandFactory?.CreateAsync(team => NavigateToContact(team as TItemViewModel), team => true);
        }

        private Task Close() => _navigationService.CloseModal();
        /// <summary>
        /// Item is null when the item view model is not a UserViewModel, since the cast uses as.
        /// </summary>
        private Task NavigateToContact(TItemViewModel team) => _navigationService.NavigateTo<ContactViewModel, ContactNavParams<UserViewModel>>(
                new ContactNavParams<UserViewModel>
                {
                    Item = team as UserViewModel
                });

        protected override TItemViewModel Map(TItem item, int index)
        {
            // Passes the index from the paginated base unchanged to the item's Map.
            return item.Map(index);
        }
    }
}
