/*
 * Receives the sign-in redirect on the custom scheme, rewrites it into an https URL and forwards
 * it to the authenticator stored by DroidOAuthService, then closes at once.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Auth;
using Xamarin.Forms;
using System;

namespace ZendaLio.Droid.Services
{
    /// <summary>
    /// This activity is a hack in Android to use Xamarin's OAuthProvider's when you're building your own custom login screen
    /// </summary>
    [Activity(Label = "GAuthInterceptorActivity", NoHistory = true, LaunchMode = LaunchMode.SingleTop)]
    [IntentFilter(new[] { Android.Content.Intent.ActionView }, Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable }, DataSchemes = new[] { "native" },
    DataHost = "gauth")]
    public class GAuthInterceptorActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Swapping a prefix that ends in "?" for one that ends in "#" moves the redirect's
            // query parameters into the URL fragment.
            var uri = new System.Uri(Intent.Data.ToString().Replace("native://gauth?", "https://login.example/account/signingoogle#"));

            // Depends on LaunchUI having stored the authenticator first.
            DroidOAuthService.Authenticator.OnPageLoading(uri);
            this.Finish();
        }
    }
}
