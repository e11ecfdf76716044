// Stands in for the ExoPlayer binding (Com.Google.Android.Exoplayer2, 2.14): the player, its
// sources, listeners, player notification and media session connector. There is no audio or video
// output here: the player keeps its media and state (prepared, it is ready; stopped, it is idle;
// it never reaches the end by itself) and tells its listeners when the state changes.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Media;
using Android.Support.V4.Media.Session;
using Com.Google.Android.Exoplayer2.Audio;
using Com.Google.Android.Exoplayer2.Device;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Text;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Upstream;
using Com.Google.Android.Exoplayer2.Video;

namespace Com.Google.Android.Exoplayer2 {
	public static class Player {
		public const int StateIdle = 1;
		public const int StateBuffering = 2;
		public const int StateReady = 3;
		public const int StateEnded = 4;
	}

	public interface IPlayer : global::Android.Runtime.IJavaObject {
		int PlaybackState { get; }
		bool PlayWhenReady { get; set; }
		void AddListener (IListener listener);
		void RemoveListener (IListener listener);
		void Prepare ();
		void Stop ();
		void Release ();

		public interface IEventListener : global::Android.Runtime.IJavaObject {
			void OnAvailableCommandsChanged (Commands availableCommands) {}
			void OnEvents (IPlayer player, Events events) {}
			void OnIsLoadingChanged (bool isLoading) {}
			void OnIsPlayingChanged (bool isPlaying) {}
			void OnLoadingChanged (bool isLoading) {}
			void OnMediaItemTransition (MediaItem mediaItem, int reason) {}
			void OnMediaMetadataChanged (MediaMetadata mediaMetadata) {}
			void OnPlayWhenReadyChanged (bool playWhenReady, int reason) {}
			void OnPlaybackParametersChanged (PlaybackParameters playbackParameters) {}
			void OnPlaybackStateChanged (int state) {}
			void OnPlaybackSuppressionReasonChanged (int playbackSuppressionReason) {}
			void OnPlayerError (ExoPlaybackException error) {}
			void OnPlayerStateChanged (bool playWhenReady, int playbackState) {}
			void OnPositionDiscontinuity (int reason) {}
			void OnPositionDiscontinuity (PositionInfo oldPosition, PositionInfo newPosition, int reason) {}
			void OnRepeatModeChanged (int repeatMode) {}
			void OnSeekProcessed () {}
			void OnShuffleModeEnabledChanged (bool shuffleModeEnabled) {}
			void OnStaticMetadataChanged (IList<global::Com.Google.Android.Exoplayer2.Metadata.Metadata> metadataList) {}
			void OnTimelineChanged (Timeline timeline, int reason) {}
			void OnTracksChanged (TrackGroupArray trackGroups, TrackSelectionArray trackSelections) {}
		}

		public interface IListener : IEventListener, IAudioListener, IDeviceListener, global::Com.Google.Android.Exoplayer2.Metadata.IMetadataOutput, ITextOutput, IVideoListener {
		}

		public sealed class Commands : Java.Lang.Object {
		}

		public sealed class Events : Java.Lang.Object {
		}

		public sealed class PositionInfo : Java.Lang.Object {
		}
	}

	public interface IExoPlayer : IPlayer {
	}

	public class SimpleExoPlayer : Java.Lang.Object, IExoPlayer {
		readonly List<IPlayer.IListener> listeners = new List<IPlayer.IListener> ();
		int playbackState = Player.StateIdle;

		SimpleExoPlayer () {}

		public IMediaSource MediaSource { get; private set; }

		public int PlaybackState => playbackState;

		public bool PlayWhenReady { get; set; }

		public void AddListener (IPlayer.IListener listener) => listeners.Add (listener);

		public void RemoveListener (IPlayer.IListener listener) => listeners.Remove (listener);

		public void SetMediaSource (IMediaSource mediaSource)
		{
			MediaSource = mediaSource;
		}

		public void Prepare () => SetState (MediaSource != null ? Player.StateReady : Player.StateIdle);

		public void Stop () => SetState (Player.StateIdle);

		public void Release ()
		{
			listeners.Clear ();
			playbackState = Player.StateIdle;
		}

		void SetState (int state)
		{
			if (state == playbackState)
				return;
			playbackState = state;
			foreach (var listener in listeners.ToArray ())
				listener.OnPlaybackStateChanged (state);
		}

