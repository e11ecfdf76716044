/*
 * Page listing the apps in the user's library. An offline banner, a busy spinner and an error
 * label sit above a list of image cells, all bound to AppLibraryViewModel. The load command runs
 * on each appearance, and a tapped item goes to the open command.
 */
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using GeneralStrings = ZendaLio.Portable.Localisation.General;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// The apps of the user's library; tapping one opens it. The apps load each time the page
    /// appears.
    /// </summary>
    public sealed class AppLibraryPage : BaseContentPage
    {
        /// <summary>
        /// Null unless an AppLibraryViewModel is the BindingContext; the tap handler and
        /// OnAppearing then do nothing.
        /// </summary>
        AppLibraryViewModel ViewModel => BindingContext as AppLibraryViewModel;

        public AppLibraryPage(ILocalisationService localisationService)
        {
            Build();

            Title = localisationService.Get(GeneralStrings.AppLibrary);
        }

        /// <summary>
        /// IsBusy drives both running and visibility, so the spinner takes no space when idle. The
        /// error label binds its default Text property to ErrorText, and each cell binds icon, name
        /// and description from its AppLibraryItem.
        /// </summary>
        void Build() => Content = new StackLayout
        {
            Children =
            {
                new OfflineBannerView(),
                new ActivityIndicator()
                    .Bind(ActivityIndicator.IsRunningProperty, nameof(AppLibraryViewModel.IsBusy))
                    .Bind(IsVisibleProperty, nameof(AppLibraryViewModel.IsBusy)),
                new Label { HorizontalTextAlignment = TextAlignment.Center }
                    .Margin(20)
                    .Bind(nameof(AppLibraryViewModel.ErrorText)),
                new ListView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    ItemTemplate = new DataTemplate(() => new ImageCell()
                        .Bind(ImageCell.ImageSourceProperty, nameof(AppLibraryItem.Icon))
                        .Bind(TextCell.TextProperty, nameof(AppLibraryItem.Name))
                        .Bind(TextCell.DetailProperty, nameof(AppLibraryItem.Description)))
                }
                .Bind(ListView.ItemsSourceProperty, nameof(AppLibraryViewModel.Apps))
                .Invoke(list => list.ItemTapped += (sender, e) =>
                {
                    // Comparing with true covers both a missing view model and a command that
                    // refuses the item; only when both pass is the tapped item executed.
                    if (ViewModel?.OpenAppCommand.CanExecute(e.Item) == true)
                    {
                        ViewModel.OpenAppCommand.Execute(e.Item);
                    }
                })
            }
        };

        protected override void OnAppearing()
        {
            base.OnAppearing();

            ViewModel?.LoadAppsCommand.Execute(null);
        }
    }
}
