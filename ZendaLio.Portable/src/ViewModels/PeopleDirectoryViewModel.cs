using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models.PaginatedListItems;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// The people of the workspace, page by page, whose name or job role holds the search text.
    /// </summary>
    public sealed class PeopleDirectoryViewModel : UserListViewModel
    {
        private string _query;
        private CancellationTokenSource _queryLoad = new CancellationTokenSource();

        public PeopleDirectoryViewModel(ITabApiService tabApiService, INavigationService navigationService, IChangeableCommandFactory commandFactory, IInsightsService insightsService, IMainThreadService mainThreadService)
            : base(tabApiService, navigationService, commandFactory, insightsService, mainThreadService)
        {
        }

        /// <summary>
        /// The search text; setting it loads the list again from the first page, and the load of
        /// an earlier text shows nothing.
        /// </summary>
        public string Query
        {
            get => _query;
            set
            {
                if (SetProperty(ref _query, value))
                {
                    _queryLoad?.Cancel();
                    _queryLoad = new CancellationTokenSource();
                    InitialLoad(_queryLoad.Token).FireAndForgetSafeAsyncConfigureAwaitFalse();
                }
            }
        }

        protected override async Task LoadItems(CancellationToken? cancellationToken = null)
        {
            // A next page belongs to the text it was asked for.
            cancellationToken ??= _queryLoad.Token;
            var response = await _tabApiService.SearchUsers(Query, null, Skip, Top).TakeLast(1).ToTask();
            if (cancellationToken?.IsCancellationRequested != true)
                await OnItemsUpdated(ItemUsers.FromUserSearchResponseItems(UserSearchResponseItems.FromItemSearchResponse(response)));
        }
    }
}
