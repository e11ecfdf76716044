/*
 * A forgot-password page that keeps its view model listening for connectivity changes only while
 * the page is on screen.
 */
using ZendaLio.Portable.ViewModels.ForgotPassword;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms.Views.ForgotPassword
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MixedForgotPasswordPage : TABContentPage
    {
        public MixedForgotPasswordPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yields null unless BindingContext is a MixedForgotPasswordViewModel, so that must be set
        /// before the page appears.
        /// </summary>
        public MixedForgotPasswordViewModel ViewModel => BindingContext as MixedForgotPasswordViewModel;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ViewModel.RegisterConnectivityListener();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Balances the registration made in OnAppearing.
            ViewModel.UnRegisterConnectivityListener();
        }
    }
}
