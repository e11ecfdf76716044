/*
 * Removes all cookies stored for WebViews through Android's CookieManager, creating the
 * CookieSyncManager instance first.
 */
using Android.Webkit;
using ZendaLio.Portable.Services;
using Application = Android.App.Application;

namespace Platform.Library.Droid.Services
{
    public class ClearCookiesService : IClearCookiesService
    {

        [System.Obsolete]
        public void ClearCookies()
        {
            CookieSyncManager.CreateInstance(Application.Context);          
            CookieManager.Instance.RemoveAllCookie();
        }
    }
}
