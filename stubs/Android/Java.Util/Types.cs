// Stands in for Mono.Android (Java.Util, Java.Util.Concurrent, Java.Math, Java.Net): the types
// that the bindings name; there is no JVM here.
using System;
using System.Globalization;
using Android.Runtime;

namespace Java.Util {
	public class Date : Java.Lang.Object {
		public Date (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	// A locale over .NET's cultures: the default is the machine's current culture (a phone always
	// has a language: en-US where the machine names none).
	public class Locale : Java.Lang.Object {
		readonly CultureInfo culture;

		Locale (CultureInfo culture)
		{
			this.culture = culture;
		}

		public static Locale Default => new Locale (CultureInfo.CurrentCulture.Name.Length > 0 ? CultureInfo.CurrentCulture : CultureInfo.GetCultureInfo ("en-US"));

		public static Locale ForLanguageTag (string languageTag)
		{
			try {
				return new Locale (CultureInfo.GetCultureInfo (languageTag));
			} catch (CultureNotFoundException) {
				return new Locale (CultureInfo.InvariantCulture);
			}
		}

		public string DisplayName => culture.DisplayName;

		// Java's form: language_COUNTRY.
		public override string ToString () => culture.Name.Replace ('-', '_');
	}

	public interface IComparator : IJavaObject {
		int Compare (Java.Lang.Object o1, Java.Lang.Object o2);
	}
}

namespace Java.Util.Concurrent {
	public interface IExecutor : IJavaObject {
	}

	public interface IFuture : IJavaObject {
	}

	public sealed class TimeUnit : Java.Lang.Object {
		TimeUnit (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}

namespace Java.Math {
	public class BigDecimal : Java.Lang.Object {
		public BigDecimal (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}

namespace Java.Net {
	public static class URLEncoder {
		// application/x-www-form-urlencoded, as Java encodes it (a space is '+').
		public static string Encode (string s, string enc) => System.Net.WebUtility.UrlEncode (s);
	}
}
