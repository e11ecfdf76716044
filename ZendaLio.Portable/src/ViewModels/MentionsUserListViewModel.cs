using System;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models.PaginatedListItems;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// The users that can be @mentioned in a comment of one app, filtered by the text typed after
    /// the @.
    /// </summary>
    public sealed class MentionsUserListViewModel : UserListViewModel, IBaseViewModel<MentionsUserListNavParams>
    {
        private Guid _appGuid;
        private string _query;
        private CancellationTokenSource _queryLoad;

        public MentionsUserListViewModel(ITabApiService tabApiService, INavigationService navigationService, IChangeableCommandFactory commandFactory, IInsightsService insightsService, IMainThreadService mainThreadService)
            : base(tabApiService, navigationService, commandFactory, insightsService, mainThreadService)
        {
        }

        public Guid AppGuid => _appGuid;

        /// <summary>
        /// The name filter; setting it loads the list again from the first page, and the load of
        /// an earlier filter, typed a moment before, shows nothing.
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

        protected override Task LoadItems(CancellationToken? cancellationToken = null)
        {
            return Task.Run(async () =>
            {
                var response = await _tabApiService.SearchUsers(Query, null, Skip, Top).TakeLast(1).ToTask();
                if (cancellationToken?.IsCancellationRequested == true)
                    return;

                await OnItemsUpdated(ItemUsers.FromUserSearchResponseItems(UserSearchResponseItems.FromItemSearchResponse(response)));
            });
        }

        public void Init(MentionsUserListNavParams navigationParams)
        {
            _appGuid = navigationParams?.AppGuid ?? Guid.Empty;
        }
    }
}
