/*
 * Opens a URL in a Chrome Custom Tab launched from the current activity. Its toolbars are tinted
 * with the app's bar colour when that colour is not fully transparent. The result is computed
 * synchronously and wrapped in a completed task: true once the launch call returns, false if
 * parsing or launching throws.
 */
using Android.Net;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Services;
using ZendaLio.Portable;
using ZendaLio.Forms.Views;
using AndroidX.Browser.CustomTabs;

namespace Platform.Library.Droid.Services
{
    /// <summary>
    /// Opens links in a Chrome Custom Tab styled with lorbedor bar colour.
    /// </summary>
    public sealed class WebBrowserService : ZendaLio.Portable.Services.WebBrowserService
    {
        private readonly IPlatformService _platformService;

        public WebBrowserService(
                IPlatformService platformService
            )
        {
            _platformService = platformService;
        }

        public override Task<bool> OpenWebBrowser(string path, bool displayAsModal)
        {
            var builder = new CustomTabsIntent.Builder();

            var customTabColor = Styles.BarBackgroundColor;
            // An alpha of 0 skips tinting and leaves the browser's default toolbar colour.
            if (customTabColor.A > 0)
            {
                var colorSchemeParams = new CustomTabColorSchemeParams.Builder()
                    .SetToolbarColor(customTabColor.ToAndroid())
                    .SetSecondaryToolbarColor(customTabColor.ToAndroid())
                    .Build();

                builder.SetDefaultColorSchemeParams(colorSchemeParams);
            }

            // Shows the page title in the toolbar as well as the URL.
            builder.SetShowTitle(true);

            var customTabsIntent = builder.Build();

            try
            {
                var uri = Uri.Parse(path);
                // True means the intent was handed off, not that the page loaded.
                customTabsIntent.LaunchUrl(_platformService.GetCurrentActivity(), uri);
                return Task.FromResult(true);
            }
            catch
            {
                return Task.FromResult(false);
            }
        }
    }
}
