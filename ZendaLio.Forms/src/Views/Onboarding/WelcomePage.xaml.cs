/*
 * A welcome page whose view model listens for connectivity changes only while the page is on
 * screen, starting on appearing and stopping on disappearing.
 */
using ZendaLio.Portable;
using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms.Views.Onboarding
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WelcomePage : ChangeWorkspacePage
    {
        /// <summary>
        /// BindingContext must be a WelcomeViewModel before the page appears, or this is null and
        /// the lifecycle calls throw.
        /// </summary>
        public WelcomeViewModel ViewModel => BindingContext as WelcomeViewModel;

        public WelcomePage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ViewModel.RegisterConnectivityListener();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            ViewModel.UnRegisterConnectivityListener();
        }
    }
}