		public class Builder : Java.Lang.Object {
			public Builder (Context context, DefaultRenderersFactory renderersFactory) {}

			public Builder SetLooper (Looper looper) => this;

			public Builder SetTrackSelector (DefaultTrackSelector trackSelector) => this;

			public SimpleExoPlayer Build () => new SimpleExoPlayer ();
		}
	}

	public class DefaultRenderersFactory : Java.Lang.Object {
		public DefaultRenderersFactory (Context context) {}

		public DefaultRenderersFactory SetEnableDecoderFallback (bool enableDecoderFallback) => this;
	}

	public sealed class MediaItem : Java.Lang.Object {
		MediaItem (global::Android.Net.Uri uri)
		{
			Uri = uri;
		}

		public global::Android.Net.Uri Uri { get; }

		public static MediaItem FromUri (global::Android.Net.Uri uri) => new MediaItem (uri);
	}

	public sealed class MediaMetadata : Java.Lang.Object {
	}

	public sealed class PlaybackParameters : Java.Lang.Object {
	}

	public sealed class Timeline : Java.Lang.Object {
	}

	public sealed class ExoPlaybackException : Java.Lang.Exception {
	}
}

namespace Com.Google.Android.Exoplayer2.Audio {
	public interface IAudioListener : global::Android.Runtime.IJavaObject {
		void OnAudioAttributesChanged (AudioAttributes audioAttributes) {}
		void OnAudioSessionIdChanged (int audioSessionId) {}
		void OnSkipSilenceEnabledChanged (bool skipSilenceEnabled) {}
		void OnVolumeChanged (float volume) {}
	}

	public sealed class AudioAttributes : Java.Lang.Object {
	}
}

namespace Com.Google.Android.Exoplayer2.Device {
	public interface IDeviceListener : global::Android.Runtime.IJavaObject {
		void OnDeviceInfoChanged (DeviceInfo deviceInfo) {}
		void OnDeviceVolumeChanged (int volume, bool muted) {}
	}

	public sealed class DeviceInfo : Java.Lang.Object {
	}
}

namespace Com.Google.Android.Exoplayer2.Metadata {
	public interface IMetadataOutput : global::Android.Runtime.IJavaObject {
		void OnMetadata (Metadata metadata) {}
	}

	public sealed class Metadata : Java.Lang.Object {
	}
}

namespace Com.Google.Android.Exoplayer2.Text {
	public interface ITextOutput : global::Android.Runtime.IJavaObject {
		void OnCues (IList<Cue> cues) {}
	}

	public sealed class Cue : Java.Lang.Object {
	}
}

namespace Com.Google.Android.Exoplayer2.Video {
	public interface IVideoListener : global::Android.Runtime.IJavaObject {
		void OnRenderedFirstFrame () {}
		void OnSurfaceSizeChanged (int width, int height) {}
		void OnVideoSizeChanged (VideoSize videoSize) {}
	}

	public sealed class VideoSize : Java.Lang.Object {
		public int Width { get; set; }
		public int Height { get; set; }
	}
}

namespace Com.Google.Android.Exoplayer2.Source {
	public interface IMediaSource : global::Android.Runtime.IJavaObject {
		MediaItem MediaItem { get; }
	}

	public sealed class ProgressiveMediaSource : Java.Lang.Object, IMediaSource {
		ProgressiveMediaSource (MediaItem mediaItem)
		{
			MediaItem = mediaItem;
		}

		public MediaItem MediaItem { get; }

		public sealed class Factory : Java.Lang.Object {
			public Factory (DefaultDataSourceFactory dataSourceFactory, global::Com.Google.Android.Exoplayer2.Extractor.DefaultExtractorsFactory extractorsFactory) {}

			public ProgressiveMediaSource CreateMediaSource (MediaItem mediaItem) => new ProgressiveMediaSource (mediaItem);
		}
	}

	public sealed class TrackGroupArray : Java.Lang.Object {
	}
}

namespace Com.Google.Android.Exoplayer2.Trackselection {
	public class AdaptiveTrackSelection : Java.Lang.Object {
		public class Factory : Java.Lang.Object {
		}
	}

	public class DefaultTrackSelector : Java.Lang.Object {
		public DefaultTrackSelector (Context context, AdaptiveTrackSelection.Factory trackSelectionFactory) {}
	}

