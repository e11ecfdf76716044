namespace Platform.Library.Droid.Services
{
    /// <summary>
    ///     Defines a service that checks an Android device for various features.
    /// </summary>
    public interface IFeatureSupport
    {
        /// <summary>
        ///     Checks if the device supports NotificationChannels.
        /// </summary>
        /// <returns>Returns true if device supports; otherwise false.</returns>
        bool SupportsNotificationChannels();
    }
}
