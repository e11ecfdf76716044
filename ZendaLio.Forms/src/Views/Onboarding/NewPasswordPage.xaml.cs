/*
 * Code-behind for a password page: the view model listens for connectivity only while the page is
 * visible, and the keyboard's completion moves focus from the password entry to the confirmation
 * entry, then runs the next command.
 */
#pragma warning disable RCS1213, IDE1006, RCS1135
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using ZendaLio.Forms.ValueConverters;
using ZendaLio.Portable;
using ZendaLio.Portable.Localisation;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZendaLio.Portable.ViewModels.Onboarding;
using ZendaLio.Portable.ViewModels;

namespace ZendaLio.Forms.Views.Onboarding
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewPasswordPage : TABContentPage
    {
        public NewPasswordPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The BindingContext must be a NewPasswordViewModel before the page appears, because the
        /// cast yields null otherwise and every handler below dereferences it.
        /// </summary>
        public NewPasswordViewModel ViewModel => BindingContext as NewPasswordViewModel;
        protected override void OnAppearing()
        {
            base.OnAppearing();

            ViewModel.RegisterConnectivityListener();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Undoes the registration made in OnAppearing.
            ViewModel.UnRegisterConnectivityListener();
        }

        void Password_Completed(object sender, EventArgs e)
        {
            ConfirmPassword.FocusEntry();
        }

        void ConfirmPassword_Completed(object sender, EventArgs e)
        {
            // Checking CanExecute first means pressing return only runs the command when the
            // command allows it.
            if (ViewModel.NextCommand.CanExecute(null))
                ViewModel.NextCommand.Execute(null);
        }
    }
}
