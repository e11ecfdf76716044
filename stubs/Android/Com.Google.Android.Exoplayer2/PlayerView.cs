// Stands in for the ExoPlayer binding (2.14): the player view and its control dispatcher, the
// load control, clipped sources, the player's play/pause/volume and Util.StartForegroundService.
// Nothing is shown or played here: the view keeps its player and settings, the player its state.
using Android.Content;
using Com.Google.Android.Exoplayer2.Source;

namespace Com.Google.Android.Exoplayer2 {
	public partial class SimpleExoPlayer {
		public float Volume { get; set; } = 1;

		public int RepeatMode { get; set; }

		public MediaItem CurrentMediaItem => MediaSource?.MediaItem;

		public void RemoveMediaItem (int index)
		{
			if (index == 0)
				MediaSource = null;
		}

		public void Play () => PlayWhenReady = true;

		public void Pause () => PlayWhenReady = false;
	}

	// Passes the controls' presses on to the player.
	public class DefaultControlDispatcher : Java.Lang.Object {
		public virtual bool DispatchSetPlayWhenReady (IPlayer player, bool playWhenReady)
		{
			player.PlayWhenReady = playWhenReady;
			return true;
		}
	}

	public class DefaultLoadControl : Java.Lang.Object {
		public class Builder : Java.Lang.Object {
			public Builder SetBufferDurationsMs (int minBufferMs, int maxBufferMs, int bufferForPlaybackMs, int bufferForPlaybackAfterRebufferMs) => this;

			public DefaultLoadControl Build () => new DefaultLoadControl ();
		}
	}
}

namespace Com.Google.Android.Exoplayer2.Source {
	// A source that ends at endPositionUs (the player never reaches an end here).
	public sealed class ClippingMediaSource : Java.Lang.Object, IMediaSource {
		readonly IMediaSource mediaSource;

		public ClippingMediaSource (IMediaSource mediaSource, long endPositionUs)
		{
			this.mediaSource = mediaSource;
			EndPositionUs = endPositionUs;
		}

		public long EndPositionUs { get; }

		public MediaItem MediaItem => mediaSource.MediaItem;
	}
}

namespace Com.Google.Android.Exoplayer2.Util {
	public static class Util {
		public static ComponentName StartForegroundService (Context context, Intent intent) => context.StartService (intent);
	}
}

namespace Com.Google.Android.Exoplayer2.UI {
	public class PlayerView : global::Android.Widget.FrameLayout {
		public PlayerView (Context context) : base (context) {}

		public IPlayer Player { get; set; }
		public bool UseController { get; set; } = true;
		public int ResizeMode { get; set; }
		public int ControllerShowTimeoutMs { get; set; } = 5000;
		public bool ControllerAutoShow { get; set; } = true;
		public bool ControllerHideOnTouch { get; set; } = true;
		public DefaultControlDispatcher ControlDispatcher { get; private set; }

		// No controls are shown here.
		public void ShowController () {}

		public void SetControlDispatcher (DefaultControlDispatcher controlDispatcher) => ControlDispatcher = controlDispatcher;

		public void SetFastForwardIncrementMs (int fastForwardMs) {}

		public void SetRewindIncrementMs (int rewindMs) {}

		public void SetShutterBackgroundColor (int color) {}

		// Moves the player from one view to the other.
		public static void SwitchTargetView (IPlayer player, PlayerView oldPlayerView, PlayerView newPlayerView)
		{
			if (oldPlayerView == newPlayerView)
				return;
			if (newPlayerView != null)
				newPlayerView.Player = player;
			if (oldPlayerView != null)
				oldPlayerView.Player = null;
		}
	}
}
