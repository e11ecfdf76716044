// Stands in for the AndroidX libraries (AppCompat's Toolbar, Core's NotificationCompat, WebKit's
// feature checks, Browser's custom tabs). There is no WebView and no browser here: a custom tab
// opens its URL as a VIEW intent, which the host hears.
using Android.App;
using Android.Content;
using Android.Graphics;

namespace AndroidX.AppCompat.Widget {
	public partial class Toolbar : Android.Views.ViewGroup {
		public Toolbar (Context context) : base (context) {}
	}
}

namespace AndroidX.Core.App {
	public class NotificationCompat : Java.Lang.Object {
		public class Builder : Java.Lang.Object {
			readonly string channelId;
			string title, text;
			PendingIntent contentIntent;

			public Builder (Context context, string channelId)
			{
				this.channelId = channelId;
			}

			public Builder SetSmallIcon (int icon) => this;

			public Builder SetColor (int argb) => this;

			public Builder SetContentIntent (PendingIntent intent)
			{
				contentIntent = intent;
				return this;
			}

			public Builder SetContentTitle (string title)
			{
				this.title = title;
				return this;
			}

			public Builder SetContentText (string text)
			{
				this.text = text;
				return this;
			}

			public Notification Build () => new Notification (channelId, title, text, contentIntent);
		}
	}
}

namespace AndroidX.WebKit {
	// No WebView here: no feature is supported.
	public static class WebViewFeature {
		public const string AlgorithmicDarkening = "ALGORITHMIC_DARKENING";
		public const string ForceDark = "FORCE_DARK";
		public const string ForceDarkStrategy = "FORCE_DARK_STRATEGY";

		public static bool IsFeatureSupported (string feature) => false;
	}

	// Dark rendering of web pages: no WebView here, so nothing is darkened.
	public static class WebSettingsCompat {
		public const int ForceDarkOff = 0;
		public const int ForceDarkOn = 2;
		public const int DarkStrategyWebThemeDarkeningOnly = 1;

		public static void SetForceDark (Android.Webkit.WebSettings settings, int forceDarkMode) {}

		public static void SetForceDarkStrategy (Android.Webkit.WebSettings settings, int forceDarkBehavior) {}

		public static void SetAlgorithmicDarkeningAllowed (Android.Webkit.WebSettings settings, bool allow) {}
	}
}

namespace AndroidX.Browser.CustomTabs {
	public class CustomTabColorSchemeParams : Java.Lang.Object {
		public class Builder : Java.Lang.Object {
			public Builder SetToolbarColor (int color) => this;

			public Builder SetSecondaryToolbarColor (int color) => this;

			public CustomTabColorSchemeParams Build () => new CustomTabColorSchemeParams ();
		}
	}

	public class CustomTabsIntent : Java.Lang.Object {
		public void LaunchUrl (Context context, Android.Net.Uri url)
		{
			context.StartActivity (new Intent (Intent.ActionView, url));
		}

		public class Builder : Java.Lang.Object {
			public Builder SetDefaultColorSchemeParams (CustomTabColorSchemeParams colorSchemeParams) => this;

			public Builder SetShowTitle (bool showTitle) => this;

			public CustomTabsIntent Build () => new CustomTabsIntent ();
		}
	}
}
