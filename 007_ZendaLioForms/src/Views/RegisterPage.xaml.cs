using ZendaLio.Portable.ViewModels;

namespace ZendaLio.Forms.Views
{
    public partial class RegisterPage : BaseContentPage
    {
        public RegisterPage()
        {
            InitializeComponent();
        }

        private RegisterViewModel ViewModel => BindingContext as RegisterViewModel;

        private void WebViewOnOnExit(object sender, bool value)
        {
            // The exit value goes unchanged to the completion command, only when it can execute.
            if (ViewModel.RegistrationCompletedCommand.CanExecute(value))
            {
                ViewModel?.RegistrationCompletedCommand.Execute(value);
            }
        }
    }
}
