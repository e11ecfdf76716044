/*
 * Shows the password reset web form in a web view and passes the view's boolean exit signal to the
 * bound view model's reset-completed command.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Forms.Extensions;
using DLToolkit.Forms.Controls;

namespace ZendaLio.Forms.Views
{
    public partial class ForgotPasswordPage : BaseContentPage
    {
        /// <summary>
        /// The page is the password reset web form at the current environment's address.
        /// </summary>
        public ForgotPasswordPage(IAppConfigurationService appConfigurationService)
        {
            InitializeComponent();
            // Read once at construction, so later configuration changes don't reload the page.
            WebView.Source = appConfigurationService.GetCurrentConfiguration().Environment.ForgotPasswordUrl;
        }

        /// <summary>
        /// Null when the binding context is another type.
        /// </summary>
        private Portable.ViewModels.ForgotPassword.ForgotPasswordViewModel ViewModel => BindingContext as Portable.ViewModels.ForgotPassword.ForgotPasswordViewModel;

        void WebView_OnExit(System.Object sender, System.Boolean value)
        {
			// The command runs only if CanExecute accepts the value.
			if (ViewModel.ResetCompletedCommand.CanExecute(value)) { ViewModel?.ResetCompletedCommand.Execute(value); }
        }
    }
}
