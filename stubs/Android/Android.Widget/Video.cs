// Stands in for Mono.Android (Android.Widget.VideoView, MediaController, SeekBar;
// Android.Media.MediaPlayer): there is no video decoder or screen here, so a video view holds its
// path and position and is never prepared; the controller shows and hides.
using System;
using Android.Content;
using Android.Graphics.Drawables;

namespace Android.Widget {
	public class VideoView : Android.Views.View, MediaController.IMediaPlayerControl {
		public VideoView (Context context) : base (context) {}

		public string VideoPath { get; private set; }

		public int CurrentPosition { get; private set; }

		public bool IsPlaying { get; private set; }

		public MediaController MediaController { get; private set; }

		// Raised when the player has loaded the video: no video loads here.
		public event EventHandler Prepared;

		public void SetVideoPath (string path) => VideoPath = path;

		public void SeekTo (int msec) => CurrentPosition = msec;

		/// <summary>
		/// IsPlaying turns true at once here, as SeekTo sets CurrentPosition at once; on Android
		/// both wait until the video is prepared.
		/// </summary>
		public void Start () => IsPlaying = true;

		public void Pause () => IsPlaying = false;

		/// <summary>
		/// Only kept here; Android also hands the controller this view as its player and an anchor.
		/// </summary>
		public void SetMediaController (MediaController controller) => MediaController = controller;
	}

	public class MediaController : FrameLayout {
		public MediaController (Context context) : base (context) {}

		public bool IsShowing { get; private set; }

		public Android.Views.View Anchor { get; private set; }

		public IMediaPlayerControl Player { get; private set; }

		public void SetMediaPlayer (IMediaPlayerControl player) => Player = player;

		public virtual void SetAnchorView (Android.Views.View view) => Anchor = view;

		/// <summary>
		/// Stays showing until Hide here; Android hides it again after a timeout.
		/// </summary>
		public virtual void Show () => IsShowing = true;

		public virtual void Hide () => IsShowing = false;

		public interface IMediaPlayerControl {
			int CurrentPosition { get; }
			bool IsPlaying { get; }
			void Pause ();
			void SeekTo (int pos);
			void Start ();
		}
	}

	public class SeekBar : Android.Views.View {
		public SeekBar (Context context) : base (context) {}

		public Drawable Thumb { get; set; } = new Drawable ();

		public Drawable ProgressDrawable { get; set; } = new Drawable ();
	}

	public partial class FrameLayout {
		public new class LayoutParams : Android.Views.ViewGroup.MarginLayoutParams {
			public LayoutParams (int width, int height) : base (width, height) {}

			public Android.Views.GravityFlags Gravity { get; set; }
		}
	}
}

namespace Android.Media {
	public class MediaPlayer : Java.Lang.Object {
		public event EventHandler<VideoSizeChangedEventArgs> VideoSizeChanged;

		public class VideoSizeChangedEventArgs : EventArgs {
			public VideoSizeChangedEventArgs (MediaPlayer mp, int width, int height)
			{
				Mp = mp;
				Width = width;
				Height = height;
			}

			public MediaPlayer Mp { get; }

			public int Width { get; }

			public int Height { get; }
		}
	}
}
