// Stands in for Xamarin.Forms.Platform.Android (ContextExtensions): the activity behind a
// renderer's context, and device-independent units in the screen's pixels.
using Android.App;
using Android.Content;

namespace Xamarin.Forms.Platform.Android {
	public static class ContextExtensions {
		// The activity that the context is, or null for another context (such as the application's).
		public static Activity GetActivity (this Context self) => self as Activity;

		public static float ToPixels (this Context self, double dp) => (float) System.Math.Round (dp * self.Resources.DisplayMetrics.Density);
	}
}
