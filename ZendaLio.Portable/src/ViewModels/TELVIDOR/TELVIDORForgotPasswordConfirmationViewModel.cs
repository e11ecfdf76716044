/*
 * Holds the full phone number passed in at construction so a view can bind and display it, and
 * offers a command that navigates to the login view model. Nothing else changes the number after
 * construction.
 */
using System;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Commands;

namespace ZendaLio.Portable.ViewModels.TELVIDOR
{
    public class TELVIDORForgotPasswordConfirmationViewModel : BrandedViewModel
    {
        #region Private Fields
        private string fullPhoneNumber;
        #endregion
        #region Commands
        public IChangeableCommand NavigateToLoginCommand { get; private set; }
        #endregion
        #region Properties
        public string FullPhoneNumber
        {
            get => fullPhoneNumber;
            set => SetProperty(ref fullPhoneNumber, value);
        }
        #endregion



        #region Constructors


        public TELVIDORForgotPasswordConfirmationViewModel(IChangeableCommandFactory commandFactory, INavigationService navigationService, ITabApiService tabApiService, ICacheContext cacheContext, IDeviceThemeService deviceThemeService, string fullPhoneNumber) : base(tabApiService,cacheContext, deviceThemeService)
        {
            // The command has no can-execute condition, so it stays enabled for the view model's
            // lifetime.
            NavigateToLoginCommand = commandFactory.Create(async () =>
            {
                await navigationService.NavigateTo<LoginViewModel>();
            });

            // Set through the property so bindings get a change notification.
            FullPhoneNumber = fullPhoneNumber;
        }
        #endregion
    }
}
