/*
 * Promotes the bound background audio player service to a foreground service once the bind
 * completes. When the connection is made, it takes the player service from the binder and builds a
 * playback-channel notification with the stored title and subtitle. It then starts the service,
 * moves it to the foreground with that notification and unbinds, so each connection object serves
 * a single bind.
 */
namespace Platform.Library.Droid.BackgroundMedia
{
    using AndroidX.Core.App;
    using Android.Content;
    using Android.OS;
    using Com.Google.Android.Exoplayer2.Util;
    using Platform.Library.Droid.Notifications;
    using Platform.Library.Droid.Services;
    using Xamarin.Forms.Platform.Android;
    using ZendaLio.Portable;
    using Xamarin.Forms;
    using ZendaLio.Portable.Device.Droid;

    /// <inheritdoc  />
    public class BackgroundAudioServiceConnection : Java.Lang.Object, IServiceConnection
    {
        /// <summary>
        /// Used to look up the icon resource, to build the service intent and to unbind this
        /// connection.
        /// </summary>
        private readonly Context _context;

        private readonly string _title;
        private readonly string _subtitle;

        public BackgroundAudioServiceConnection(Context context, string title, string subtitle)
        {
            _context = context;
            _title = title;
            _subtitle = subtitle;
        }

        /// <inheritdoc />
        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            // The cast expects the binder that BackgroundAudioPlayerService hands out; any other
            // binder type makes this line throw InvalidCastException.
            var binder = (BackgroundAudioPlayerService.BackgroundAudioPlayerServiceBinder)service;
            var playerService = binder.GetService();

            var provider = Container.Instance.Retrieve<INotificationChannelFactory>();
            var notificationBuilder = provider.GetNotificationChannel(NotificationChannelType.Playback);
            notificationBuilder.Create();
            var builder = notificationBuilder.GetBuilder();
            int iconResourceId = _context.GetResourceIdFromDrawableFileName("notificationicon");
            // Zero is not a valid Android resource id, so the small icon is set only when the
            // drawable lookup found something.
            if (iconResourceId != 0)
            {
                builder.SetSmallIcon(iconResourceId);
            }

            string notificationColor = Settings.NotificationColor;
            // A colour is applied only when the setting differs from the default value, and the
            // hex string is converted to an Android colour.
            if (notificationColor != Settings.DefaultNotificationColor)
            {
                builder.SetColor(Color.FromHex(notificationColor).ToAndroid());
            }

            builder.SetContentTitle(_title).SetContentText(_subtitle);

            var notification = builder.Build();

            var intent = new Intent(_context, typeof(BackgroundAudioPlayerService));

            // The service is started as a started service before it is promoted to the foreground.
            // Android requires a service started this way to call StartForeground soon afterwards,
            // or lorbedor is stopped.
            Util.StartForegroundService(_context, intent);
            playerService.StartForeground(BackgroundAudioPlayerService.NotificationId, notification);

            // Unbinding right after the promotion unties the service's lifetime from this binding,
            // and it keeps running as a started foreground service.
            _context.UnbindService(this);
        }

        /// <inheritdoc />
        public void OnServiceDisconnected(ComponentName name)
        {
        }
    }
}
