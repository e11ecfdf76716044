/*
 * Opens the phone dialer with a number filled in, using the current activity.
 */
using System;
using Android.Content;
using Android.Locations;
using Android.Net;
using Android.OS;
using Plugin.Fingerprint;
using ZendaLio.Portable.Services;


namespace Platform.Library.Droid.Services
{
    public class PhoneCallService : IPhoneCallService
    {
        IPlatformService _platformService;
        public PhoneCallService(
            IPlatformService platformService)
        {
            _platformService = platformService;
        }

        public void MakeCall(string PhoneNumber)
        {
            // Any failure, such as no current activity or no app to handle the intent, is
            // swallowed, so callers get no sign that nothing opened.
            try
            {
                // ActionDial with a tel: URI shows the number without placing the call; for
                // example "0123" becomes tel:0123.
                Android.Net.Uri uri = Android.Net.Uri.Parse(String.Format("tel:" + PhoneNumber));
                Intent intent = new Intent(Intent.ActionDial, uri);
                _platformService.GetCurrentActivity().StartActivity(intent);
            }
            catch (Exception)
            {

            }

        }
    }
}
