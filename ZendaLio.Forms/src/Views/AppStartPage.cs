using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// The first page: the splash screen, shown while the start view model gets the app ready and
    /// moves on to the permissions, workspace or app page.
    /// </summary>
    public sealed class AppStartPage : ContentPage
    {
        AppStartViewModel ViewModel => BindingContext as AppStartViewModel;

        public AppStartPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            Content = new SplashView();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            ViewModel?.AppearingCommand.Execute(null);
        }
    }
}
