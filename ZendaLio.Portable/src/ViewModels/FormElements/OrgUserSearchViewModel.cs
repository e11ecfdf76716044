/*
 * Searches users for a form element. LoadItems queries the API with the query, department, skip
 * and page size, and converts the last response into user items. It applies them on the main
 * thread, then clears the searching and busy flags. The selected user supplies both the model's
 * value id and the expression value. Init takes the selected-item holder from the navigation
 * parameters and subscribes to its changes.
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
    public sealed class OrgUserSearchViewModel : BaseItemSearchViewModel<ItemUsers, Models.PaginatedListItems.ItemUser, UserViewModel, OrgUserSearchModel, UserProfile>
    {
        public OrgUserSearchViewModel(ITabApiService tabApiService,
            INavigationService navigationService,
            IChangeableCommandFactory commandFactory,
            IInsightsService insightsService,
            IMainThreadService mainThreadService)
            : base(tabApiService, navigationService, commandFactory, insightsService, mainThreadService)
        {
        }

        /// <summary>
        /// Uses DisplayName when it has text, otherwise UserName. For example, DisplayName "" with
        /// UserName "u1" yields "u1".
        /// </summary>
        public override string GetExpressionValue() => string.IsNullOrEmpty(SelectedItem?.Value?.DisplayName) ? SelectedItem?.Value?.UserName : SelectedItem?.Value?.DisplayName;

        public override FormElementType Type => FormElementType.OrgUserSearch;

        public override OrgUserSearchModel GetModel()
        {
            return new OrgUserSearchModel
            {
                Value = SelectedItem?.Value?.Id,
                Id = FormElementId
            };
        }

        protected override async Task LoadItems(CancellationToken? cancellationToken = null)
        {
            // Only an empty string passes this check, because a null Query compares as false.
            // Either way, the request below is still made.
            if (Query?.Length <= 0)
            {
                ItemViewModels = new RangeObservableCollection<UserViewModel>();
            }

            ClearIfChanged();

            IsPaging = true;

            // The page size falls back to 20 when Top is unset. Only the final value the
            // observable emits before completing is used.
            var userSearchResponseItems = UserSearchResponseItems.FromItemSearchResponse(await _tabApiService.SearchUsers(Query, Department, Skip, Top ?? 20).TakeLast(1).ToTask());
            var intermediateItems = ItemUsers.FromUserSearchResponseItems(userSearchResponseItems);

            // A cancelled load still waits for the response, then discards it and only resets the
            // flags and the overlay.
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

        public override void Init(OrgSearchNavParams<UserViewModel> navigationParams)
        {
            // Without parameters a fresh empty holder is used. Removing the handler before adding
            // it keeps a single subscription if Init runs again with the same holder.
            SelectedItem = navigationParams?.SelectedItem ?? new ValidatableObject<UserViewModel>();
            SelectedItem.ValueChanged -= OnSelectedItemValueChanged;
            SelectedItem.ValueChanged += OnSelectedItemValueChanged;
        }
    }
}
