/*
 * Starts the bound view model's connectivity listener whenever the page appears and stops it when
 * the page disappears.
 */
using System.CodeDom.Compiler;
using Rg.Plugins.Popup.Pages;
using ZendaLio.Portable.ViewModels.ForgotPassword;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms.Views.ForgotPassword
{
    public partial class PasswordRecoveryResultPage : TABContentPage
    {
        public PasswordRecoveryResultPage()
        {
            InitializeComponent();
        }

        public PasswordRecoveryResultViewModel ViewModel
        {
            // Null when BindingContext is unset or another type; both lifecycle handlers would
            // then throw.
            get => BindingContext as PasswordRecoveryResultViewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ViewModel.RegisterConnectivityListener();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Mirrors OnAppearing so each registration is paired with an unregistration across
            // repeated appearances.
            ViewModel.UnRegisterConnectivityListener();
        }
    }
}
