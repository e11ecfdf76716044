/*
 * Plays one audio track in a started Android service using ExoPlayer, with a media notification
 * and a media session. Callers first call SetTrack, which stores the track's metadata statically.
 * OnCreate then reads the stream URI from CurrentTrack, prepares and starts the player, and
 * connects the notification manager, media session and session connector to it.
 * OnNotificationStarted puts the service in the foreground and OnNotificationCancelled stops it.
 * OnDestroy detaches and releases everything.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Media;
using Android.Support.V4.Media.Session;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Ext.Mediasession;
using Com.Google.Android.Exoplayer2.Extractor;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Upstream;
using Com.Google.Android.Exoplayer2.UI;
using ZendaLio.Portable;
using Plugin.CurrentActivity;
using Xamarin.Forms.Platform.Android;

namespace Platform.Library.Droid.BackgroundMedia
{
	[Service]
	public class BackgroundAudioPlayerService : Service
	{
		/// <summary>
		/// Custom metadata key under which SetTrack stores the stream URI; SourceUri starts out
		/// holding this key string until SetTrack or OnCreate replaces it.
		/// </summary>
		public static string SourceKey = "__SOURCE__";
		public static string SourceUri = SourceKey;

		static string NotificationChannelId = "BackgroundAudioPlayerServiceNotificationChannelId";
		static int NotificationId = 512;

		public static event EventHandler OnCreated;

		/// <summary>
		/// Static so other code can reach the player through PlayerInstance without binding; it is
		/// null before the first OnCreate and again after OnDestroy.
		/// </summary>
		static SimpleExoPlayer player;
		public static SimpleExoPlayer PlayerInstance => player;

		PlayerNotificationManager playerNotificationManager;
		MediaSessionCompat mediaSession;
		MediaSessionConnector mediaSessionConnector;
		MyPlayerEventListener playerEventListener;

		/// <summary>
		/// SetTrack must set this before the service is created, because OnCreate reads it without
		/// a null check.
		/// </summary>
		public static MediaMetadataCompat CurrentTrack;

		public override IBinder OnBind(Intent intent)
		{
			// A null binder means the service cannot be bound and is only ever started.
			return null;
		}

		public override void OnCreate()
		{
			base.OnCreate();

			var context = this;

			// Adaptive selection picks stream quality from the bandwidth that the meter measures.
			var trackSelectionFactory = new AdaptiveTrackSelection.Factory(new DefaultBandwidthMeter());
			var trackSelector = new DefaultTrackSelector(trackSelectionFactory);
			player = ExoPlayerFactory.NewSimpleInstance(this, trackSelector);

			var defaultHttpDataSourceFactory = new DefaultHttpDataSourceFactory("useragent");
			// The default factory reads local and content URIs itself and hands http(s) URIs to
			// the HTTP factory.
			var dataSourceFactory = new DefaultDataSourceFactory(Android.App.Application.Context, null, defaultHttpDataSourceFactory);

			var source = CurrentTrack.GetString(SourceKey);
			var mediaSource = new ExtractorMediaSource(UriUtility.FromString(source), dataSourceFactory, new DefaultExtractorsFactory(), null, null);

			player.Prepare(mediaSource);

			var mainActivityTypeAccessor = ServiceLocator.Get<IMainActivityTypeAccessor>();

			// Playback begins as soon as enough data is buffered, with no separate play call.
			player.PlayWhenReady = true;
			playerNotificationManager = PlayerNotificationManager.CreateWithNotificationChannel(context, BackgroundAudioPlayerService.NotificationChannelId, Resource.String.ApplicationName, BackgroundAudioPlayerService.NotificationId, new MyMediaDescriptionAdapter(this, mainActivityTypeAccessor));
			playerNotificationManager.SetColor(Xamarin.Forms.Color.FromHex(Settings.NotificationColor).ToAndroid());

			var iconResourceId = this.GetResourceIdFromDrawableFileName("notificationicon");
			// A resource id of 0 means no drawable of that name was found, so the notification
			// keeps its default icon.
			if (iconResourceId != 0)
				playerNotificationManager.SetSmallIcon(iconResourceId);

			// Previous and next buttons are hidden; SetTrack always describes a single track.
			playerNotificationManager.SetUseNavigationActions(false);
			playerNotificationManager.SetNotificationListener(new MyNotificationListener(this));

			playerNotificationManager.SetPlayer(player);

			mediaSession = new MediaSessionCompat(context, "MediaSessionTag");
			mediaSession.Active = true;
			// Linking the session token lets the system media controls act on the same player as
			// the notification.
			playerNotificationManager.SetMediaSessionToken(mediaSession.SessionToken);

			mediaSessionConnector = new MediaSessionConnector(mediaSession);
			mediaSessionConnector.SetQueueNavigator(new MyQueueNavigator(mediaSession));
			mediaSessionConnector.SetPlayer(player, null);

			playerEventListener = new MyPlayerEventListener(this);
			player.AddListener(playerEventListener);

			// Raised with null sender and arguments after the player is prepared, so handlers can
			// already use PlayerInstance.
			OnCreated?.Invoke(null, null);

			SourceUri = source;
		}

		/// <summary>
		/// Only builds metadata and does not change a running player. The title doubles as the
		/// media id, and a non-null icon URL is rewritten to its large size.
		/// </summary>
		public static void SetTrack(string sourceUri, string title, string subtitle, string iconUrl)
		{
			if (iconUrl != null)
				iconUrl = new ImageUrl(iconUrl).WithSize(ZendaLio.Portable.Models.ImageSize.Large).ToString();

			CurrentTrack = new MediaMetadataCompat.Builder()
				.PutString(MediaMetadataCompat.MetadataKeyMediaId, title)
				.PutString(SourceKey, sourceUri)
				.PutString(MediaMetadataCompat.MetadataKeyAlbumArtUri, iconUrl)
				.PutString(MediaMetadataCompat.MetadataKeyArtUri, iconUrl)
				.PutString(MediaMetadataCompat.MetadataKeyDisplayIconUri, iconUrl)
				.PutString(MediaMetadataCompat.MetadataKeyTitle, title)
				.PutString(MediaMetadataCompat.MetadataKeyDisplayTitle, title)
				.PutString(MediaMetadataCompat.MetadataKeyDisplaySubtitle, subtitle)
				.PutLong(MediaMetadataCompat.MetadataKeyTrackNumber, 1)
				.PutLong(MediaMetadataCompat.MetadataKeyNumTracks, 1)
				.Build();

			SourceUri = sourceUri;
		}

		internal void OnNotificationCancelled()
		{
			StopSelf();
		}

		/// <summary>
		/// Promotes the service to the foreground with the player notification, which keeps
		/// playback alive when lorbedor is in the background.
		/// </summary>
		internal void OnNotificationStarted(int notificationId, Notification notification)
		{
			StartForeground(notificationId, notification);
		}

		public override void OnDestroy()
		{
			// The listener is removed first so no state callbacks arrive while the session,
			// connector, notification and player are torn down.
			player.RemoveListener(playerEventListener);
			playerEventListener = null;

			mediaSession.Release();

			mediaSessionConnector.SetPlayer(null, null);
			playerNotificationManager.SetPlayer(null);
			player.Release();
			player = null;

			base.OnDestroy();
		}

		[return: GeneratedEnum]
		public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
		{
			// Not sticky, so the system does not recreate the service after it is killed; the
			// static CurrentTrack that OnCreate reads does not survive a new process.
			return StartCommandResult.NotSticky;
		}

		internal void OnPlayerStateChanged(bool playWhenReady, int playbackState)
		{
			// Checks the player's current state rather than the parameters. When the player is
			// idle or ended, detaching the notification manager removes the notification.
			if (player.PlaybackState == IPlayer.StateIdle || player.PlaybackState == IPlayer.StateEnded)
			{
				playerNotificationManager.SetPlayer(null);
			}
		}
	}
}
