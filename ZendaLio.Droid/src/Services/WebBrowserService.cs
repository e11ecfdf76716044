/*
 * Opens web links in an AndroidX Custom Tab tinted to match the app's current navigation bar
 * colour.
 */
using System;
using AndroidX.Browser.CustomTabs;
using Plugin.CurrentActivity;
using ZendaLio.Forms.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace ZendaLio.Droid.Services
{
    public class WebBrowserService : Portable.Services.WebBrowserService
    {
        /// <summary>
        /// Opens the link in a Custom Tab styled like lorbedor's title bar; displayAsModal has no
        /// effect here.
        /// </summary>
        public override System.Threading.Tasks.Task<bool> OpenWebBrowser(string path,
            bool displayAsModal)
        {
            var builder = new CustomTabsIntent.Builder();

            var navigationBarColor = Xamarin.Forms.Application.Current.GetCurrentNavigationBarColor();
            // A fully transparent navigation bar leaves the tab's default toolbar colours;
            // otherwise both the toolbar and the secondary toolbar use that colour.
            if (navigationBarColor.A > 0)
            {
                builder.SetToolbarColor(navigationBarColor.ToAndroid());
			    builder.SetSecondaryToolbarColor(navigationBarColor.ToAndroid());
            }
            // The page title is shown in the tab's toolbar.
            builder.SetShowTitle(true);
            var customTabsIntent = builder.Build();
		
            // True means the launch call returned without throwing. Any exception, whether from
            // parsing or launching, yields false.
            try
			{
				var uri = Android.Net.Uri.Parse(path);
				customTabsIntent.LaunchUrl(CrossCurrentActivity.Current.Activity, uri);
                return System.Threading.Tasks.Task.FromResult(true);
			}
			catch 
			{
                return System.Threading.Tasks.Task.FromResult(false);
			}
        }
    }
}
