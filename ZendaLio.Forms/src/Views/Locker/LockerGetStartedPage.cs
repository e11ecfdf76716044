/*
 * Shows the locker start screen: an offline banner stacked above a TabTemplatePageView whose busy
 * state, reachability, texts, profile picture and primary button are all bound to a
 * LockerGetStartedViewModel by property name. The primary button runs
 * NavigateToPasswordPageCommand, and the page title and background are set up in the constructor.
 */
using System;
using ZendaLio.Forms.Views.General;
using ZendaLio.Portable.ViewModels.Locker;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.Locker
{
    /// <summary>
    /// The Get Started page that gets showed once a user has logged into the application.
    /// </summary>
    public sealed class LockerGetStartedPage : ContentPage
    {
        #region Properties
        LockerGetStartedViewModel ViewModel => BindingContext as LockerGetStartedViewModel;
        #endregion

        #region Constructors
        public LockerGetStartedPage()
        {
            Build();

            NavigationPage.SetBackButtonTitle(this, String.Empty);
            // nameof(ViewModel.Title) is resolved at compile time to "Title", so the ViewModel
            // property is never read and this binding works even while BindingContext is still
            // null.
            this.Bind(TitleProperty, nameof(ViewModel.Title));
            // A dynamic resource, so the background follows later changes to TextBackgroundColor.
            this.SetDynamicResourceFluent(BackgroundColorProperty, nameof(Styles.TextBackgroundColor));
        }
        #endregion

        #region Methods
        /// <summary>
        /// The template view expands to take the height left below the banner.
        /// </summary>
        void Build() => Content = new StackLayout
        {
            Children =
            {
                new OfflineBannerView(),
                new TabTemplatePageView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,

                    TransitionLottieArea = "lockergetstarted"
                }
                .Bind(TabTemplatePageView.IsBusyProperty, nameof(LockerGetStartedViewModel.IsBusy))
                .Bind(TabTemplatePageView.IsReachableProperty, nameof(LockerGetStartedViewModel.IsReachable))
                .Bind(TabTemplatePageView.TitleTextProperty, nameof(LockerGetStartedViewModel.TitleText))
                .Bind(TabTemplatePageView.Description1TextProperty, nameof(LockerGetStartedViewModel.Description1Text))
                .Bind(TabTemplatePageView.UserProfileImageSourceProperty, nameof(LockerGetStartedViewModel.UserProfilePictureUri))
                .Bind(TabTemplatePageView.PrimaryButtonTextProperty, nameof(LockerGetStartedViewModel.PrimaryButtonText))
                .Bind(TabTemplatePageView.PrimaryButtonCommandProperty, nameof(LockerGetStartedViewModel.NavigateToPasswordPageCommand))
            }
        };
        #endregion
    }
}
