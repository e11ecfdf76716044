/*
 * Removes every cookie from the Android WebView cookie store through the deprecated
 * CookieSyncManager and RemoveAllCookie calls.
 */
using System;
using ZendaLio.Portable.Services;

namespace ZendaLio.Droid.Services
{
	public class ClearCookiesService : IClearCookiesService
	{
		[Obsolete]
		public void ClearCookies()
		{
			Android.Webkit.CookieSyncManager.CreateInstance(Android.App.Application.Context);
			Android.Webkit.CookieManager.Instance.RemoveAllCookie();
		}
	}
}
