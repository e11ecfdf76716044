// Stands in for Mono.Android (Android.Webkit.WebView): no browser engine here; a web view keeps
// its settings and the URL that it was asked to load.
using Android.Content;

namespace Android.Webkit {
	public partial class WebView : Android.Views.ViewGroup {
		public WebView (Context context) : base (context) {}

		public WebSettings Settings { get; } = new WebSettings ();

		public string Url { get; private set; }

		public virtual void LoadUrl (string url) => Url = url;

		// No page loads here, so none stops, reloads or runs a script.
		public void StopLoading () {}

		public void Reload () {}

		public void EvaluateJavascript (string script, IValueCallback resultCallback) {}

		public void OnPause () {}

		public void OnResume () {}

		public WebViewClient WebViewClient { get; private set; }

		public WebChromeClient WebChromeClient { get; private set; }

		public IDownloadListener DownloadListener { get; private set; }

		public System.Collections.Generic.Dictionary<string, Java.Lang.Object> JavascriptInterfaces { get; } = new System.Collections.Generic.Dictionary<string, Java.Lang.Object> ();

		public void SetWebViewClient (WebViewClient client) => WebViewClient = client;

		public void SetWebChromeClient (WebChromeClient client) => WebChromeClient = client;

		public void SetDownloadListener (IDownloadListener listener) => DownloadListener = listener;

		public void AddJavascriptInterface (Java.Lang.Object obj, string name) => JavascriptInterfaces [name] = obj;

		public void RemoveJavascriptInterface (string name) => JavascriptInterfaces.Remove (name);
	}

	public partial class WebSettings {
		public bool AllowFileAccess { get; set; }
		public bool AllowFileAccessFromFileURLs { get; set; }
		public bool AllowUniversalAccessFromFileURLs { get; set; }
		public bool JavaScriptEnabled { get; set; }
	}
}
