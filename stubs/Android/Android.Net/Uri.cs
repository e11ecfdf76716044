// Stands in for Mono.Android (Android.Net.Uri): a URI kept as its text; there is no JVM here.
namespace Android.Net {
	public class Uri : Java.Lang.Object {
		readonly string uriString;

		Uri (string uriString)
		{
			this.uriString = uriString;
		}

		public static Uri Parse (string uriString) => new Uri (uriString);

		public override string ToString () => uriString;
	}
}
