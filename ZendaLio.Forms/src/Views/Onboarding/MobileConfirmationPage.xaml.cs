/*
 * Ties the code confirmation page's lifecycle to its view model, listening for connectivity and
 * focusing the code entry only while the page is visible.
 */
using ZendaLio.Forms.ValueConverters;
using ZendaLio.Portable.ViewModels.Onboarding;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms.Views.Onboarding
{
    public partial class MobileConfirmationPage : TABContentPage
    {
        public MobileConfirmationPage()
        {
            InitializeComponent();
        }

        public MobileConfirmationViewModel ViewModel {
            get {
                // Null unless the BindingContext is a MobileConfirmationViewModel, which the
                // lifecycle overrides below dereference directly.
                return BindingContext as MobileConfirmationViewModel;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ViewModel.RegisterConnectivityListener();
            CodeEntry.Focus();
    }

    protected override void OnDisappearing()
    {
            base.OnDisappearing();
            // Balances the registration in OnAppearing.
            ViewModel.UnRegisterConnectivityListener();
    }
  }
}
