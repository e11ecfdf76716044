using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.FormElements.Common;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.FormElements
{
    public abstract class BaseItemSearchViewModel<TPage, TItem, TItemViewModel, TSearchModel, TItemProfile>
        : BaseSearchListViewModel<TPage, TItem, TItemViewModel>, IFormElementViewModel<TSearchModel>,
        IBaseViewModel<OrgSearchNavParams<TItemViewModel>>
        where TPage : IPage<TItem>
        where TItem : IMappableItem<TItemViewModel>
        where TItemViewModel : class, IMappable<TItemViewModel, TItemProfile>,
        IBaseViewModel<ContactNavParams<TItemViewModel>>, new()
        where TSearchModel : IFormElementModel, ISearchItem<TItemProfile>, new()
        where TItemProfile : class, new()
    {
        #region Members

        CancellationTokenSource _previousCancellationTokenSource;

        string _previousQuery = string.Empty;
        string _query = string.Empty;

        string _searchText;

        bool _searchHasFocus;
        bool _showingResults;
        bool _showingNobodyFound;
        bool _resultsCollectionViewVisible;
        bool _isSearching;
        bool _isVisible = true;
        bool _isEnabled = true;

        /// <summary>
        /// Gets or sets the selected item
        /// </summary>
        /// <value>The selected item.</value>
        ValidatableObject<TItemViewModel> _selectedItem = new();

        #endregion

        #region Properties

        /// <inheritdoc cref="IFormElementViewModel{TSearchModel}.Type" />
        public abstract FormElementType Type { get; }

        public string Department { get; set; }

        /// <inheritdoc />
        public bool ShouldParticipateInPost { get; set; } = true;

        /// <summary>
        /// Gets the query changed command.
        /// </summary>
        /// <value>The query changed command.</value>
        public IAsyncCommand QueryChangedCommand { get; }

        /// <summary>
        /// Gets the selection changed command.
        /// </summary>
        /// <value>The selection changed command.</value>
        public ICommand SelectionChangedCommand { get; }

        /// <summary>
        /// Gets the item tapped command.
        /// </summary>
        /// <value>The item tapped command.</value>
        public ICommand ItemTappedCommand { get; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public int FormElementId { get; set; }

        public bool ResultsCollectionViewVisible
        {
            get => _resultsCollectionViewVisible;
            set => SetProperty(ref _resultsCollectionViewVisible, value);
        }

        string SearchText
        {
            get => _searchText;
            set => SetProperty(ref _searchText, value);
        }

        /// <summary>
        /// Gets the query.
        /// </summary>
        /// <value>The query.</value>
        public string Query
        {
            get => _query;
            // This setter raises no change notification, unlike the other bound properties here.
            set => _query = value;
        }

        /// <inheritdoc cref="SearchViewModel.IsSearching"/>
        protected bool IsSearching
        {
            get => _isSearching;
            set => SetProperty(ref _isSearching, value);
        }
        /// <summary>
        /// Gets or sets a value indicating whether this BaseItemSearchViewModel shows nobody was found
        /// </summary>
        /// <value><c>true</c> if showing nobody was found; otherwise, <c>false</c>.</value>
        bool ShowingNobodyFound
        {
            get => _showingNobodyFound;
            set => SetProperty(ref _showingNobodyFound, value);
        }

        public bool SearchHasFocus
        {
            get => _searchHasFocus;
            set => SetProperty(ref _searchHasFocus, value);
        }

        public bool ShowingResults
        {
            get => _showingResults;
            set => SetProperty(ref _showingResults, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        #endregion

        #region IRuleableViewModel

        /// <inheritdoc cref="IRuleableViewModel"/>
        public IList<Rule> Rules { get; set; }

        /// <summary>
        /// A null Rules gives a null sequence instead of an empty one, and a null rule gives a null
        /// expression inside it.
        /// </summary>
        public IEnumerable<ConditionalExpression> Expressions => Rules?.Select(x => x?.Expression);
        #endregion

        #region ISelectableSearchListViewModel

        /// <inheritdoc cref="ISelectableSearchListViewModel{TItem}.SelectedItem"/>
        public ValidatableObject<TItemViewModel> SelectedItem
        {
            get => _selectedItem;
            // Replacing the object does not move the ValueChanged subscription. Only Init attaches
            // it.
            set => _selectedItem = value;
        }

        #endregion

        /// <inheritdoc cref="EventHandler{EventArgs}"/>
        public event EventHandler<EventArgs> SelectedOptionChanged;

        #region Constructor
        protected BaseItemSearchViewModel(ITabApiService tabApiService, INavigationService navigationService, IChangeableCommandFactory commandFactory, IInsightsService insightsService, IMainThreadService mainThreadService)
            : base(tabApiService, navigationService, commandFactory, insightsService, mainThreadService)
        {
            // This is the query changed raw event, no debounce here
            QueryChangedCommand = commandFactory.CreateAsync(async query => await QueryChanged(query as string),
                _ => true);

            SelectionChangedCommand = commandFactory.Create(SelectionChanged);

            ItemTappedCommand = commandFactory.Create(ItemTapped, userViewModel => true);
        }
        #endregion

        /// <inheritdoc cref="ISelectableSearchListViewModel{TItem}"/>
        protected void OnSelectedItemValueChanged(object sender, EventArgs args) =>
            SelectedOptionChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Gets the value of the selected item used when evaluating conditional expressions.
        /// </summary>
        /// <returns>The expression value.</returns>
        public virtual string GetExpressionValue() => SelectedItem?.Value?.ToString() ?? "";

        /// <inheritdoc cref="ItemSearchViewModel.SkipSearch"/>
        bool ShouldSkipSearch() => Query?.Length == 1 && _previousQuery?.Length == 0;

        /// <summary>
        /// Decides whether to show that nobody was found
        /// </summary>
        protected void DecideShowingNobodyFound() =>
            ShowingNobodyFound = !IsBusy && !ItemViewModels.Any();

        /// <inheritdoc cref="ItemSearchViewModel.QueryChanged"/>
        async Task QueryChanged(string query)
        {
            // A blank or whitespace-only query drops the current selection and its validation
            // error, so clearing the text also clears the value that conditions and submission
            // see.
            if (string.IsNullOrEmpty(query?.Trim()))
            {
                SelectedItem.Value = null;
                SelectedItem.Error = null;
            }

            // The previous query must be captured before _query is overwritten, because
            // ShouldSkipSearch and the repeat check below both compare the two.
            _previousQuery = _query;
            _query = query;

            // Two triggers end the keystroke here: a repeat of the same non-empty query, or the
            // first character typed into an empty box. An emptied query does not match the first
            // test, so it still runs and clears the results.
            if ((_previousQuery == _query && !string.IsNullOrEmpty(_query)) || ShouldSkipSearch())
                return;

            // Cancelling the earlier token ends that keystroke's delay, so only the newest query
            // within the 400ms window reaches InitialLoad.
            _previousCancellationTokenSource?.Cancel();

            var cancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = cancellationTokenSource.Token;

            // Stored before the await so that a later keystroke arriving during the delay cancels
            // this search rather than the one before it.
            _previousCancellationTokenSource = cancellationTokenSource;

            DecideOverlay();

            // Wait 400ms before making the request just to see if a new request comes quickly
            try
            {
                await Task.Delay(400, cancellationToken);
            }
            catch (OperationCanceledException)
            {
                return;
            }

            // The same token is passed on, so a newer keystroke can still cancel this load after
            // the delay has finished.
            await InitialLoad(cancellationToken);
        }


        #region Command Handlers

        /// <inheritdoc cref="ItemSearchViewModel.ItemTapped"/>
        void ItemTapped(object itemViewModel)
        {
            DecideOverlay();
            if (SelectedItem == null)
                SelectedItem = new ValidatableObject<TItemViewModel>();

            SelectedItem.Value = itemViewModel as TItemViewModel;
            // Putting the display name into Query makes ClearIfChanged treat the selection as
            // unchanged until the user edits the text.
            Query = (SelectedItem?.Value as ISearchResult)?.DisplayName ?? string.Empty;
            SearchHasFocus = true;
            ShowingResults = false;
            ResultsCollectionViewVisible = false;
            // Validation runs after the value is set, so any earlier error shows up or disappears
            // as soon as an item is tapped.
            Validate();
        }

        /// <inheritdoc cref="ItemSearchViewModel.SelectionChanged"/>
        void SelectionChanged()
        {
            SearchText = (SelectedItem?.Value as ISearchResult)?.DisplayName;
            ShowingResults = false;
            ResultsCollectionViewVisible = false;
        }

        #endregion

        #region Methods

        /// <inheritdoc cref="ItemSearchViewModel.DecideOverlay"/>
        protected void DecideOverlay()
        {
            // The overlay opens only while the field has focus and the query is either empty or a
            // single first character that is not being searched.
            ShowingResults = SearchHasFocus &&
                (Query?.Length == 0 || ShouldSkipSearch());

            // A null _query leaves the results untouched, because a null length compared with zero
            // is false.
            if (_query?.Length <= 0)
                ItemViewModels?.Clear();

            IsBusy = IsSearching;
        }

        /// <summary>
        /// Determine if the selected item is valid.
        /// </summary>
        /// <returns><c>true</c> if the element is hidden or the selected item is valid, <c>false</c> otherwise.</returns>
        public bool Validate() => IsVisible ? (SelectedItem?.Validate() ?? false) : true;

        /// <inheritdoc cref="ItemSearchViewModel.LoadItems"/>
        protected override Task LoadItems(CancellationToken? cancellationToken = default) => null;

        public virtual void Init(OrgSearchNavParams<TItemViewModel> navigationParams)
        {
            // A fresh ValidatableObject stands in when none is supplied, so later calls can
            // dereference SelectedItem. Removing the handler before adding it keeps repeated Init
            // calls on the same object from raising SelectedOptionChanged twice.
            SelectedItem = navigationParams?.SelectedItem ?? new ValidatableObject<TItemViewModel>();
            SelectedItem.ValueChanged -= OnSelectedItemValueChanged;
            SelectedItem.ValueChanged += OnSelectedItemValueChanged;
        }

        /// <inheritdoc cref="IFormElementViewModel{TSearchModel}.GetModel" />
        public abstract TSearchModel GetModel();

        /// <inheritdoc />
        TSearchModel IFormElementViewModel<TSearchModel>.GetModel() => GetModel();

        /// <summary>
        /// Hiding or disabling the field also keeps it out of the post. The chained assignment sets
        /// both properties to the same value.
        /// </summary>
        public void ShowOrHide(bool mustShow) => IsVisible = ShouldParticipateInPost = mustShow;

        public void EnableOrDisable(bool mustEnable) => IsEnabled = ShouldParticipateInPost = mustEnable;

        /// <summary>
        /// Clears the search if the currently selected item does not match the user search text
        /// </summary>
        protected void ClearIfChanged()
        {
            // Nothing is cleared when there is no selection or when its display name still equals
            // Query exactly. The comparison is ordinal and case-sensitive.
            if (SelectedItem?.Value is null || (SelectedItem.Value as ISearchResult)?.DisplayName == Query)
                return;

            Query = string.Empty;
            SelectedItem.Value = default;
        }

        #endregion
    }
}