	public sealed class TrackSelectionArray : Java.Lang.Object {
	}
}

namespace Com.Google.Android.Exoplayer2.Upstream {
	public class DefaultHttpDataSource : Java.Lang.Object {
		public sealed class Factory : Java.Lang.Object {
			public string UserAgent { get; private set; }

			public Factory SetUserAgent (string userAgent)
			{
				UserAgent = userAgent;
				return this;
			}
		}
	}

	public interface ITransferListener : global::Android.Runtime.IJavaObject {
	}

	public class DefaultDataSourceFactory : Java.Lang.Object {
		public DefaultDataSourceFactory (Context context, ITransferListener listener, DefaultHttpDataSource.Factory baseDataSourceFactory) {}
	}
}

namespace Com.Google.Android.Exoplayer2.Extractor {
	public class DefaultExtractorsFactory : Java.Lang.Object {
	}
}

namespace Com.Google.Android.Exoplayer2.Drm {
	// The code imports this namespace and uses nothing from it.
	static class NamespaceMarker {
	}
}

namespace Com.Google.Android.Exoplayer2.UI {
	// The player's notification: it keeps its settings and player; no status bar shows it.
	public class PlayerNotificationManager : Java.Lang.Object {
		PlayerNotificationManager (IMediaDescriptionAdapter adapter, INotificationListener listener)
		{
			Adapter = adapter;
			Listener = listener;
		}

		public IMediaDescriptionAdapter Adapter { get; }

		public INotificationListener Listener { get; }

		public IPlayer Player { get; private set; }

		public void SetPlayer (IPlayer player)
		{
			Player = player;
		}

		public void SetColor (int color) {}

		public void SetSmallIcon (int smallIconResourceId) {}

		public void SetUseNextAction (bool useNextAction) {}

		public void SetUsePreviousAction (bool usePreviousAction) {}

		public void SetMediaSessionToken (MediaSessionCompat.Token token) {}

		public interface IMediaDescriptionAdapter : global::Android.Runtime.IJavaObject {
			PendingIntent CreateCurrentContentIntent (IPlayer player);
			Java.Lang.ICharSequence GetCurrentContentTextFormatted (IPlayer player);
			Java.Lang.ICharSequence GetCurrentContentTitleFormatted (IPlayer player);
			Java.Lang.ICharSequence GetCurrentSubTextFormatted (IPlayer player);
			Bitmap GetCurrentLargeIcon (IPlayer player, BitmapCallback callback);
		}

		public interface INotificationListener : global::Android.Runtime.IJavaObject {
			void OnNotificationCancelled (int notificationId, bool dismissedByUser) {}
			void OnNotificationPosted (int notificationId, Notification notification, bool ongoing) {}
		}

		public sealed class BitmapCallback : Java.Lang.Object {
			public Bitmap Bitmap { get; private set; }

			public void OnBitmap (Bitmap bitmap)
			{
				Bitmap = bitmap;
			}
		}

		public class Builder : Java.Lang.Object {
			readonly IMediaDescriptionAdapter adapter;
			INotificationListener listener;

			public Builder (Context context, int notificationId, string channelId, IMediaDescriptionAdapter mediaDescriptionAdapter)
			{
				adapter = mediaDescriptionAdapter;
			}

			public Builder SetChannelNameResourceId (int channelNameResourceId) => this;

			public Builder SetNotificationListener (INotificationListener notificationListener)
			{
				listener = notificationListener;
				return this;
			}

			public PlayerNotificationManager Build () => new PlayerNotificationManager (adapter, listener);
		}
	}
}

namespace Com.Google.Android.Exoplayer2.Ext.Mediasession {
	public class MediaSessionConnector : Java.Lang.Object {
		public MediaSessionConnector (MediaSessionCompat mediaSession) {}

		public TimelineQueueNavigator QueueNavigator { get; private set; }

		public IPlayer Player { get; private set; }

		public void SetQueueNavigator (TimelineQueueNavigator queueNavigator)
		{
			QueueNavigator = queueNavigator;
		}

		public void SetPlayer (IPlayer player)
		{
			Player = player;
		}
	}

	public abstract class TimelineQueueNavigator : Java.Lang.Object {
		protected TimelineQueueNavigator (MediaSessionCompat mediaSession) {}

		public abstract MediaDescriptionCompat GetMediaDescription (IPlayer player, int windowIndex);
	}
}
