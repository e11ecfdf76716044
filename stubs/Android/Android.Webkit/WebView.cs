// Stands in for Mono.Android (Android.Webkit.WebView): no browser engine here; a web view keeps
// its settings and the URL that it was asked to load.
using Android.Content;

namespace Android.Webkit {
	public partial class WebView : Android.Views.ViewGroup {
		public WebView (Context context) : base (context) {}

		public WebSettings Settings { get; } = new WebSettings ();

		public string Url { get; private set; }

		public virtual void LoadUrl (string url) => Url = url;
	}

	public partial class WebSettings {
		public bool AllowFileAccess { get; set; }
		public bool AllowFileAccessFromFileURLs { get; set; }
		public bool AllowUniversalAccessFromFileURLs { get; set; }
	}
}
