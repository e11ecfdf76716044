/*
 * Shows the registration web form for the current environment. The web view's exit value is passed
 * to the view model's registration completed command when that command accepts it.
 */
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;

namespace ZendaLio.Forms.Views
{
    public partial class RegisterPage : BaseContentPage
    {
        /// <summary>
        /// The page is the registration web form at the current environment's register address.
        /// </summary>
        public RegisterPage(IAppConfigurationService appConfigurationService)
        {
            InitializeComponent();
            WebView.Source = appConfigurationService.GetCurrentConfiguration().Environment.RegisterUrl;
        }

        /// <summary>
        /// This is null when the binding context is not a RegisterViewModel.
        /// </summary>
        private RegisterViewModel ViewModel => BindingContext as RegisterViewModel;

        private void WebViewOnOnExit(object sender, bool value)
        {
            if (ViewModel.RegistrationCompletedCommand.CanExecute(value))
            {
                ViewModel?.RegistrationCompletedCommand.Execute(value);
            }
        }
    }
}
