using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// Base for lists that load page by page. Subclasses fetch a page in LoadItems and hand it to
    /// OnItemsUpdated, which maps its items into ItemViewModels and ends the busy and paging states.
    /// </summary>
    public abstract class PaginatedViewModel<TPage, TItem, TItemViewModel> : BaseViewModel
        where TPage : IPage<TItem>
    {
        protected readonly IInsightsService _insightsService;
        protected readonly IMainThreadService _mainThreadService;

        private RangeObservableCollection<TItemViewModel> _itemViewModels = new RangeObservableCollection<TItemViewModel>();
        private RangeObservableCollection<ObservableGroup<TItemViewModel>> _groupedItemViewModels = new RangeObservableCollection<ObservableGroup<TItemViewModel>>();
        private bool _isPaging;
        private bool _hasMoreItems = true;

        /// <summary>
        /// Without a main thread service the list is updated on the calling thread.
        /// </summary>
        protected PaginatedViewModel(IChangeableCommandFactory commandFactory, IInsightsService insightsService, IMainThreadService mainThreadService = null)
        {
            _insightsService = insightsService;
            _mainThreadService = mainThreadService;

            LoadItemsCommand = commandFactory?.CreateAsync(() => InitialLoad());
            LoadMoreItemsCommand = commandFactory?.CreateAsync(LoadMoreItems);
        }

        /// <summary>
        /// Reloads the list from the first page.
        /// </summary>
        public IChangeableAsyncCommand LoadItemsCommand { get; }

        /// <summary>
        /// Loads the next page; does nothing while a page is loading or once the last page is in.
        /// </summary>
        public IChangeableAsyncCommand LoadMoreItemsCommand { get; }

        public RangeObservableCollection<TItemViewModel> ItemViewModels
        {
            get => _itemViewModels;
            set => SetProperty(ref _itemViewModels, value);
        }

        /// <summary>
        /// The rows grouped by GetGroupingKeySelector, in the order the keys first appear; empty
        /// when the list is not grouped.
        /// </summary>
        public RangeObservableCollection<ObservableGroup<TItemViewModel>> GroupedItemViewModels
        {
            get => _groupedItemViewModels;
            set => SetProperty(ref _groupedItemViewModels, value);
        }

        public bool IsPaging
        {
            get => _isPaging;
            set => SetProperty(ref _isPaging, value);
        }

        public bool AreAny => ItemViewModels.Any();

        /// <summary>
        /// Number of rows already loaded, sent as the next request's skip.
        /// </summary>
        protected virtual int Skip => ItemViewModels.Count;

        /// <summary>
        /// Page size sent with each request; null leaves it to the server.
        /// </summary>
        protected virtual int? Top => null;

        /// <summary>
        /// Clears the list and loads the first page.
        /// </summary>
        public virtual async Task InitialLoad(CancellationToken? cancellationToken = null)
        {
            IsBusy = true;
            _hasMoreItems = true;
            await OnMainThread(() =>
            {
                ItemViewModels.Clear();
                GroupedItemViewModels.Clear();
            });

            try
            {
                var load = LoadItems(cancellationToken);
                if (load != null)
                    await load;
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        /// <summary>
        /// Fetches one page from Skip and Top and passes it to OnItemsUpdated.
        /// </summary>
        protected abstract Task LoadItems(CancellationToken? cancellationToken = null);

        /// <summary>
        /// Turns one item into its row; a null result adds no row.
        /// </summary>
        protected abstract TItemViewModel Map(TItem item, int index);

        /// <summary>
        /// Rows with the same key are shown under one group; null means no grouping.
        /// </summary>
        protected virtual Func<TItemViewModel, string> GetGroupingKeySelector() => null;

        /// <summary>
        /// Appends the page's rows. A page with no items, or one with no further skip, URL or
        /// remaining total, is the last one. A page fetched from skip replaces the rows from there
        /// on, so that a page answered twice (cached, then fresh) shows once.
        /// </summary>
        protected async Task OnItemsUpdated(TPage page, int? skip = null)
        {
            var items = page?.Items ?? new List<TItem>();

            await OnMainThread(() =>
            {
                while (skip.HasValue && ItemViewModels.Count > skip.Value)
                    ItemViewModels.RemoveAt(ItemViewModels.Count - 1);

                var index = ItemViewModels.Count;
                var viewModels = new List<TItemViewModel>();
                foreach (var item in items)
                {
                    var viewModel = Map(item, index++);
                    if (viewModel != null)
                        viewModels.Add(viewModel);
                }

                ItemViewModels.AddRange(viewModels);
                UpdateGroups();
            });

            _hasMoreItems = items.Any()
                && (page.NextSkip.HasValue
                    || !string.IsNullOrEmpty(page.NextUrl)
                    || (page.TotalItemCount.HasValue && page.TotalItemCount.Value > ItemViewModels.Count));

            OnPropertyChanged(nameof(AreAny));
            IsPaging = false;
            IsBusy = false;
        }

        /// <summary>
        /// Ends the busy and paging states and reports the failure.
        /// </summary>
        protected void OnError(Exception ex)
        {
            IsPaging = false;
            IsBusy = false;
            _insightsService?.Report(ex).FireAndForgetSafeAsyncConfigureAwaitFalse();
        }

        private async Task LoadMoreItems()
        {
            if (IsBusy || IsPaging || !_hasMoreItems)
                return;

            IsPaging = true;
            try
            {
                var load = LoadItems();
                if (load != null)
                    await load;
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
            finally
            {
                IsPaging = false;
            }
        }

        private void UpdateGroups()
        {
            var keySelector = GetGroupingKeySelector();
            if (keySelector == null)
                return;

            GroupedItemViewModels.Clear();
            GroupedItemViewModels.AddRange(ItemViewModels
                .GroupBy(keySelector)
                .Select(g => new ObservableGroup<TItemViewModel>(g) { Key = g.Key })
                .ToList());
        }

        private Task OnMainThread(Action action)
        {
            if (_mainThreadService == null)
            {
                action();
                return Task.CompletedTask;
            }

            return _mainThreadService.InvokeOnMainThreadAsync(action);
        }
    }
}
