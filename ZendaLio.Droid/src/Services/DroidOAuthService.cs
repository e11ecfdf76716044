/*
 * Starts OAuth sign-in on Android, either through the authenticator's own UI activity or in a
 * custom browser tab. The authenticator is kept in a static property so the redirect-handling
 * activity can pass the result back to it.
 */
using System;
using Android.Content;
using Android.Graphics;
using Xamarin.Auth;
using Xamarin.Forms;
using Android.Support.CustomTabs;
using ZendaLio.Portable.Services;


namespace ZendaLio.Droid.Services
{
    public class DroidOAuthService : Forms.Services.OAuthService
    {

        public static OAuth2Authenticator Authenticator { get; set; } = null;

        protected override void LaunchUI(OAuth2Authenticator authenticator)
        {
            var context = MainApplication.GetCurrentActivity().ApplicationContext;

            // Must be set before the UI starts, because the redirect activity reads it.
            Authenticator = authenticator;

            if (!authenticator.IsUsingNativeUI)
            {
                var ui = authenticator.GetUI(context);
                // Starting an activity from the application context requires the new-task flag.
                ui.AddFlags(ActivityFlags.NewTask);
                context.StartActivity(ui);
            }
            else
            {
                var factory = new Android.Support.CustomTabs.CustomTabsActivityManager((MainApplication.GetCurrentActivity()));

                // Blocks the calling thread until the initial URL is available.
                var initialUri = authenticator.GetInitialUrlAsync().Result;

                // fix url for Google
                var url = initialUri.AbsoluteUri.Replace("?client_id", "&client_id");
                var u = new System.Uri(url);
                var uri = Android.Net.Uri.Parse(url);

                var builder = new CustomTabsIntent.Builder();
                builder.SetToolbarColor(0).SetShowTitle(true).EnableUrlBarHiding();

                var ct_intent = builder.Build();
                // SetFlags replaces any existing flags; the next two flags are then added on top.
                ct_intent.Intent.SetFlags(ActivityFlags.NoHistory);
                ct_intent.Intent.AddFlags(ActivityFlags.ClearTop); 
                ct_intent.Intent.AddFlags(ActivityFlags.NewTask);
              
                factory.CustomTabsServiceConnected += (name, client) =>
                {
                    factory.LaunchUrl(url, ct_intent);


                };

                // LaunchUrl runs only after this binding reports the custom tabs service as
                // connected.
                factory.BindService(null);

            }

        }
    }
}
