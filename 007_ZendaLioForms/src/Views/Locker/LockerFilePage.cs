using System;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using GeneralStrings = ZendaLio.Portable.Localisation.General;

namespace ZendaLio.Forms.Views.Locker
{
    /// <summary>
    /// A file from the locker: its download progress, then the file itself where it can be shown
    /// here, or the button that opens it in another app.
    /// </summary>
    public sealed class LockerFilePage : ContentPage
    {
        readonly ILocalisationService _localisationService;

        LockerFileViewModel ViewModel => BindingContext as LockerFileViewModel;

        public LockerFilePage(ILocalisationService localisationService)
        {
            _localisationService = localisationService;

            Build();

            NavigationPage.SetBackButtonTitle(this, String.Empty);
            this.Bind(TitleProperty, nameof(LockerFileViewModel.FileName));
        }

        void Build() => Content = new StackLayout
        {
            Children =
            {
                new OfflineBannerView(),
                new ProgressBar()
                    .Bind<ProgressBar, double, double>(ProgressBar.ProgressProperty, nameof(LockerFileViewModel.PercentageDownloaded), convert: percentage => percentage / 100)
                    .Bind(IsVisibleProperty, nameof(LockerFileViewModel.ShowDownloading)),
                new ContentView { Content = new ErrorContentView().Bind(BindingContextProperty, nameof(LockerFileViewModel.ErrorContentViewModel)) }
                    .Bind(IsVisibleProperty, nameof(LockerFileViewModel.ShowError)),
                new WebView { VerticalOptions = LayoutOptions.FillAndExpand }
                    .Bind<WebView, string, WebViewSource>(WebView.SourceProperty, nameof(LockerFileViewModel.LocalFilePathToRender), convert: path => string.IsNullOrEmpty(path) ? null : new UrlWebViewSource { Url = new Uri(path).AbsoluteUri })
                    .Bind(IsVisibleProperty, nameof(LockerFileViewModel.ShowPdf)),
                new Button { Text = _localisationService.Get(GeneralStrings.OpenFile) }
                    .Bind(Button.CommandProperty, nameof(LockerFileViewModel.OpenExternallyCommand))
            }
        };

        protected override void OnAppearing()
        {
            base.OnAppearing();

            ViewModel?.AppearingCommand.Execute(null);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            ViewModel?.CleanupCommand.Execute(null);
        }
    }
}
