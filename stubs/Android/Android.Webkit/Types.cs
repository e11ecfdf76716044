// Stands in for Mono.Android (Android.Webkit): no WebView here; cookies, the user agent and the
// MIME type map.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;

namespace Android.Webkit {
	public partial class WebSettings : Java.Lang.Object {
		public static string GetDefaultUserAgent (Context context)
			=> "Mozilla/5.0 (Linux; Android 13) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome/120.0.0.0 Mobile Safari/537.36";
	}

	// No WebView keeps cookies here: there are none to remove.
	public class CookieManager : Java.Lang.Object {
		public static CookieManager Instance { get; } = new CookieManager ();

		public void RemoveAllCookie () {}
	}

	public sealed class CookieSyncManager : Java.Lang.Object {
		public static CookieSyncManager CreateInstance (Context context) => new CookieSyncManager ();
	}

	// The file types that the app offers and opens.
	public class MimeTypeMap : Java.Lang.Object {
		static readonly Dictionary<string, string> types = new Dictionary<string, string> (StringComparer.OrdinalIgnoreCase) {
			["pdf"] = "application/pdf", ["jpg"] = "image/jpeg", ["jpeg"] = "image/jpeg", ["png"] = "image/png",
			["gif"] = "image/gif", ["webp"] = "image/webp", ["mp4"] = "video/mp4", ["mov"] = "video/quicktime",
			["mp3"] = "audio/mpeg", ["m4a"] = "audio/mp4", ["txt"] = "text/plain", ["csv"] = "text/csv",
			["html"] = "text/html", ["zip"] = "application/zip", ["doc"] = "application/msword",
			["docx"] = "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
			["xls"] = "application/vnd.ms-excel", ["xlsx"] = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
			["ppt"] = "application/vnd.ms-powerpoint", ["pptx"] = "application/vnd.openxmlformats-officedocument.presentationml.presentation",
		};

		public static MimeTypeMap Singleton { get; } = new MimeTypeMap ();

		public static string GetFileExtensionFromUrl (string url)
		{
			var path = url?.Split ('#', '?') [0] ?? string.Empty;
			return Path.GetExtension (path).TrimStart ('.');
		}

		public string GetMimeTypeFromExtension (string extension) => extension != null && types.TryGetValue (extension, out var type) ? type : null;

		public string GetExtensionFromMimeType (string mimeType)
		{
			foreach (var type in types)
				if (string.Equals (type.Value, mimeType, StringComparison.OrdinalIgnoreCase))
					return type.Key;
			return null;
		}
	}
}

namespace Android.Webkit {
	public static class URLUtil {
		// The file name that a download gets: the content disposition's filename, else the URL's
		// last path segment, else "downloadfile"; a name without an extension gets the MIME type's.
		public static string GuessFileName (string url, string contentDisposition, string mimeType)
		{
			string name = null;
			var match = System.Text.RegularExpressions.Regex.Match (contentDisposition ?? "", "filename\\s*=\\s*\"?([^\";]+)\"?", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			if (match.Success)
				name = match.Groups [1].Value.Trim ();
			else if (System.Uri.TryCreate (url, System.UriKind.Absolute, out var uri))
				name = System.Uri.UnescapeDataString (System.IO.Path.GetFileName (uri.AbsolutePath));
			if (string.IsNullOrEmpty (name))
				name = "downloadfile";
			if (!name.Contains ('.')) {
				var extension = MimeTypeMap.Singleton.GetExtensionFromMimeType (mimeType);
				name += "." + (extension ?? "bin");
			}
			return name;
		}
	}
}
