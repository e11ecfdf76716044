/*
 * Builds the locker screen from top to bottom. It has an offline banner, a search bar, one button
 * and one hidden sheet per filter, a busy indicator, two empty-state panels, and a file list that
 * asks for more items when its last row appears. The filter buttons and the sheets both bind to
 * FiltersViewModel.Filters, so each filter gets a button and a sheet sharing one FilterViewModel.
 * Each sheet shows while that filter's IsOpen is true. Every appearance reloads the items, but the
 * filter options are requested only once per page instance.
 */
using System;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.ViewModels.Locker;
using ZendaLio.Portable.ViewModels.Search;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using ZendaLio.Forms.Extensions;

namespace ZendaLio.Forms.Views.Locker
{
    /// <summary>
    /// The files in the user's locker, newest first and page by page, with a search and the
    /// server's filters (each a button that opens its sheet of options); tapping a file opens it.
    /// </summary>
    public sealed class LockerPage : ContentPage
    {
        /// <summary>
        /// Nothing resets this flag, so once set, this page never requests the filters again,
        /// whatever the first request's outcome.
        /// </summary>
        bool _filtersLoaded;

        /// <summary>
        /// This is null while the binding context is not a LockerViewModel.
        /// </summary>
        LockerViewModel ViewModel => BindingContext as LockerViewModel;

        public LockerPage()
        {
            Build();

            NavigationPage.SetBackButtonTitle(this, String.Empty);
            this.Bind(TitleProperty, nameof(LockerViewModel.Title));
            this.SetDynamicResourceFluent(BackgroundColorProperty, nameof(Styles.TextBackgroundColor));
        }

        /// <summary>
        /// The children's order is their order on screen, and the list takes whatever height is
        /// left through FillAndExpand. Every text change in the search bar sends the whole new text
        /// to LockerSearchQueryChanged. The no-results message needs two conditions: its panel
        /// shows while ShowNoResults is true, and its label shows only while ItemViewModels.Count
        /// is 0. The empty-locker panel depends only on ShowNoFilesView.
        /// </summary>
        void Build() => Content = new StackLayout
        {
            Spacing = 0,
            Children =
            {
                new OfflineBannerView(),
                new SearchBar()
                    .Bind(SearchBar.PlaceholderProperty, nameof(LockerViewModel.SearchPlaceholder))
                    .Invoke(searchBar => searchBar.TextChanged += async (sender, e) => await ViewModel.LockerSearchQueryChanged(e.NewTextValue)),
                new StackLayout { Orientation = StackOrientation.Horizontal }
                    .Bind(BindableLayout.ItemsSourceProperty, "FiltersViewModel.Filters")
                    .Invoke(filters => BindableLayout.SetItemTemplate(filters, new DataTemplate(() => new Button()
                        .Bind(Button.TextProperty, nameof(FilterViewModel.Label))
                        .Bind(Button.CommandProperty, nameof(FilterViewModel.OpenCommand))))),
                new StackLayout()
                    .Bind(BindableLayout.ItemsSourceProperty, "FiltersViewModel.Filters")
                    .Invoke(sheets => BindableLayout.SetItemTemplate(sheets, new DataTemplate(FilterSheet))),
                new ActivityIndicator()
                    .Bind(ActivityIndicator.IsRunningProperty, nameof(LockerViewModel.IsBusy))
                    .Bind(IsVisibleProperty, nameof(LockerViewModel.IsBusy)),
                new StackLayout
                {
                    Padding = new Thickness(30),
                    Children =
                    {
                        new Label { HorizontalTextAlignment = TextAlignment.Center }
                            .Bind(nameof(LockerViewModel.NoResultsText))
                            .Bind<Label, int, bool>(IsVisibleProperty, "ItemViewModels.Count", convert: count => count == 0)
                    }
                }
                .Bind(IsVisibleProperty, nameof(LockerViewModel.ShowNoResults)),
                new StackLayout
                {
                    Padding = new Thickness(30),
                    Children =
                    {
                        new Label { FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center }
                            .Bind(nameof(LockerViewModel.EmptyLockerText)),
                        new Label { HorizontalTextAlignment = TextAlignment.Center }
                            .Bind(nameof(LockerViewModel.EmptyLockerExplanatoryText))
                    }
                }
                .Bind(IsVisibleProperty, nameof(LockerViewModel.ShowNoFilesView)),
                new ListView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    ItemTemplate = new DataTemplate(() => new TextCell()
                        .Bind(TextCell.TextProperty, nameof(LockerFileDataViewModel.FileName))
                        .Bind(TextCell.DetailProperty, nameof(LockerFileDataViewModel.FriendlyCreateDate))
                        .Bind(TextCell.CommandProperty, nameof(LockerFileDataViewModel.OpenFileOptionsCommand)))
                }
                .Bind(ListView.ItemsSourceProperty, nameof(LockerViewModel.ItemViewModels))
                .LoadsMoreAtLastRow(() => ViewModel?.LoadMoreItemsCommand)
            }
        };

        /// <summary>
        /// A filter's sheet of options, shown while the filter is open: show results applies the
        /// choice, clear all clears it, close puts back the choice it was opened with.
        /// </summary>
        static View FilterSheet() => new LockerFilterOptionView()
            .Bind(IsVisibleProperty, nameof(FilterViewModel.IsOpen))
            .Invoke(sheet =>
            {
                // Each handler reads the sheet's binding context when the event fires. A sheet
                // reused for another filter therefore runs that filter's command. If the context
                // is not a FilterViewModel, the event does nothing.
                sheet.FilterEnabled += (sender, e) => (sheet.BindingContext as FilterViewModel)?.ApplyCommand.Execute(null);
                sheet.FilterCleared += (sender, e) => (sheet.BindingContext as FilterViewModel)?.ClearCommand.Execute(null);
                sheet.CloseTapped += (sender, e) => (sheet.BindingContext as FilterViewModel)?.CloseCommand.Execute(null);
            });

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // This runs on every appearance, so coming back to the page reloads the file list.
            ViewModel?.LoadItemsCommand.Execute(null);

            // The filters come from the server once.
            if (ViewModel != null && !_filtersLoaded)
            {
                // The flag is set before the request starts. A second OnAppearing while the
                // request is still running therefore does not start another.
                _filtersLoaded = true;
                // The request is not awaited, so OnAppearing returns at once. The filter buttons
                // and sheets follow FiltersViewModel.Filters through their bindings.
                ViewModel.LoadFilterOptions().FireAndForgetSafeAsync();
            }
        }
    }
}
