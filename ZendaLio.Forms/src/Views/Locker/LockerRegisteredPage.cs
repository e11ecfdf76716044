/*
 * Shows the locker-ready screen under the offline banner. It fills a TabTemplatePageView with the
 * view model's busy and reachable state, its texts, the profile picture and a primary button. All
 * behaviour comes through those bindings.
 */
using System;
using ZendaLio.Portable.ViewModels.Locker;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.Locker
{
    /// <summary>
    /// Tells the user that the locker is set up; its button opens the locker.
    /// </summary>
    public sealed class LockerRegisteredPage : ContentPage
    {
        public LockerRegisteredPage()
        {
            Build();

            NavigationPage.SetBackButtonTitle(this, String.Empty);
            // The navigation back button is hidden, so the primary button is this page's way
            // onward.
            NavigationPage.SetHasBackButton(this, false);
            this.Bind(TitleProperty, nameof(LockerRegisteredViewModel.Title));
            this.SetDynamicResourceFluent(BackgroundColorProperty, nameof(Styles.TextBackgroundColor));
        }

        /// <summary>
        /// The template view takes all the space below the banner. Its primary button command is
        /// bound by name to NavigateToLocker on the view model.
        /// </summary>
        void Build() => Content = new StackLayout
        {
            Children =
            {
                new OfflineBannerView(),
                new TabTemplatePageView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                }
                .Bind(TabTemplatePageView.IsBusyProperty, nameof(LockerRegisteredViewModel.IsBusy))
                .Bind(TabTemplatePageView.IsReachableProperty, nameof(LockerRegisteredViewModel.IsReachable))
                .Bind(TabTemplatePageView.TitleTextProperty, nameof(LockerRegisteredViewModel.TitleText))
                .Bind(TabTemplatePageView.Description1TextProperty, nameof(LockerRegisteredViewModel.Description1Text))
                .Bind(TabTemplatePageView.UserProfileImageSourceProperty, nameof(LockerRegisteredViewModel.UserProfilePictureUri))
                .Bind(TabTemplatePageView.PrimaryButtonTextProperty, nameof(LockerRegisteredViewModel.PrimaryButtonText))
                .Bind(TabTemplatePageView.PrimaryButtonCommandProperty, nameof(LockerRegisteredViewModel.NavigateToLocker))
            }
        };
    }
}
