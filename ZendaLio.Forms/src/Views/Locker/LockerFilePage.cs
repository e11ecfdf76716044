using System;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.Locker
{
    /// <summary>
    /// A file from the locker, in the file view: its download progress, then the file itself where
    /// it can be shown here, or the button that opens it in another app.
    /// </summary>
    public sealed class LockerFilePage : ContentPage
    {
        readonly ILocalisationService _localisationService;

        FileContentView _fileContentView;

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
                new FileContentView(_localisationService).Assign(out _fileContentView)
            }
        };

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _fileContentView.Appearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            _fileContentView.Disappearing();
        }
    }
}
