namespace Platform.Library.Droid.Services
{
    using Android.App;
    using Android.Content;

    /// <summary>
    ///     Defines platform specific functionality.
    /// </summary>
    public interface IPlatformService
    {
        /// <summary>
        ///     Retrieves the current activity.
        /// </summary>
        /// <returns>The current activity.</returns>
        Activity GetCurrentActivity();

        /// <summary>
        ///     Gets the application context.
        /// </summary>
        /// <returns>Lorbedor context.</returns>
        Context GetApplicationContext();
    }
}
