// Stands in for Mono.Android (Android.Net.Uri): a URI kept as its text; there is no JVM here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Net {
	public class Uri : Java.Lang.Object {
		readonly string uriString;

		Uri (string uriString)
		{
			this.uriString = uriString;
		}

		public static Uri Parse (string uriString) => new Uri (uriString);

		public string Scheme {
			get {
				var colon = uriString.IndexOf (':');
				return colon > 0 ? uriString.Substring (0, colon) : null;
			}
		}

		// The path's segments, decoded.
		public IList<string> PathSegments {
			get {
				if (!System.Uri.TryCreate (uriString, UriKind.Absolute, out var uri))
					return new List<string> ();
				return uri.AbsolutePath.Split ('/', StringSplitOptions.RemoveEmptyEntries).Select (System.Uri.UnescapeDataString).ToList ();
			}
		}

		public override string ToString () => uriString;
	}
}
