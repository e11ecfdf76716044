/*
 * An Android bound service that plays a single audio track with ExoPlayer, shows a playback
 * notification and publishes a media session. Callers first call the static SetTrack to store
 * CurrentTrack, then start or bind the service. OnCreate reads the source URI from CurrentTrack,
 * builds and starts the player, and connects the notification manager and media session connector
 * to it. The player, current track and source URI are static, so BackgroundAudioService reaches
 * the player through PlayerInstance. OnDestroy releases everything and clears these statics, and
 * playback-state callbacks detach the notification once playback ends or goes idle.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Media;
using Android.Support.V4.Media.Session;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Drm;
using Com.Google.Android.Exoplayer2.Extractor;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Upstream;
using Com.Google.Android.Exoplayer2.UI;
using Platform.Library.Droid.BackgroundMedia;
using ZendaLio.Portable;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using Xamarin.Forms.Platform.Android;
using Com.Google.Android.Exoplayer2.Ext.Mediasession;
using Com.Google.Android.Exoplayer2.Trackselection;

namespace Platform.Library.Droid.Services
{
    [Service]
    public class BackgroundAudioPlayerService : Service
    {
        /// <summary>
        /// Resolved from the container when the service instance is constructed, not in OnCreate.
        /// </summary>
        private readonly IMainThreadService _mainThreadService = Container.Instance.Retrieve<IMainThreadService>();

        private BackgroundAudioPlayerServiceBinder _binder;
        /// <summary>
        /// Static so that PlayerInstance can reach it from outside. It is null before the first
        /// OnCreate and again after OnDestroy.
        /// </summary>
        private static SimpleExoPlayer player;
        private static ProgressiveMediaSource.Factory _progressiveMediaSourceFactory;

        /// <summary>
        /// Metadata key under which SetTrack stores the source URI; OnCreate reads it back from
        /// CurrentTrack.
        /// </summary>
        public static string SourceKey = "__SOURCE__";
        /// <summary>
        /// Set by both SetTrack and OnCreate, and cleared in OnDestroy.
        /// </summary>
        public static string SourceUri = null;

        private PlayerNotificationManager playerNotificationManager;

        private MediaSessionCompat mediaSession;
        private MediaSessionConnector mediaSessionConnector;

        public static string NotificationChannelId = "BackgroundAudioPlayerServiceNotificationChannelId";
        /// <summary>
        /// Notification id and channel id handed to PlayerNotificationManager.
        /// </summary>
        public static int NotificationId = 512;

        private MyPlayerEventListener playerEventListener;

        private static bool _fullscreen;
        public static MediaMetadataCompat CurrentTrack;

        public BackgroundAudioPlayerService()
        {
            _binder = new BackgroundAudioPlayerServiceBinder(this);
        }

        /// <summary>
        /// Raised with a null sender and null args near the end of OnCreate, after the player,
        /// notification and media session are wired up.
        /// </summary>
        public static event EventHandler OnCreated;
        public static IExoPlayer PlayerInstance => player;

        public static bool IsFullscreen
        {
            get => _fullscreen;
            set => _fullscreen = value;
        }

        /// <summary>
        /// Increases with each SetTrack call, starting at 1.
        /// </summary>
        private static int _nextTrackNumber = 1;

        public override IBinder OnBind(Intent intent)
        {
            return _binder;
        }

        /// <summary>
        /// Requires SetTrack to have run first, because it reads the source URI from the static
        /// CurrentTrack.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();

            var mainActivityTypeAccessor = Container.Instance.Retrieve<IMainActivityTypeAccessor>();
            var tabApiService = Container.Instance.Retrieve<ITabApiService>();

            AdaptiveTrackSelection.Factory tsFactory = new AdaptiveTrackSelection.Factory();
            DefaultTrackSelector defaultTrackselector = new DefaultTrackSelector(this, tsFactory);

            var renderersFactory = new DefaultRenderersFactory(this);
            // Decoder fallback lets the renderer try another decoder when the preferred one fails
            // to initialise.
            renderersFactory.SetEnableDecoderFallback(true);
            // The player is bound to the main looper, so all calls to it must run on the main
            // thread. This is why OnPlaybackStateChanged and BackgroundAudioService.Stop post
            // their work there.
            player = new SimpleExoPlayer.Builder(this, renderersFactory).SetLooper(MainLooper).SetTrackSelector(defaultTrackselector).Build();

            // Produces DataSource instances through which media data is loaded.
            var dataSourceFactory = new DefaultHttpDataSource.Factory().SetUserAgent("useragent");
            // Wrapping the HTTP factory lets local file and content URIs load as well as HTTP
            // ones; the null argument is the transfer listener.
            var defaultDataSourceFactory = new DefaultDataSourceFactory(Application.Context, null, dataSourceFactory);

            // This is the MediaSource representing the media to be played.
            var sourceUri = CurrentTrack.GetString(SourceKey);

            // A progressive source plays a single media file, with the extractor chosen by the
            // default extractors factory.
            _progressiveMediaSourceFactory = new ProgressiveMediaSource.Factory(defaultDataSourceFactory, new DefaultExtractorsFactory());
            var mediaSource = _progressiveMediaSourceFactory.CreateMediaSource(MediaItem.FromUri(UriUtility.FromString(sourceUri)));
            
            player.SetMediaSource(mediaSource);

            // Prepare the player.
            player.Prepare();

            // Playback starts by itself as soon as enough data is buffered.
            player.PlayWhenReady = true;

            // The description adapter supplies the notification's content, and the notification
            // listener is given this service.
            playerNotificationManager = new PlayerNotificationManager.Builder(this, NotificationId, NotificationChannelId, new MyMediaDescriptionAdapter(this, mainActivityTypeAccessor, tabApiService))
                .SetChannelNameResourceId(Resource.String.ApplicationName)
                .SetNotificationListener(new MyNotificationListener(this))
                .Build();
            playerNotificationManager.SetColor(Xamarin.Forms.Color.FromHex(Settings.NotificationColor).ToAndroid());

            // A resource id of 0 means no drawable was found, so the small icon is set only when
            // the lookup succeeds.
            var iconDrawableId = this.GetResourceIdFromDrawableFileName("notificationicon");
            if (iconDrawableId != 0) 
                playerNotificationManager.SetSmallIcon(iconDrawableId);

            // With only one track, the next and previous buttons are hidden from the notification.
            playerNotificationManager.SetUseNextAction(false);
            playerNotificationManager.SetUsePreviousAction(false);
            playerNotificationManager.SetPlayer(player);

            //Setting MediaSesion
            mediaSession = new MediaSessionCompat(this, "MediaSessionTag");
            mediaSession.Active = true;
            // The session token links the notification's media controls to this media session.
            playerNotificationManager.SetMediaSessionToken(mediaSession.SessionToken);
            //Setting MediaSessionConnector
            mediaSessionConnector = new MediaSessionConnector(mediaSession);
            // The connector relays media-session commands to the player; the queue navigator
            // handles queue-related actions.
            mediaSessionConnector.SetQueueNavigator(new MyQueueNavigator(mediaSession));
            mediaSessionConnector.SetPlayer(player);

            playerEventListener = new MyPlayerEventListener(this);
            player.AddListener(playerEventListener);

            OnCreated?.Invoke(null, null);

            SourceUri = sourceUri;
        }

        /// <summary>
        /// Stores the metadata that OnCreate will use; it does not change a player that is already
        /// running. A non-null iconUrl is rewritten to the XXL image size. The track number is read
        /// and then incremented, and it fills both the track number and the track count, so the
        /// third call sets both to 3.
        /// </summary>
        public static void SetTrack(string sourceUri, string title, string subtitle, string iconUrl)
        {
            if (iconUrl != null)
            {
                iconUrl = new ImageUrl(iconUrl).WithSize(ImageSize.XXL).ToString();
            }

            var trackNumber = _nextTrackNumber++;
            CurrentTrack = new MediaMetadataCompat.Builder()
                .PutString(MediaMetadataCompat.MetadataKeyMediaId, title)
                .PutString(SourceKey, sourceUri)
                .PutString(MediaMetadataCompat.MetadataKeyAlbumArtUri, iconUrl)
                .PutString(MediaMetadataCompat.MetadataKeyArtUri, iconUrl)
                .PutString(MediaMetadataCompat.MetadataKeyDisplayIconUri, iconUrl)
                .PutString(MediaMetadataCompat.MetadataKeyTitle, title)
                .PutString(MediaMetadataCompat.MetadataKeyDisplayTitle, title)
                .PutString(MediaMetadataCompat.MetadataKeyDisplaySubtitle, subtitle)
                .PutLong(MediaMetadataCompat.MetadataKeyTrackNumber, trackNumber)
                .PutLong(MediaMetadataCompat.MetadataKeyNumTracks, trackNumber)
                .Build();

            SourceUri = sourceUri;
        }

        /// <summary>
        /// Stopping the service leads the system to call OnDestroy, which releases the player.
        /// </summary>
        internal void OnNotificationCancelled()
        {
            StopSelf();
        }

        internal void OnNotificationStarted(int notificationId, Notification notification)
        {
        }

        /// <summary>
        /// The listener is removed first, so no state callbacks arrive during teardown. The
        /// connector and notification manager are detached before the player is released. Setting
        /// the static player to null makes PlayerInstance report that no player exists.
        /// </summary>
        public override void OnDestroy()
        {
            player.RemoveListener(playerEventListener);
            playerEventListener = null;

            mediaSession.Release();
            mediaSessionConnector.SetPlayer(null);
            playerNotificationManager.SetPlayer(null);
            player.Release();
            player = null;

            SourceUri = null;
            
            base.OnDestroy();
        }

        [return: GeneratedEnum]
        public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
        {
            // Not sticky: CurrentTrack is static and lost with the process, so the system must not
            // recreate the service after killing it.
            return StartCommandResult.NotSticky;
        }

        /// <summary>
        /// Checks the player's own PlaybackState on the main thread. Detaching the player from the
        /// notification manager once playback has ended or gone idle removes the playback
        /// notification.
        /// </summary>
        internal void OnPlaybackStateChanged(int state)
        {
            _mainThreadService.BeginInvokeOnMainThread(() =>
            {
                if (player.PlaybackState == Player.StateEnded || player.PlaybackState == Player.StateIdle)
                {
                    playerNotificationManager.SetPlayer(null);
                }
            });
        }

        /// <summary>
        /// Returned from OnBind so that bound clients can call GetService and reach this service
        /// instance directly.
        /// </summary>
        public class BackgroundAudioPlayerServiceBinder : Binder
        {
            private readonly BackgroundAudioPlayerService _service;

            public BackgroundAudioPlayerServiceBinder(BackgroundAudioPlayerService service)
            {
                _service = service;
            }

            public BackgroundAudioPlayerService GetService()
            {
                return _service;
            }
        }
    }
}
