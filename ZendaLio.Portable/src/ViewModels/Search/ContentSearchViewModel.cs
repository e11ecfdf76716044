/*
 * Runs a paged content search as the user types, with filters and results bound to the view. A
 * query change sets Query, cancels any earlier pending search and waits on the debouncer. The call
 * that survives runs InitialLoad, which reaches LoadItems on a new thread. LoadItems builds a
 * request from the query, the selected filter values, Skip, Top and the app guid. Map turns each
 * result into a ContentSearchResultViewModel. Init must run before the first search so that the
 * app guid and the placeholder texts are set. The fixed date, content type and rules filters are
 * built in the constructor. A language filter is appended from the API on the first appearance.
 * The private flags for the previous query, disabled search and Top override are shared between
 * these paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Search;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Storage;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable.ViewModels.Search
{
	using General = ZendaLio.Portable.Localisation.General;
	public class ContentSearchViewModel : PaginatedViewModel<ContentSearchResponseItems, ContentSearchResult, IListItemViewModel>, ISearchViewModel, IBaseViewModel<ContentSearchNavParams>
	{
		private readonly ITabApiService _tabApiService;
		private readonly INavigationService _navigationService;
		private readonly IChangeableCommandFactory _commandFactory;
		private readonly ILocalisationStore _localisationStore;
		private readonly IViewModelFactory _viewModelFactory;
		private readonly IEmojiService _emojiService;
		private readonly ILocalise _localise;
		private readonly ICacheContext _cacheContext;
		private readonly IDebouncer _debouncer;
		private readonly ITaskScheduler _taskScheduler;

		private FiltersViewModel _filtersViewModel;
		/// <summary>
		/// Holds the token source of the newest pending search, so the next query change can cancel
		/// it.
		/// </summary>
		private CancellationTokenSource _previousCancellationTokenSource;
		private Guid _appGuid;
		/// <summary>
		/// Starts as true, so the no-results state shows until the first load decides otherwise.
		/// </summary>
		private bool _showingNoResultsFound = true;
		private bool _showingClearFilters = false;
		private bool _loaded;
		private bool _disableSearch;
		private string _query = string.Empty;
		private string _previousQuery = string.Empty;
		private string _emptyViewEmptyQueryText;
		private string _emptyViewPopulatedQueryText;
		private string _searchPlaceholder;
		/// <summary>
		/// Set by QueryChanged and cleared only after LoadItems has applied its results, so a fresh
		/// query sends a null Top while later page loads send the normal Top.
		/// </summary>
		private bool _overrideTop;

		/// <summary>
		/// A query made only of whitespace counts as empty here. The empty-query text stays null
		/// until Init has run.
		/// </summary>
		public string EmptyViewText
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(Query))
					return _emptyViewPopulatedQueryText;
				else
					return _emptyViewEmptyQueryText;
			}
		}

		public string Query
		{
			get => _query;
			set
			{
				// EmptyViewText is computed from Query, so its change is raised by hand.
				SetProperty(ref _query, value);
				OnPropertyChanged(nameof(EmptyViewText));
			}
		}

		int? SearchTop => _overrideTop ? null : Top;

		public IChangeableAsyncCommand AppearingCommand { get; }

		public IChangeableAsyncCommand QueryChangedCommand { get; }

		public IChangeableAsyncCommand LoadRemoteFiltersCommand { get; }

		public FiltersViewModel FiltersViewModel
		{
			get => _filtersViewModel;
			set => SetProperty(ref _filtersViewModel, value);
		}

		public bool ShowingNoResultsFound
		{
			get => _showingNoResultsFound;
			set => SetProperty(ref _showingNoResultsFound, value);
		}

		public bool ShowingClearFilters
		{
			get => _showingClearFilters;
			set => SetProperty(ref _showingClearFilters, value);
		}
		public string SearchPlaceholder => _searchPlaceholder;

		public ContentSearchViewModel(ITabApiService tabApiService,
			INavigationService navigationService,
			IChangeableCommandFactory commandFactory,
			IInsightsService insightsService,
			IMainThreadService mainThreadService,
			ILocalisationStore localisationStore,
			IViewModelFactory viewModelFactory,
			IEmojiService emojiService,
			ILocalise localise,
			ICacheContext cacheContext,
			IDebouncer debouncer,
			ITaskScheduler taskScheduler) : base(commandFactory, insightsService, mainThreadService)
		{
			// These lambdas read the service fields only when they run, so it does not matter that
			// the fields are assigned after this point.
			QueryChangedCommand = commandFactory.CreateAsync(query => QueryChanged(query as string), query => true);

			HandleTappedCommand = commandFactory.CreateAsync(p => NavigateToItem(p as ContentSearchResultViewModel));

			LoadRemoteFiltersCommand = commandFactory.CreateAsync(GetLanguagesFilterFromAvailableLanguages);

			AppearingCommand = commandFactory.CreateAsync(Appearing);

			PropertyChanged += ContentSearchViewModel_PropertyChanged;

			_tabApiService = tabApiService;
			_navigationService = navigationService;
			_commandFactory = commandFactory;
			_localisationStore = localisationStore;
			_viewModelFactory = viewModelFactory;
			_emojiService = emojiService;
			_localise = localise;
			_cacheContext = cacheContext;
			_debouncer = debouncer;
			_taskScheduler = taskScheduler;

			// The text for an empty query is filled in later by Init, because it needs the
			// workspace name.
			_emptyViewPopulatedQueryText = _localisationStore.Get(Localisation.Search.NoResultsFound);

			Title = _localisationStore.Get(General.Search);

			// Each filter holds options whose values are gathered by GetSelectedValues when a
			// request is built. The language filter is added to this collection later.
			FiltersViewModel = new FiltersViewModel(commandFactory)
			{
				Filters =
				{
					new FilterViewModel(commandFactory, _localisationStore)
					{
						Label = _localisationStore.Get(General.Date),
						Title = _localisationStore.Get(Localisation.Search.PublishedDate),
						Description = _localisationStore.Get(Localisation.Search.DateFilterExplanatory),
						FilterOptions =
						{
							new FilterOptionViewModel(commandFactory)
							{
								// The date cutoffs are computed once, when the view model is
								// built, not when a search runs. For example, if it was built at
								// noon UTC, "last 7 days" means from noon UTC seven days earlier.
								// The last option goes back one year from that same moment.
								FilterName = _localisationStore.Get(Localisation.Search.Last7Days),
								FilterOptionValue = new DateFilterOptionValue
								{
									Date = DateTimeOffset.UtcNow.Subtract(TimeSpan.FromDays(7))
								}
							},
							new FilterOptionViewModel(commandFactory)
							{
								FilterName = _localisationStore.Get(Localisation.Search.Last30Days),
								FilterOptionValue = new DateFilterOptionValue
								{
									Date = DateTimeOffset.UtcNow.Subtract(TimeSpan.FromDays(30))
								}
							},
							new FilterOptionViewModel(commandFactory)
							{
								FilterName = _localisationStore.Get(Localisation.Search.Last6Months),
								FilterOptionValue = new DateFilterOptionValue
								{
									Date = DateTimeOffset.UtcNow.AddMonths(-6)
								}
							},
							new FilterOptionViewModel(commandFactory)
							{
								FilterName = _localisationStore.Get(Localisation.Search.ThisYear),
								FilterOptionValue = new DateFilterOptionValue
								{
									Date = DateTimeOffset.UtcNow.AddYears(-1)
								}
							}
						}
					},
					new FilterViewModel(commandFactory, _localisationStore)
					{
						Label = _localisationStore.Get(Localisation.Search.ContentType),
						Title = _localisationStore.Get(Localisation.Search.ContentType),
						Description = _localisationStore.Get(Localisation.Search.ContentFilterExplanatory),
						FilterOptions =
						{
							new FilterOptionViewModel(commandFactory)
							{
								FilterName = _localisationStore.Get(Localisation.Search.ImagesOnly),
								FilterOptionValue = new MediaKindFilterOptionValue { MediaKind = MediaKind.Image }
							},
							new FilterOptionViewModel(commandFactory)
							{
								FilterName = _localisationStore.Get(Localisation.Search.VideosOnly),
								FilterOptionValue = new MediaKindFilterOptionValue { MediaKind = MediaKind.Video }
							},
							new FilterOptionViewModel(commandFactory)
							{
								FilterName = _localisationStore.Get(Localisation.Search.FilesOnly),
								FilterOptionValue = new MediaKindFilterOptionValue { MediaKind = MediaKind.File }
							},
							new FilterOptionViewModel(commandFactory)
							{
								FilterName = _localisationStore.Get(Localisation.Search.AudioOnly),
								FilterOptionValue = new MediaKindFilterOptionValue { MediaKind = MediaKind.Audio }
							},
							new FilterOptionViewModel(commandFactory)
							{
								FilterName = _localisationStore.Get(Localisation.Search.WebOnly),
								FilterOptionValue = new MediaKindFilterOptionValue { MediaKind = MediaKind.Web }
							}
						}
					},
									new FilterViewModel(commandFactory, _localisationStore)
									{
										Label = _localisationStore.Get(Localisation.Search.Rules),
										Title = _localisationStore.Get(Localisation.Search.Rules),
										Description = _localisationStore.Get(Localisation.Search.RulesFilterExplanatory),
										FilterOptions =
										{
											new FilterOptionViewModel(commandFactory)
											{
												FilterName = _localisationStore.Get(Localisation.Search.SearchTitlesOnly),
												FilterOptionValue = new RulesFilterOptionValue { Rule = SearchRule.SearchTitlesOnly }
											}
										}
									}
				}
			};

			// Re-runs the search when filter panels close or selections are cleared. The handler
			// is attached only to the instance created above.
			FiltersViewModel.PropertyChanged += FiltersViewModel_PropertyChanged;
		}


		private async Task GetLanguagesFilterFromAvailableLanguages()
		{
			var result = await _tabApiService.GetLanguages();

			// A failed, null or empty language list leaves the filters unchanged.
			if (result == null || result?.Succeeded == false || result?.Result?.Languages == null || result?.Result?.Languages?.Count == 0)
				return;

			var languageFilterViewModel = new StickyFilterViewModel(_commandFactory, _localisationStore, _cacheContext)
			{
				Label = _localisationStore.Get(Localisation.Search.Languages),
				Title = _localisationStore.Get(Localisation.Search.Languages),
				Description = _localisationStore.Get(Localisation.Search.LanguageFilterExplanatory)
			};

			languageFilterViewModel.Init(new StickyFilterViewModelNavParams() { StorageKey = "stickyFilterContentSearchLanguages" });

			var filterOptions = new List<FilterOptionViewModel>();

			foreach (var language in result.Result.Languages)
			{
				try
				{
					// An unknown tag makes CultureInfo throw, and the outer catch then drops that
					// language from the options.
					string displayName = new System.Globalization.CultureInfo(language.IetfLanguageTag).DisplayName;

					try
					{
						// The localised name is preferred. If it throws, the culture's own
						// DisplayName is kept.
						displayName = _localise.GetLocalizedDisplayNameForLanguage(language.IetfLanguageTag);
					}
					catch { }

					var country = new CountryCode(displayName, null, language.Iso3166RegionCode);

					// The label is the region's flag emoji and the display name, joined by two
					// spaces.
					var filterOptionViewModel = new FilterOptionViewModel(_commandFactory)
					{
						FilterName = string.Join("  ", _emojiService.GetEmoji(country.Flag), displayName),
						FilterOptionValue = new LanguageFilterOptionValue
						{
							IetfLanguageTag = language.IetfLanguageTag
						}
					};

					filterOptions.Add(filterOptionViewModel);
				}
				catch { }
			}

			languageFilterViewModel.FilterOptions.AddRange(filterOptions);

			// The options are built on whatever thread this runs on. Only the addition to the
			// bound Filters collection is marshalled to the main thread.
			await _mainThreadService.InvokeOnMainThreadAsync(() =>
			{
				FiltersViewModel.Filters.Add(languageFilterViewModel);
			});
		}

		/// <summary>
		/// When both notifications arrive close together, the second QueryChanged cancels the first
		/// one's token, so the debouncer lets only one search through.
		/// </summary>
		private void FiltersViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(FiltersViewModel.AnyFilterOpen))
			{
				if (!FiltersViewModel.AnyFilterOpen)
					QueryChanged(_query).FireAndForgetSafeAsync();
			}

			if (e.PropertyName == nameof(FiltersViewModel.AnyFilterSelected))
			{
				DecideShowingClearFilters();
				// Clearing the selection searches straight away only when no filter panel is open.
				// Otherwise closing the panel triggers the search above.
				if (!FiltersViewModel.AnyFilterSelected && !FiltersViewModel.AnyFilterOpen)
					QueryChanged(_query).FireAndForgetSafeAsync();
			}
		}

		private void ContentSearchViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(IsBusy))
			{
				//IMPORTANT: this must change after IsBusy to ensure binding "OnChanges" are correct relative to ShowingNoResultsFound.
				DecideShowingNoResultsFound();

			}
		}

		/// <summary>
		/// Must run before searching, because LoadItems sends _appGuid. The workspace name from the
		/// in-memory cache fills both placeholder texts.
		/// </summary>
		public void Init(ContentSearchNavParams navigationParams)
		{
			_appGuid = navigationParams.AppGuid;

			var workspaceName = _cacheContext.InMemoryCache.Get("WorkspaceName");

			_searchPlaceholder = _localisationStore.Get(Localisation.Search.SearchPlaceHolderShortConcat, workspaceName);
			_emptyViewEmptyQueryText = _localisationStore.Get(Localisation.Search.SearchPlaceHolderConcat, workspaceName);
		}

		public override IPresentationOptions GetPresentationOptions()
		{
			return new PushNavigationPresentationOptions
			{
				DisableAnimation = false,
				WrapInNavigationContainer = false
			};
		}

		private async Task Appearing()
		{
			// Restores the last query whose search finished. _disableSearch is cleared only
			// afterwards, so any query change raised by this restore after returning from an item
			// is skipped.
			Query = _previousQuery;

			_disableSearch = false;

			// Items and remote filters are loaded only on the first appearance, so the language
			// filter is added once. With an empty query, InitialLoad skips the load.
			if (!_loaded)
			{
				await LoadItemsCommand.ExecuteAsync(null);
				await LoadRemoteFiltersCommand.ExecuteAsync(null);
			}

			_loaded = true;
		}

		/// <summary>
		/// A new search starts only after a pause in query changes, and only the newest change
		/// survives. The order of steps is: set the query, check the skip rule, mark busy, swap the
		/// cancellation token, debounce, then load.
		/// </summary>
		private async Task QueryChanged(string query)
		{

			// Overriding this here instead of within the Debounce method
			// so that it appears in the debug toolbar when we're stepping through
			Query = query;

			if (ShouldSkipSearch())
				return;

			// Busy is set before the debounce wait, so the view shows activity during the pause.
			IsBusy = true;

			_overrideTop = true;

			// Gotta cancel the existing CTS if it exists before creating another one
			_previousCancellationTokenSource?.Cancel();
			// The newest source replaces the previous one, so the next change can cancel this
			// search, both during its debounce and inside LoadItems.
			var cancellationTokenSource = new CancellationTokenSource();
			var cancellationToken = cancellationTokenSource.Token;
			_previousCancellationTokenSource = cancellationTokenSource;


			try
			{
				// A later query change cancels this token, and the debounce then throws. This call
				// ends here and leaves the work to the newer call.
				await _debouncer.Debounce(cancellationToken);
			}
			catch (OperationCanceledException)
			{
				return;
			}

			await InitialLoad(cancellationToken);

			// Recorded only after the load, so Appearing restores a query that was actually
			// searched.
			_previousQuery = query;
		}

		public override Task InitialLoad(CancellationToken? cancellationToken = null)
		{
			// Rechecked because LoadItemsCommand also reaches here from Appearing. The token is
			// passed on, so a superseded load is cancelled.
			return !ShouldSkipSearch()
				? base.InitialLoad(cancellationToken)
				: Task.CompletedTask;
		}

		/// <summary>
		/// &amp;&amp; binds tighter than ||, so an empty query is skipped only when the previous
		/// query was also empty. For example, clearing "cat" still runs one empty-query search.
		/// After that, _previousQuery is "" and later empty changes are skipped.
		/// </summary>
		private bool ShouldSkipSearch()
		{
			return _disableSearch
				|| _query.Length == 0 && _previousQuery.Length == 0;
		}

		private void DecideShowingNoResultsFound()
		{
			// Runs after each load and on every IsBusy change, so the empty view appears only once
			// loading has stopped and the list is still empty.
			ShowingNoResultsFound = !IsBusy && !ItemViewModels.Any();
		}

		private void DecideShowingClearFilters()
		{
			// The clear option is shown only when a clearable filter is selected and the query is
			// not blank.
			ShowingClearFilters = FiltersViewModel.AnyClearableFilterSelected && !string.IsNullOrWhiteSpace(Query);
		}

		protected override Task LoadItems(CancellationToken? cancellationToken = null)
		{
			// The request is built inside the new-thread work, so it captures the query, filters
			// and Skip as they are when the work runs.
			return _taskScheduler.RunOnNewThread(async () =>
			{
				var results = new ContentSearchResponseItems();

				var request = new ContentSearchRequest
				{
					Query = _query,
					FilterOptionValues = FiltersViewModel.GetSelectedValues(),
					Skip = Skip,
					Top = SearchTop,
					AppGuid = _appGuid
				};

				var result = await _tabApiService.SearchContent(request);

				// Cancellation is checked only after the API call returns. A superseded search
				// therefore discards its response instead of overwriting newer results.
				if (cancellationToken?.IsCancellationRequested == true)
					return;

				results = ContentSearchResponseItems.FromContentSearchResponse(result);

				await OnItemsUpdated(results).ConfigureAwait(false);

				DecideShowingNoResultsFound();
				DecideShowingClearFilters();

				// Cleared after the results are applied, so the next page load sends Top again.
				_overrideTop = false;
			});

		}

		protected override IListItemViewModel Map(ContentSearchResult result, int index)
		{
			// The DateDisplayed and IetfLanguageTag setters run during this initialiser, so
			// FriendlyDate and the language fields are ready when the item is returned.
			var viewModel = new ContentSearchResultViewModel(_localisationStore, _localise)
			{
				ItemContentType = result.ContentType,
				ContentUrl = result.ContentUrl,
				Title = result.Title,
				DateDisplayed = result.PublishDate,
				Match = result.Match,
				FoundIn = result.FoundIn,
				IetfLanguageTag = result.IetfLanguageTag,
				FeaturedImage = _viewModelFactory.CreateViewModel<ImageViewModel, ImageNavParams>(new ImageNavParams
				{
					Image = result?.FeaturedImage
				})
			};

			// Replaces the image's URL with one sized for the result layout.
			viewModel.FeaturedImage.Url = this.Device.GetSizedUrlForLayout(result?.FeaturedImage, viewModel.Layout);

			// Every item shares the parent's command, so tapping one calls NavigateToItem with
			// that item as the parameter.
			viewModel.HandleTappedCommand = HandleTappedCommand;

			return viewModel;
		}

		public IChangeableAsyncCommand HandleTappedCommand { get; private set; }

		/// <summary>
		/// Fixed values; the setters ignore anything assigned.
		/// </summary>
		public ListItemViewModel HeaderItem { get => null; set { } }

		public LayoutType Layout { get => LayoutType.ContentSearchResult; set { } }

		private Task NavigateToItem(ContentSearchResultViewModel item)
		{
			// Set on every tap, even when the item is null. On platforms other than iOS, searches
			// stay suppressed until Appearing clears the flag.
			_disableSearch = this.Device.GetOsName() != Constants.iOS;

			if (item != null)
			{
				// Image results open modally. All other content types are pushed with the default
				// presentation and the same parameters.
				if (item.ItemContentType == ContentType.Image)
				{
					return _navigationService.NavigateTo<AppDetailsViewModel, AppDetailsNavParams>(new AppDetailsNavParams
					{
						ContentUrl = item.ContentUrl,
						IetfLanguageTagOverride = item.IetfLanguageTag,
						HideSearch = true,
						ItemContentType = item.ItemContentType
					}, new PushModalNavigationPresentationOptions());
				}
				else
				{
					return _navigationService.NavigateTo<AppDetailsViewModel, AppDetailsNavParams>(new AppDetailsNavParams
					{
						ContentUrl = item.ContentUrl,
						IetfLanguageTagOverride = item.IetfLanguageTag,
						HideSearch = true,
						ItemContentType = item.ItemContentType
					});
				}
			}

			return Task.CompletedTask;
		}
	}
}
