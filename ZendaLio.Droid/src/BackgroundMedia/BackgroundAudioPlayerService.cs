/*
 * Plays one track in the background with ExoPlayer, inside an Android service that runs in the
 * foreground while its notification is showing. Callers first store the track in the static
 * CurrentTrack through SetTrack and then start the service. OnCreate reads that track, builds and
 * starts the player, and wires it to a PlayerNotificationManager and a media session. The helper
 * classes read CurrentTrack for notification and session details, and pass notification and player
 * events back to the service. When the notification is posted the service calls StartForeground,
 * and when it is cancelled the service stops itself. The static OnCreated event and PlayerInstance
 * let views attach to the player once it exists.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Media;
using Android.Support.V4.Media.Session;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Ext.Mediasession;
using Com.Google.Android.Exoplayer2.Extractor;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.UI;
using Com.Google.Android.Exoplayer2.Upstream;
using Java.Lang;
using ZendaLio.Portable;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Services;
using Xamarin.Forms.Platform.Android;
using Exception = System.Exception;
using Object = Java.Lang.Object;

namespace ZendaLio.Droid.BackgroundMedia
{
    [Service]
    public class BackgroundAudioPlayerService : Service
    {
        /// <summary>
        /// Custom metadata key under which SetTrack stores the media URI; OnCreate reads the URI
        /// back from it.
        /// </summary>
        public static string SourceKey = "__SOURCE__";
        private static string NotificationChannelId = "BackgroundAudioPlayerServiceNotificationChannelId";
        /// <summary>
        /// The notification manager is created with this id and passes it back to
        /// OnNotificationStarted, which uses it for StartForeground.
        /// </summary>
        private static int NotificationId = 512;
        /// <summary>
        /// Static so that renderers can reach it through PlayerInstance; OnCreate sets it and
        /// OnDestroy sets it back to null, so a null value means no service currently holds a
        /// player.
        /// </summary>
        private static SimpleExoPlayer player;
        private PlayerNotificationManager playerNotificationManager;
        private MediaSessionCompat mediaSession;
        private MediaSessionConnector mediaSessionConnector;
        private MyPlayerEventListener playerEventListener;
        /// <summary>
        /// Raised at the end of OnCreate with a null sender and null args; subscribers read
        /// PlayerInstance to get the new player.
        /// </summary>
        public static event EventHandler OnCreated;
        /// <summary>
        /// Written by SetTrack and read by OnCreate, the description adapter and the queue
        /// navigator, so it must be set before the service is started.
        /// </summary>
        public static MediaMetadataCompat CurrentTrack;
        public static SimpleExoPlayer PlayerInstance => player;

        public override IBinder OnBind(Intent intent)
        {
            // Returning null means no client can bind; the service is used only as a started
            // service.
            return null;
        }


        public override void OnCreate()
        {
            base.OnCreate();

            var context = this;
            var trackSelector = new DefaultTrackSelector(new AdaptiveTrackSelection.Factory(new DefaultBandwidthMeter()));
            player = ExoPlayerFactory.NewSimpleInstance(this, trackSelector);
            // The HTTP factory is wrapped in DefaultDataSourceFactory, which serves local and
            // asset URIs itself and passes network URIs to the HTTP factory.
            var dataSourceFactory = new DefaultHttpDataSourceFactory("useragent");
            var httpDataSource = new DefaultDataSourceFactory(Android.App.Application.Context, null, dataSourceFactory);

            // Requires SetTrack to have been called before the service was created, because the
            // URI comes only from CurrentTrack.
            var mediaUri = UriUtility.FromString(CurrentTrack.GetString(SourceKey));

            var mediaSource = new ExtractorMediaSource(mediaUri, httpDataSource, new DefaultExtractorsFactory(), null, null);
            player.Prepare(mediaSource);
            // Playback starts as soon as enough of the prepared source is buffered.
            player.PlayWhenReady = true;


            // The adapter supplies the notification's title, text, large icon and tap intent from
            // CurrentTrack.
            playerNotificationManager = PlayerNotificationManager.CreateWithNotificationChannel(this, NotificationChannelId, Resource.String.exo_progress_description, NotificationId, new MyMediaDescriptionAdapter(this));
            playerNotificationManager.SetColor((int)Xamarin.Forms.Color.FromHex(Portable.Settings.NotificationColor).ToAndroid());
            playerNotificationManager.SetSmallIcon(Resource.Drawable.exo_notification_small_icon);
            // Previous and next buttons are hidden because the player only ever holds the one
            // track.
            playerNotificationManager.SetUseNavigationActions(false);
            // The listener turns the posted notification into StartForeground and its cancellation
            // into StopSelf.
            playerNotificationManager.SetNotificationListener(new MyNotificationListener(this));
            playerNotificationManager.SetPlayer(player);

            // Integrate Exoplayer with Media Session Compat
            mediaSession = new MediaSessionCompat(context, "MediaSessionTag");
            mediaSession.Active = true;
            // Giving the session token to the notification manager links the notification's media
            // controls to this session.
            playerNotificationManager.SetMediaSessionToken(mediaSession.SessionToken);
            mediaSessionConnector = new MediaSessionConnector(mediaSession);
            // The navigator gives the session a description of the single queue item, built from
            // CurrentTrack.
            mediaSessionConnector.SetQueueNavigator(new MyQueueNavigator(mediaSession));
            // The connector mirrors player state into the session and routes session transport
            // commands to the player.
            mediaSessionConnector.SetPlayer(player, null);

            playerEventListener = new MyPlayerEventListener(this);
            player.AddListener(playerEventListener);
            // Raised last so that subscribers see a player that is already prepared and has its
            // listeners attached.
            OnCreated?.Invoke(null, null);
        }

        /// <summary>
        /// Builds the metadata that the service and its helpers read. The title is used as both the
        /// media id and the title, the icon URL fills all three art keys, and the track is marked
        /// as number 1 of 1. A null iconUrl stays null and is stored that way.
        /// </summary>
        public static void SetTrack(string sourceUri, string title, string subtitle, string iconUrl)
        {
            if (iconUrl != null)
            {
                // Rewrites a non-null icon URL through ImageUrl with ImageSize.Super before
                // storing it.
                iconUrl = new ImageUrl(iconUrl).WithSize(Portable.Models.ImageSize.Super).ToString();
            }

            CurrentTrack = new MediaMetadataCompat.Builder()
                                                  .PutString(MediaMetadataCompat.MetadataKeyMediaId, title)
                                                  .PutString(SourceKey, sourceUri)
                                                  .PutString(MediaMetadataCompat.MetadataKeyAlbumArtUri, iconUrl)
                                                  .PutString(MediaMetadataCompat.MetadataKeyArtUri, iconUrl)
                                                  .PutString(MediaMetadataCompat.MetadataKeyDisplayIconUri, iconUrl)
                                                  .PutString(MediaMetadataCompat.MetadataKeyTitle, title)
                                                  .PutString(MediaMetadataCompat.MetadataKeyDisplayTitle, title)
                                                  .PutString(MediaMetadataCompat.MetadataKeyDisplaySubtitle, subtitle)
                                                  .PutLong(MediaMetadataCompat.MetadataKeyTrackNumber, 1L)
                                                  .PutLong(MediaMetadataCompat.MetadataKeyNumTracks, 1L)
                                                  .Build();
        }

        internal void OnNotificationCancelled()
        {
            // Stopping the service here leads to OnDestroy, which releases the player.
            StopSelf();
        }

        internal void OnNotificationStarted(int notificationId, Notification notification)
        {
            // Moves the service into the foreground with the posted notification, which keeps the
            // service alive during background playback.
            StartForeground(notificationId, notification);
        }

        /// <summary>
        /// The listener is removed first so that no player callback reaches the service while it is
        /// being torn down. The connector and the notification manager are detached before the
        /// player is released, and the player field is cleared so PlayerInstance reports that no
        /// player exists.
        /// </summary>
        public override void OnDestroy()
        {
            player.RemoveListener(playerEventListener);
            playerEventListener = null;
            mediaSession.Release();
            mediaSessionConnector.SetPlayer(null, null);
            playerNotificationManager.SetPlayer(null);
            player.Release();
            player = null;
            base.OnDestroy();
        }


        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // Not sticky: the system does not recreate the service after it is killed, because
            // OnCreate needs the CurrentTrack held in memory.
            return StartCommandResult.NotSticky;
        }

        /// <summary>
        /// Checks the player's current state rather than the argument. When playback has ended or
        /// is idle, it detaches the player from the notification manager, which removes the media
        /// notification.
        /// </summary>
        internal void OnPlayerStateChanged(bool playWhenReady, int playbackState)
        {
            if (player.PlaybackState == Player.StateEnded || player.PlaybackState == Player.StateIdle)
            {
                playerNotificationManager.SetPlayer(null);
            }
        }
    }

    /// <summary>
    /// Forwards the notification manager's callbacks to the service; the id is ignored when the
    /// notification is cancelled.
    /// </summary>
    public class MyNotificationListener : Object, PlayerNotificationManager.INotificationListener
    {
        BackgroundAudioPlayerService _audioPlayerService;

        public MyNotificationListener(BackgroundAudioPlayerService service)
        {
            _audioPlayerService = service;
        }

        public void OnNotificationCancelled(int notificationId)
        {
            _audioPlayerService.OnNotificationCancelled();
        }

        public void OnNotificationStarted(int notificationId, Notification notification)
        {
            _audioPlayerService.OnNotificationStarted(notificationId, notification);
        }
    }

    /// <summary>
    /// Only state changes are forwarded to the service; every other player callback is left empty.
    /// </summary>
    public class MyPlayerEventListener : Object, IPlayerEventListener
    {
        BackgroundAudioPlayerService _audioPlayerService;

        public MyPlayerEventListener(BackgroundAudioPlayerService audioPlayerService)
        {
            _audioPlayerService = audioPlayerService;
        }

        public void OnLoadingChanged(bool p0)
        {

        }

        public void OnPlaybackParametersChanged(PlaybackParameters p0)
        {

        }

        public void OnPlayerError(ExoPlaybackException p0)
        {

        }

        public void OnPlayerStateChanged(bool playWhenReady, int playbackState)
        {
            _audioPlayerService.OnPlayerStateChanged(playWhenReady, playbackState);
        }

        public void OnPositionDiscontinuity(int p0)
        {

        }

        public void OnRepeatModeChanged(int p0)
        {

        }

        public void OnSeekProcessed()
        {

        }

        public void OnShuffleModeEnabledChanged(bool shuffleModeEnabled)
        {

        }

        public void OnTimelineChanged(Timeline p0, Object p1, int p2)
        {

        }

        public void OnTracksChanged(TrackGroupArray p0, TrackSelectionArray p1)
        {

        }
    }

    /// <summary>
    /// Builds the notification's content from the static CurrentTrack rather than from the player
    /// passed in.
    /// </summary>
    public class MyMediaDescriptionAdapter : Object, PlayerNotificationManager.IMediaDescriptionAdapter
    {
        private readonly BackgroundAudioPlayerService _audioPlayerService;

        public MyMediaDescriptionAdapter(BackgroundAudioPlayerService audioPlayerService)
        {
            _audioPlayerService = audioPlayerService;
        }

        public PendingIntent CreateCurrentContentIntent(IPlayer player)
        {
            var intent = new Intent(_audioPlayerService, typeof(MainActivity));
            intent.SetFlags(ActivityFlags.SingleTop);
            // Tapping the notification opens MainActivity. SingleTop reuses an instance already on
            // top, and the fixed request code with UpdateCurrent makes repeated calls update one
            // PendingIntent instead of creating new ones.
            return PendingIntent.GetActivity(_audioPlayerService, 99, intent, PendingIntentFlags.UpdateCurrent);
        }

        public string GetCurrentContentText(IPlayer player)
        {
            return BackgroundAudioPlayerService.CurrentTrack.GetString(MediaMetadataCompat.MetadataKeyDisplaySubtitle);
        }

        public string GetCurrentContentTitle(IPlayer player)
        {
            return BackgroundAudioPlayerService.CurrentTrack.GetString(MediaMetadataCompat.MetadataKeyDisplayTitle);
        }

        /// <summary>
        /// Static, so decoded icons are shared by every adapter instance and keyed by URL.
        /// </summary>
        static Dictionary<string, Bitmap> _iconCache = new Dictionary<string, Bitmap>();

        /// <summary>
        /// A cached bitmap is returned straight away. Otherwise null is returned and a background
        /// load is started that later hands the bitmap to the callback. For example, the first call
        /// for URL X returns null and starts the download; once the download is done the callback
        /// updates the notification, and later calls for X return the cached bitmap.
        /// </summary>
        public Bitmap GetCurrentLargeIcon(IPlayer player, PlayerNotificationManager.BitmapCallback callback)
        {
            var bitmapUrl = BackgroundAudioPlayerService.CurrentTrack.Description?.IconUri?.ToString();

            if (bitmapUrl != null)
            {
                if (_iconCache.ContainsKey(bitmapUrl))
                {
                    return _iconCache[bitmapUrl];
                }

                TaskUtilities.FireAndForgetSafeAsync(LoadIconIntoNotificationAsync(bitmapUrl, callback));
            }

            return null;
        }

        private async Task LoadIconIntoNotificationAsync(string bitmapUrl, PlayerNotificationManager.BitmapCallback callback)
        {
            var api = ServiceLocator.Get<ITabApiService>();
            var imageBytes = await api.GetImage(bitmapUrl);
            // Rgb565 uses 2 bytes per pixel, half the memory of the default 32-bit format, and has
            // no alpha channel.
            var bitmap = await BitmapFactory.DecodeByteArrayAsync(imageBytes, 0, imageBytes.Length, new BitmapFactory.Options { InPreferredConfig = Bitmap.Config.Rgb565 });
            // TryAdd does not throw if an overlapping load for the same URL has already cached a
            // bitmap.
            _iconCache.TryAdd(bitmapUrl, bitmap);
            callback.OnBitmap(bitmap);
        }
    }

    /// <summary>
    /// Describes the session's queue item; every window index gets the same description, built from
    /// CurrentTrack.
    /// </summary>
    public class MyQueueNavigator : TimelineQueueNavigator
    {
        public MyQueueNavigator(MediaSessionCompat mediaSession) : base(mediaSession)
        {
        }

        public override MediaDescriptionCompat GetMediaDescription(IPlayer player, int windowIndex)
        {
            var track = BackgroundAudioPlayerService.CurrentTrack;

            var iconUri = track.GetString(MediaMetadataCompat.MetadataKeyDisplayIconUri);

            var b = new MediaDescriptionCompat.Builder()
                                              .SetMediaId(track.GetString(MediaMetadataCompat.MetadataKeyMediaId))
                                              .SetTitle(track.GetString(MediaMetadataCompat.MetadataKeyDisplayTitle))
                                              .SetSubtitle(track.GetString(MediaMetadataCompat.MetadataKeyDisplaySubtitle))
                                              .SetDescription(track.GetString(MediaMetadataCompat.MetadataKeyDisplayDescription));

            // The icon URI is set only when one was stored; SetTrack leaves it null when no icon
            // URL was given.
            if (iconUri != null)
            {
                b.SetIconUri(UriUtility.FromString(iconUri));
            }

            return b.Build();
        }
    }
}
