/*
 * Forwards the player notification manager's events to the background audio player service. A
 * posted notification goes to OnNotificationStarted with its id and notification, and a
 * cancellation goes to OnNotificationCancelled. The boolean flags from the manager are dropped.
 */
namespace Platform.Library.Droid.BackgroundMedia
{
    using Android.App;
    using Com.Google.Android.Exoplayer2.UI;
    using Platform.Library.Droid.Services;

    /// <inheritdoc />
    public sealed class MyNotificationListener : Java.Lang.Object, PlayerNotificationManager.INotificationListener
    {
        private BackgroundAudioPlayerService _audioPlayerService;

        public MyNotificationListener(BackgroundAudioPlayerService service)
        {
            _audioPlayerService = service;
        }

        /// <inheritdoc />
        public void OnNotificationCancelled(int notificationId, bool p0)
        {
            _audioPlayerService.OnNotificationCancelled();
        }

        /// <inheritdoc />
        public void OnNotificationPosted(int notificationId, Notification notification, bool p0)
        {
            _audioPlayerService.OnNotificationStarted(notificationId, notification);
        }
    }
}
