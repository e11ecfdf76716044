/*
 * Lays out a search screen whose controls all bind to a ContentSearchViewModel that is set as
 * BindingContext elsewhere. The filter buttons and their option sheets are built from the same
 * FiltersViewModel.Filters list, and a busy indicator and a no-results text sit above a paged
 * CollectionView of ContentSearchResultView items. Query text reaches the view model through the
 * page's own PropertyChanged event, and each appearance runs its AppearingCommand. When the
 * context is not a ContentSearchViewModel, both calls are skipped.
 */
using ZendaLio.Forms.Views.ViewCells;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Search;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using GeneralStrings = ZendaLio.Portable.Localisation.General;

namespace ZendaLio.Forms.Views.Search
{
    /// <summary>
    /// The search of an app's content: the search box in the toolbar (its text searches, once the
    /// typing pauses), each filter as a button that opens its options (show results applies them),
    /// the results page by page, each opening its content, and the empty text when none are found.
    /// </summary>
    public sealed class ContentSearchPage : TabSearchPage
    {
        readonly ILocalisationService _localisationService;

        /// <summary>
        /// This is null when the binding context is missing or of another type. Every use goes
        /// through ?., so in that case the page simply does nothing.
        /// </summary>
        ContentSearchViewModel ViewModel => BindingContext as ContentSearchViewModel;

        public ContentSearchPage(ILocalisationService localisationService)
        {
            _localisationService = localisationService;

            // Build reads _localisationService, so the field must be assigned before this call.
            Build();

            this.Bind(TitleProperty, nameof(ContentSearchViewModel.Title));
            this.Bind(PlaceholderProperty, nameof(ContentSearchViewModel.SearchPlaceholder));
            // The page listens to its own property changes rather than to the search box, so any
            // setting of Query, from typing or from code, is passed on. Setting the same text
            // twice raises no change and runs nothing.
            PropertyChanged += (sender, e) =>
            {
                // Only Query changes go on. Title and Placeholder changes from the bindings above
                // raise this event too and are ignored.
                if (e.PropertyName == QueryProperty.PropertyName)
                    ViewModel?.QueryChangedCommand.Execute(Query);
            };
        }

        /// <summary>
        /// Every Bind without a source reads the page's BindingContext, and the dotted paths reach
        /// into its FiltersViewModel. Both filter layouts take the same Filters list: the first
        /// makes one button per filter that runs its OpenCommand, and the second makes one
        /// FilterSheet per filter, bound to that FilterViewModel and shown while IsOpen is true. A
        /// tap on an option toggles the tapped FilterOptionViewCell itself. RemainingItemsThreshold
        /// of 1 runs LoadMoreItemsCommand when one result is still unseen: with 20 results, that is
        /// once the 19th scrolls into view.
        /// </summary>
        void Build() => Content = new StackLayout
        {
            Children =
            {
                new OfflineBannerView(),
                new StackLayout { Orientation = StackOrientation.Horizontal }
                    .Bind(BindableLayout.ItemsSourceProperty, "FiltersViewModel.Filters")
                    .Invoke(filters => BindableLayout.SetItemTemplate(filters, new DataTemplate(() => new Button()
                        .Bind(Button.TextProperty, nameof(FilterViewModel.Label))
                        .Bind(Button.CommandProperty, nameof(FilterViewModel.OpenCommand))))),
                new StackLayout()
                    .Bind(BindableLayout.ItemsSourceProperty, "FiltersViewModel.Filters")
                    .Invoke(sheets => BindableLayout.SetItemTemplate(sheets, new DataTemplate(FilterSheet))),
                new Button { Text = _localisationService.Get(GeneralStrings.ClearFilters) }
                    .Bind(Button.CommandProperty, "FiltersViewModel.ClearCommand")
                    .Bind(IsVisibleProperty, nameof(ContentSearchViewModel.ShowingClearFilters)),
                new ActivityIndicator()
                    .Bind(ActivityIndicator.IsRunningProperty, nameof(ContentSearchViewModel.IsBusy))
                    .Bind(IsVisibleProperty, nameof(ContentSearchViewModel.IsBusy)),
                new Label { HorizontalTextAlignment = TextAlignment.Center }
                    .Bind(nameof(ContentSearchViewModel.EmptyViewText))
                    .Bind(IsVisibleProperty, nameof(ContentSearchViewModel.ShowingNoResultsFound)),
                new CollectionView
                {
                    ItemTemplate = new DataTemplate(typeof(ContentSearchResultView)),
                    RemainingItemsThreshold = 1
                }
                .Bind(ItemsView.ItemsSourceProperty, nameof(ContentSearchViewModel.ItemViewModels))
                .Bind(ItemsView.RemainingItemsThresholdReachedCommandProperty, nameof(ContentSearchViewModel.LoadMoreItemsCommand))
            }
        };

        /// <summary>
        /// A filter's options, shown while the filter is open: a tap selects or clears an option,
        /// show results applies the choice, clear clears it.
        /// </summary>
        static View FilterSheet() => new StackLayout
        {
            Children =
            {
                new Label { FontAttributes = FontAttributes.Bold }.Bind(nameof(FilterViewModel.Title)),
                new CollectionView
                {
                    ItemTemplate = new DataTemplate(() => new FilterOptionViewCell()
                        .TapGesture(g => g.Tapped += (sender, e) => ((FilterOptionViewCell)sender).ToggleCheckedState()))
                }
                .Bind(ItemsView.ItemsSourceProperty, nameof(FilterViewModel.FilterOptions)),
                new Button()
                    .Bind(Button.TextProperty, nameof(FilterViewModel.ApplyButtonText))
                    .Bind(Button.CommandProperty, nameof(FilterViewModel.ApplyCommand)),
                new Button()
                    .Bind(Button.TextProperty, nameof(FilterViewModel.ClearButtonText))
                    .Bind(Button.CommandProperty, nameof(FilterViewModel.ClearCommand))
            }
        }
        .Bind(IsVisibleProperty, nameof(FilterViewModel.IsOpen));

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs after the base handler, with no parameter, on every appearance rather than only
            // the first.
            ViewModel?.AppearingCommand.Execute(null);
        }
    }
}
