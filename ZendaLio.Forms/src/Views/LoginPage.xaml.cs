/*
 * Login screen that drives a LoginViewModel from the binding context: appearing starts
 * connectivity listening and loads login details and authentication links, disappearing stops
 * listening and clears busy state, and finishing the username moves focus to the password, whose
 * completion submits login.
 */
using System;
using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    public partial class LoginPage : ChangeWorkspacePage
    {
        public LoginPage()
        {
            InitializeComponent();

            // The error view shows the view model's error content, while its visibility stays
            // bound to the login view model.
            ErrorContentView.Content.SetBinding(BindingContextProperty, nameof(ViewModel.ErrorContentViewModel));
        }

        /// <summary>
        /// Yields null unless the binding context is a LoginViewModel, so one must be set before
        /// the page appears.
        /// </summary>
        public LoginViewModel ViewModel => BindingContext as LoginViewModel;

        protected override void OnAppearing()
        {
            base.OnAppearing();

            ViewModel.RegisterConnectivityListener();
            ViewModel.GetLoginDetailsCommand.Execute(null);
            ViewModel.CheckAuthenticationLinksCommand.Execute(null);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            
            ViewModel.UnRegisterConnectivityListener();
            ViewModel.IsBusy = false;
        }

        private void Password_OnCompleted(object sender, EventArgs e)
        {
            // Pressing return on the password logs in only when the command currently allows it.
            if (ViewModel.LoginCommand.CanExecute(null))
                ViewModel.LoginCommand.Execute(null);
        }

        private void Username_OnCompleted(object sender, EventArgs e)
        {
            PasswordEntry.FocusEntry();
        }
    }
}
