/*
 * Reports whether the device supports notification channels, which is true on Android 8.0 (API 26)
 * or later.
 */
using Android.OS;
using ZendaLio.Portable;

namespace Platform.Library.Droid
{
	public interface IFeatureSupport
	{
		bool SupportsNotificationChannels();
	}

	public class FeatureSupport : IFeatureSupport
	{
		public bool SupportsNotificationChannels()
		{
			return Build.VERSION.SdkInt >= BuildVersionCodes.O;
		}
	}
}
