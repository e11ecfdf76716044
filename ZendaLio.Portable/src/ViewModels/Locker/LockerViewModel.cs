/*
 * Lists the user's locker files as a paged, searchable and filterable list built on
 * PaginatedViewModel. Search text goes through LockerSearchQueryChanged, which debounces input and
 * restarts the initial load. LoadItems builds each request from the query, paging values and
 * selected filter values, and Map turns each returned file into a row. LoadFilterOptions builds a
 * date filter whose taps, clears and close events trigger a count-only request, and that count
 * updates TotalNumberOfFiles and every filter's apply-button text. Opening a file marks it read,
 * fetches it and navigates to the file view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models.Locker;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.ApiServices;
using ZendaLio.Portable.ViewModels.Search;

namespace ZendaLio.Portable.ViewModels.Locker
{
    using Locker = ZendaLio.Portable.Localisation.Locker;

    public class LockerViewModel : PaginatedViewModel<LockerFileSearchResponse, LockerFile, LockerFileDataViewModel>, ISearchViewModel
    {
        private readonly ILockerApiService _lockerApiService;
        private readonly ILocalisationService _localisationService;
        private readonly IChangeableCommandFactory _commandFactory;
        private readonly INavigationService _navigationService;

        /// <summary>
        /// Once a search or filter apply sets this, SearchTop returns null, so later LoadItems
        /// requests send no Top value.
        /// </summary>
        private bool _overrideTop;

        private int _totalNumberOfFiles = 0;
        private string _searchQuery = string.Empty;
        private System.Threading.CancellationTokenSource _previousCancellationTokenSource;
        private FiltersViewModel _filtersViewModel;

        public LockerViewModel(IChangeableCommandFactory commandFactory, ILocalisationService localisationService, ILockerApiService lockerApiService, INavigationService navigationService, IInsightsService insightsService, IMainThreadService mainThreadService) : base(commandFactory, insightsService, mainThreadService)
        {
            _lockerApiService = lockerApiService;
            _localisationService = localisationService;
            _commandFactory = commandFactory;
            _navigationService = navigationService;

            GetSelectedFilterFileCountCommand = commandFactory.CreateAsync(GetSelectedFilterFileCount);

            Title = _localisationService.Get(Locker.MyLocker);
            FiltersViewModel = new FiltersViewModel(_commandFactory);

            PropertyChanged += LockerViewModel_PropertyChanged;
        }

        public IAsyncCommand GetSelectedFilterFileCountCommand { get; }

        public FiltersViewModel FiltersViewModel
        {
            get => _filtersViewModel;
            set => SetProperty(ref _filtersViewModel, value);
        }

        public int TotalNumberOfFiles
        {
            get => _totalNumberOfFiles;
            set
            {
                // Besides ShowNoFilesView and ShowNoResults, the count feeds ShowFilesText, so
                // each filter's apply button is relabelled with the new number.
                SetProperty(ref _totalNumberOfFiles, value);
                OnPropertyChanged(nameof(ShowNoFilesView));
                OnPropertyChanged(nameof(ShowNoResults));
                foreach (var filter in FiltersViewModel.Filters)
                {
                    filter.ApplyButtonText = ShowFilesText;
                }
            }
        }

        internal int? SearchTop
        {
            get
            {
                if (_overrideTop)
                {
                    return null;
                }

                return Top;
            }
        }

        public string Query
        {
            get => _searchQuery;
            set
            {
                SetProperty(ref _searchQuery, value);
                OnPropertyChanged(nameof(NoResultsText));
                OnPropertyChanged(nameof(ShowNoFilesView));
                OnPropertyChanged(nameof(ShowNoResults));
            }
        }

        public string SearchPlaceholder => _localisationService.Get(Locker.SearchPlaceholder);

        public string CancelButtonText => _localisationService.Get(Locker.Cancel);

        public string EmptyLockerText => _localisationService.Get(Locker.EmptyLocker);

        public string EmptyLockerExplanatoryText => _localisationService.Get(Locker.EmptyLockerExplanatory);

        public string NoResultsText => _localisationService.Get(Locker.NoResults, Query);

        public string ShowFilesText => _localisationService.Get(Locker.ShowFiles, TotalNumberOfFiles.ToString());

        /// <summary>
        /// The empty-locker view shows only when there is no query, no selected filter, no loaded
        /// items and no load in progress. With a query or filter, the no-results view is used
        /// instead.
        /// </summary>
        public bool ShowNoFilesView => string.IsNullOrEmpty(Query) && !FiltersViewModel.AnyFilterSelected && !ItemViewModels.Any() && !IsBusy;

        public bool ShowNoResults => !string.IsNullOrEmpty(Query) || FiltersViewModel.AnyFilterSelected;

        public async Task LockerSearchQueryChanged(string text)
        {
            Query = text;
            IsBusy = true;

            // Each call cancels the token of the call before it, so only the newest query keeps
            // going. The same token is passed to InitialLoad, so a load whose query has been
            // superseded can be dropped.
            _previousCancellationTokenSource?.Cancel();
            var cancellationTokenSource = new System.Threading.CancellationTokenSource();
            var cancellationToken = cancellationTokenSource.Token;
            _previousCancellationTokenSource = cancellationTokenSource;

            _overrideTop = true;

            try
            {
                // For example, typing two letters within 400 ms cancels the first call's delay.
                // That call returns here without loading, and only the second call loads.
                await Task.Delay(400, cancellationToken);
            }
            catch (OperationCanceledException)
            {
                return;
            }

            await InitialLoad(cancellationToken);
        }

        public async Task LoadFilterOptions()
        {
            var response = (await _lockerApiService.GetLockerFilterOptions()).Result;

            var filterViewModel = new FilterViewModel(_commandFactory, _localisationService)
            {
                Label = _localisationService.Get(Locker.DateFilter),
                Title = _localisationService.Get(Locker.DateFilter),
                Description = _localisationService.Get(Locker.FilterExplanatoryTime),
                ApplyButtonText = ShowFilesText
            };
            filterViewModel.PropertyChanged += FilterViewModel_PropertyChanged;
            // Apply commits the filter's choices and then reruns the current query through the
            // same debounced path, so the filtered results replace the list.
            filterViewModel.ApplyCommand = _commandFactory.CreateAsync(async () =>
            {
                await filterViewModel.Apply();
                _overrideTop = true;
                await LockerSearchQueryChanged(Query);
            });

            // Clearing recounts the files for the remaining selection. The command is enabled only
            // while some option in this filter is selected.
            filterViewModel.ClearCommand = _commandFactory.Create(() =>
            {
                filterViewModel.Clear();
                GetSelectedFilterFileCountCommand.Execute(null);
            },
            () => filterViewModel.AnyFilterSelected);


            // Years and months are flattened into one option per month. For example, a year entry
            // with months 1 and 2 yields two options, each named with the localised month and the
            // year and carrying that year with a single-month list.
            var options = response.DateFilter.SelectMany(f => f.Months.Select(m =>
            {
                var filterOption = new FilterOptionViewModel(_commandFactory)
                {
                       FilterName = $"{_localisationService.Get(m.ToLocalisedMonthEnum())} {f.Year}",
                       FilterOptionValue = new LockerDateFilterOptionValue
                       {
                           Year = f.Year,
                           Months = new List<int> { m }
                       }
                };

                // The option handles the tap itself and then requests a fresh count, so the apply
                // button shows how many files the new selection matches.
                filterOption.TappedCommand = new Command(() =>
                {
                    filterOption.HandleTapped();
                    GetSelectedFilterFileCountCommand.Execute(null);
                });

                return filterOption;
            })).ToList();

            filterViewModel.FilterOptions.AddRange(options);
            // The filter is added to Filters through the main-thread service, and only after all
            // its options are in place.
            await _mainThreadService.InvokeOnMainThreadAsync(() =>
            {
                _filtersViewModel.Filters.Add(filterViewModel);
            });
        }

        protected override Task LoadItems(System.Threading.CancellationToken? cancellationToken = null)
        {
            var filterRequest = new LockerFileSearchRequest
            {
                Top = SearchTop,
                Skip = Skip,
                SearchTerm = Query,
                FilterOptionValues = FiltersViewModel.GetSelectedValues().ToList(),
            };

            // The search runs on a thread-pool task. TakeLast(1) with ToTask waits for the
            // observable to complete and takes its last value, so only the final response is used.
            return Task.Run(async () =>
            {
                LockerFileSearchResponse response;

                try
                {
                    response = await _lockerApiService.LockerFileSearch(filterRequest)
                                                      .TakeLast(1)
                                                      .ToTask();

                    // A response for a query that has since been superseded is dropped without
                    // touching the count or the list.
                    if (cancellationToken?.IsCancellationRequested == true)
                    {
                        return;
                    }

                    TotalNumberOfFiles = response.TotalItemCount.GetValueOrDefault();
                    await OnItemsUpdated(response);
                }
                catch (System.Exception ex)
                {
                    TotalNumberOfFiles = 0;
                    IsBusy = false;
                    OnError(ex);
                }
            });
        }
        /// <summary>
        /// Each file gets its own open command, bound to that file's id.
        /// </summary>
        protected override LockerFileDataViewModel Map(LockerFile item, int index) => new LockerFileDataViewModel(_localisationService)
        {
            Id = item.Id,
            FileName = item.FileName,
            FileUrl = item.FileUri,
            ContentType = item.ContentType,
            CreateDate = item.CreateDate,
            Accessed = item.Accessed,
            OpenFileOptionsCommand = OpenFileCommand(item.Id),
        };

        public override IPresentationOptions GetPresentationOptions() => new RemoveLockerPagesNotLockerPagePushNavigationPresentationOptions { WrapInNavigationContainer = false };

        private ICommand OpenFileCommand(int id) => _commandFactory.CreateAsync(() => LockerFileOpen(id));

        /// <summary>
        /// The file is marked read before it is fetched. The mark-read result is discarded, and the
        /// fetched result is converted with ToFile for the file view.
        /// </summary>
        private async Task LockerFileOpen(int id)
        {
            var postContent = new MarkLockerFileReadRequest
            {
                LockerFileReadIds = new List<int> { id }
            };
            _ = await _lockerApiService.MarkLockerFileAsRead(postContent);

            var file = await _lockerApiService.GetLockerFile(id);

            await _navigationService.NavigateTo<LockerFileViewModel, LockerFileNavParams>(new LockerFileNavParams
            {
                File = file.Result.ToFile(),
            });
        }

        /// <summary>
        /// ShowNoFilesView depends on IsBusy, so it and ShowNoResults are re-raised whenever the
        /// busy flag changes.
        /// </summary>
        private void LockerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IsBusy))
            {
                OnPropertyChanged(nameof(ShowNoFilesView));
                OnPropertyChanged(nameof(ShowNoResults));
            }
        }

        /// <summary>
        /// Closing a filter panel, meaning IsOpen goes false, refreshes the file count. Opening it
        /// does nothing.
        /// </summary>
        private void FilterViewModel_PropertyChanged(object s, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FilterViewModel.IsOpen))
            {
                if (s is FilterViewModel viewModel && !viewModel.IsOpen)
                {
                    GetSelectedFilterFileCountCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// Builds the same request shape as LoadItems, but uses Top rather than SearchTop and calls
        /// the count endpoint. Only a successful reply changes TotalNumberOfFiles, so a failure
        /// leaves the previous count and button text.
        /// </summary>
        internal async Task GetSelectedFilterFileCount()
        { 
            var request = new LockerFileSearchRequest
            {
                Top = Top,
                Skip = Skip,
                SearchTerm = Query,
                FilterOptionValues = FiltersViewModel.GetSelectedValues().ToList(),
            };

            var response = await _lockerApiService.LockerFileCountSearch(request);

            if (response.Succeeded)
            {
                TotalNumberOfFiles = response.Result.TotalFileCount;
            }
        }
    }
}
