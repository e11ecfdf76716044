/*
 * Shows the push-notification question as HTML from a PermissionsViewModel, with agree and
 * disagree buttons that each await their own view model call. Any link tapped in the HTML goes to
 * the view model's OpenExternalUrl command, and the navigation bar is hidden.
 */
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using GeneralStrings = ZendaLio.Portable.Localisation.General;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Asks whether the user wants push notifications, before the workspace is chosen; links in
    /// the explanation open in the browser.
    /// </summary>
    public sealed class PermissionsPage : BaseContentPage
    {
        readonly ILocalisationService _localisationService;

        /// <summary>
        /// Kept so that the HTML can be set whenever the binding context changes; it is assigned
        /// during Build, which therefore runs in the constructor first.
        /// </summary>
        ModularWebView _textWebView;

        PermissionsViewModel ViewModel => BindingContext as PermissionsViewModel;

        public PermissionsPage(ILocalisationService localisationService)
        {
            _localisationService = localisationService;

            Build();

            Title = _localisationService.Get(GeneralStrings.AllowPushNotification);
            NavigationPage.SetHasNavigationBar(this, false);
        }

        void Build() => Content = new StackLayout
        {
            Padding = new Thickness(20),
            Children =
            {
                new ModularWebView
                {
                    BackgroundColor = Color.Transparent,
                    VerticalOptions = LayoutOptions.FillAndExpand
                }
                .Assign(out _textWebView)
                .Invoke(webView => webView.OnLinkTapped += (sender, url) => ViewModel?.OpenExternalUrl.Execute(url)),
                new Button { Text = _localisationService.Get(GeneralStrings.IAgree) }
                    .Invoke(button => button.Clicked += async (sender, e) => await ViewModel.GoToLoginPagePushAgree()),
                new Button { Text = _localisationService.Get(GeneralStrings.IDisagree) }
                    .Invoke(button => button.Clicked += async (sender, e) => await ViewModel.GoToLoginPagePushDisagree())
            }
        };

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The text is set once for each binding-context change and is not bound, so a later
            // change to TextForPushPermission on the same view model does not reach the page; with
            // no view model, Html is set to null.
            _textWebView.Source = new HtmlWebViewSource { Html = ViewModel?.TextForPushPermission };
        }
    }
}
