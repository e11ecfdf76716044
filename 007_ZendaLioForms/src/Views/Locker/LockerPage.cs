using System;
using ZendaLio.Portable.ViewModels.Locker;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using ZendaLio.Forms.Extensions;

namespace ZendaLio.Forms.Views.Locker
{
    /// <summary>
    /// The files in the user's locker, newest first and page by page, with a search; tapping a
    /// file opens it.
    /// </summary>
    public sealed class LockerPage : ContentPage
    {
        LockerViewModel ViewModel => BindingContext as LockerViewModel;

        public LockerPage()
        {
            Build();

            NavigationPage.SetBackButtonTitle(this, String.Empty);
            this.Bind(TitleProperty, nameof(LockerViewModel.Title));
            this.SetDynamicResourceFluent(BackgroundColorProperty, nameof(Styles.TextBackgroundColor));
        }

        void Build() => Content = new StackLayout
        {
            Spacing = 0,
            Children =
            {
                new OfflineBannerView(),
                new SearchBar()
                    .Bind(SearchBar.PlaceholderProperty, nameof(LockerViewModel.SearchPlaceholder))
                    .Invoke(searchBar => searchBar.TextChanged += async (sender, e) => await ViewModel.LockerSearchQueryChanged(e.NewTextValue)),
                new ActivityIndicator()
                    .Bind(ActivityIndicator.IsRunningProperty, nameof(LockerViewModel.IsBusy))
                    .Bind(IsVisibleProperty, nameof(LockerViewModel.IsBusy)),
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

        protected override void OnAppearing()
        {
            base.OnAppearing();

            ViewModel?.LoadItemsCommand.Execute(null);
        }
    }
}
