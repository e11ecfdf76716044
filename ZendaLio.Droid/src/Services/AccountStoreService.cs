/*
 * Supplies the shared account store abstraction on Android by wrapping a password-protected
 * Xamarin.Auth account store opened with the application context; each Create call opens a new
 * wrapper.
 */
using System;
using Android.Content;
using Android.Views;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Services;
using Xamarin.Auth;
using ZendaLio.Forms.Authentication;

namespace ZendaLio.Droid.Services
{
    public class AccountStoreService : Java.Lang.Object, IAccountStoreService
    {
        public IAccountStore Create()
        {
            return new XamarinAuthAccountStore(Xamarin.Auth.AccountStore.Create(Android.App.Application.Context, "ACCOUNT_STORE_PASSWORD"));
        }
    }
}
