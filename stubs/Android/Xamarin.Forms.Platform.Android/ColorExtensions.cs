// Stands in for Xamarin.Forms.Platform.Android (ColorExtensions): a Forms colour as Android's.
namespace Xamarin.Forms.Platform.Android {
	public static class ColorExtensions {
		public static global::Android.Graphics.Color ToAndroid (this Color self)
			=> new global::Android.Graphics.Color ((int) (255 * self.R), (int) (255 * self.G), (int) (255 * self.B), (int) (255 * self.A));
	}
}
