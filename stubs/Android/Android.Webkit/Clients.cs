// Stands in for Mono.Android (Android.Webkit: the chrome client, value callbacks and the JavaScript
// interface attribute; Java.Interop.ExportAttribute; Android.OS.Message): there is no web engine
// here, so the page never asks for a file or a new window.
using System;
using Android.Content;

namespace Android.Webkit {
	public interface IValueCallback : Android.Runtime.IJavaObject {
		void OnReceiveValue (Java.Lang.Object value);
	}

	public class WebChromeClient : Java.Lang.Object {
		public virtual bool OnShowFileChooser (WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;

		public virtual bool OnCreateWindow (WebView view, bool isDialog, bool isUserGesture, Android.OS.Message resultMsg) => false;

		public abstract class FileChooserParams : Java.Lang.Object {
			public abstract string [] GetAcceptTypes ();

			// A picker for any openable file of the accepted types.
			public virtual Intent CreateIntent ()
			{
				var intent = new Intent ("android.intent.action.GET_CONTENT");
				intent.AddCategory (Intent.CategoryOpenable);
				intent.SetType ("*/*");
				return intent;
			}

			// The picked file, or null when the pick was cancelled.
			public static Android.Net.Uri [] ParseResult (int resultCode, Intent data)
				=> resultCode == -1 && data?.Data != null ? new [] { data.Data } : null;
		}
	}

	[AttributeUsage (AttributeTargets.Method)]
	public sealed class JavascriptInterfaceAttribute : Attribute {
	}
}

namespace Java.Interop {
	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed class ExportAttribute : Attribute {
		public ExportAttribute () {}

		public ExportAttribute (string name)
		{
			Name = name;
		}

		public string Name { get; }
	}
}

namespace Android.OS {
	public sealed class Message : Java.Lang.Object {
	}
}

namespace Android.Webkit {
	public partial class WebView {
		// What is under the last touch: nothing is touched here.
		public HitTestResult GetHitTestResult () => new HitTestResult ();

		public class HitTestResult : Java.Lang.Object {
			public string Extra { get; }
		}
	}
}

namespace Android.Webkit {
	// The client that hears a page's loads: there is no web engine here, so no page loads.
	public class WebViewClient : Java.Lang.Object {
		public virtual void OnPageFinished (WebView view, string url) {}

		public virtual bool ShouldOverrideUrlLoading (WebView view, string url) => false;

		public virtual bool ShouldOverrideUrlLoading (WebView view, IWebResourceRequest request) => false;
	}

	public interface IWebResourceRequest : Android.Runtime.IJavaObject {
		Android.Net.Uri Url { get; }
	}

	public interface IDownloadListener : Android.Runtime.IJavaObject {
		void OnDownloadStart (string url, string userAgent, string contentDisposition, string mimetype, long contentLength);
	}
}
