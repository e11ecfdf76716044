/*
 * Searches teams for a form element. LoadItems sends the current query, department, skip and page
 * size to the API and converts the final response into team items. It hands them to the base class
 * on the main thread, then updates the nobody-found state and clears the searching and busy flags.
 * GetModel pairs the selected team's id with the element id.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.FormElements.Common;
using ZendaLio.Portable.Models.PaginatedListItems;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.FormElements
{
    public sealed class OrgTeamSearchViewModel : BaseItemSearchViewModel<ItemTeams, ItemTeam, TeamViewModel, OrgTeamSearchModel, TeamProfile>
    {
        public OrgTeamSearchViewModel(ITabApiService tabApiService,
            INavigationService navigationService,
            IChangeableCommandFactory commandFactory,
            IInsightsService insightsService,
            IMainThreadService mainThreadService)
            : base(tabApiService, navigationService, commandFactory, insightsService, mainThreadService)
        {
        }

        public override FormElementType Type => FormElementType.OrgTeamSearch;

        public override OrgTeamSearchModel GetModel()
        {
            return new OrgTeamSearchModel
            {
                Value = SelectedItem?.Value?.Id,
                Id = FormElementId
            };
        }

        protected override async Task LoadItems(CancellationToken? cancellationToken = null)
        {
            // A null Query makes the lifted comparison false, so only an empty string swaps in a
            // new empty collection. The search below still runs in both cases.
            if (Query?.Length <= 0)
            {
                ItemViewModels = new RangeObservableCollection<TeamViewModel>();
            }

            ClearIfChanged();

            IsPaging = true;

            // TakeLast(1).ToTask() waits for the observable to complete and uses its last
            // emission. The page size falls back to 20 when Top is null.
            var teamSearchResponseItems = TeamSearchResponseItems.FromItemSearchResponse(await _tabApiService.SearchTeams(Query, Department, Skip, Top ?? 20).TakeLast(1).ToTask());
            var intermediateItems = ItemTeams.FromItemSearchResponseItems(teamSearchResponseItems);

            // Cancellation is checked only after the request has returned. A cancelled load
            // therefore drops its results without calling OnItemsUpdated or
            // DecideShowingNobodyFound.
            if (cancellationToken?.IsCancellationRequested is true)
            {
                IsSearching = false;
                DecideOverlay();
                IsSearching = false;
                IsBusy = false;
                return;
            }

            await _mainThreadService.InvokeOnMainThreadAsync(() => OnItemsUpdated(intermediateItems));

            DecideShowingNobodyFound();

            IsSearching = false;
            IsBusy = false;
        }
    }
}
