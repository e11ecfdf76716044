using Android.OS;

namespace Platform.Library.Droid.Services
{
    public class FeatureSupport : IFeatureSupport
    {
        /// <summary>
        /// Compared as ints so the check also holds on SDK values newer than the enum.
        /// </summary>
        public bool SupportsNotificationChannels()
        {
            // notification channels have been available since API 26 (Android 8.0 Oreo)
            return (int) Build.VERSION.SdkInt >= (int) BuildVersionCodes.O;
        }
    }
}
