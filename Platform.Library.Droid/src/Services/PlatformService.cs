/*
 * Exposes the current activity and application context as tracked by Xamarin.Essentials, which the
 * other services use to start activities and check permissions.
 */
using System;
using Android.Content;
using Android.Locations;
using Android.OS;
using Plugin.Fingerprint;

namespace Platform.Library.Droid.Services
{
    public class PlatformService : IPlatformService
    {
        public Android.App.Activity GetCurrentActivity()
        {
            return Xamarin.Essentials.Platform.CurrentActivity;
        }
        
        public Context GetApplicationContext()
        {
            return Xamarin.Essentials.Platform.AppContext;
        }
    }
}
