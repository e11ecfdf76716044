using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ZendaLio.Portable.ViewModels;
using ZendaLio.Forms.Extensions;
using DLToolkit.Forms.Controls;

namespace ZendaLio.Forms.Views
{
    public partial class ForgotPasswordPage : BaseContentPage
    {
        public ForgotPasswordPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when BindingContext is not a ForgotPasswordViewModel.
        /// </summary>
        private ForgotPasswordViewModel ViewModel => BindingContext as ForgotPasswordViewModel;

        /// <summary>
        /// Forwards the exit flag as the parameter to both CanExecute and Execute.
        /// </summary>
        void WebView_OnExit(System.Object sender, System.Boolean value)
        {
			if (ViewModel.ResetCompletedCommand.CanExecute(value)) { ViewModel?.ResetCompletedCommand.Execute(value); }
        }
    }
}
