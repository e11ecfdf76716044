/*
 * Builds a page showing the workspace logo and a busy spinner, then drives sign-in through its
 * view model. Each appearance asks the view model to load providers. When the view model raises
 * AuthenticationRequested, the page runs the OAuth implicit-grant flow and reports back through
 * AuthenticationCompletedCommand or CancelCommand. The subscription follows the binding context,
 * so only the current view model is listened to.
 */
using System;
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Signs in through the workspace's external login provider: when the view model asks for it,
    /// the provider's page is opened and its answer handed back; a failed or cancelled sign-in
    /// goes to the view model's cancel.
    /// </summary>
    public sealed class ExternalLoginProvidersPage : TABContentPage
    {
        readonly IOAuthService _oAuthService;

        /// <summary>
        /// Remembers which view model holds the subscription, because BindingContext already points
        /// at the new one when the change callback runs.
        /// </summary>
        ExternalLoginProvidersViewModel _viewModel;

        ExternalLoginProvidersViewModel ViewModel => BindingContext as ExternalLoginProvidersViewModel;

        public ExternalLoginProvidersPage(IOAuthService oAuthService)
        {
            _oAuthService = oAuthService;

            Build();

            this.Bind(TitleBarColorProperty, nameof(ExternalLoginProvidersViewModel.BackgroundColor));
        }

        void Build() => Content = new StackLayout
        {
            VerticalOptions = LayoutOptions.Center,
            Children =
            {
                new TabImageView().Bind(Image.SourceProperty, nameof(ExternalLoginProvidersViewModel.Logo)),
                new ActivityIndicator()
                    .Bind(ActivityIndicator.IsRunningProperty, nameof(ExternalLoginProvidersViewModel.IsBusy))
            }
        };

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (_viewModel != null)
            {
                _viewModel.AuthenticationRequested -= OnAuthenticationRequested;
            }

            _viewModel = ViewModel;

            if (_viewModel != null)
            {
                _viewModel.AuthenticationRequested += OnAuthenticationRequested;

                // The page background is set once per context from the hex string; later changes
                // reach only the title bar, through its binding.
                if (!string.IsNullOrEmpty(_viewModel.BackgroundColor))
                {
                    BackgroundColor = Color.FromHex(_viewModel.BackgroundColor);
                }
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so returning to the page loads the providers again.
            ViewModel?.LoadExternalProvidersCommand.Execute(null);
        }

        async void OnAuthenticationRequested(object sender, AuthenticationRequest request)
        {
            try
            {
                // An unparsable URI, a thrown login error or a null result all end at
                // CancelCommand below; only a non-null result completes.
                var authenticationInfo = await _oAuthService.ImplicitGrantLogin(new Uri(request.AuthenticationUri), new Uri(request.RedirectUri));

                if (authenticationInfo != null)
                {
                    ViewModel?.AuthenticationCompletedCommand.Execute(authenticationInfo);
                    return;
                }
            }
            catch (Exception)
            {
            }

            ViewModel?.CancelCommand.Execute(null);
        }
    }
}
