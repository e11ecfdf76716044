// Stands in for Mono.Android (Android.Text, Android.Text.Format, Android.Text.Method): what the
// app sets on text views, and the clock format of the machine's culture.
using System.Globalization;
using Android.Content;

namespace Android.Text {
	public static class TextUtils {
		public sealed class TruncateAt : Java.Lang.Object {
			TruncateAt () {}

			public static TruncateAt End { get; } = new TruncateAt ();
		}
	}
}

namespace Android.Text.Format {
	public static class DateFormat {
		// The user's setting on a phone; here the culture's short time pattern says it.
		public static bool Is24HourFormat (Context context) => CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.Contains ("H");
	}
}

namespace Android.Text.Method {
	public interface ITransformationMethod : Android.Runtime.IJavaObject {
	}

	// Shows each character of a password as a dot.
	public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod {
		public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod ();
	}
}
