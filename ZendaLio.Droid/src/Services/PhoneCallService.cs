/*
 * Opens the phone dialer pre-filled with a number; ActionDial leaves placing the call to the user
 * instead of calling directly.
 */
using System;
using Android.Content;
using Android.Telecom;
using Android.Telephony;
using Plugin.CurrentActivity;
using Java.Lang;
using ZendaLio.Portable.Services;
using Intent = Android.Content.Intent;

namespace ZendaLio.Droid.Services
{
    public class PhoneCallService : IPhoneCallService
    {
        public void MakeCall(string PhoneNumber)
        {
            // Dial
            try
            {
                // Any failure, such as no app handling the intent, is silently ignored.
                var uri = Android.Net.Uri.Parse($"tel:{PhoneNumber}");
                var intent = new Intent(Intent.ActionDial, uri);
                CrossCurrentActivity.Current.Activity.StartActivity(intent);
            }
            catch (System.Exception)
            {
            }
        }
    }
}
