/*
 * Plays a video full screen, starting from the path and position passed in the launching intent,
 * and hands the current position back as an OK result when closed. OnCreate sets up the window and
 * the video view. Once the player is prepared, each video size change or configuration change
 * rebuilds the media controller and starts playback, so the controller is null until the first of
 * these. The controller's full-screen button and the back key both end the activity through Close,
 * and OnDestroy detaches the handlers it still holds references to.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using Android.Content.Res;
using Android.Graphics;
using ZendaLio.Droid.Renderers;
using ZendaLio.Portable.Services;
using Android.Media;

namespace ZendaLio.Droid
{
    [Activity(Label = "FullscreenVideoActivity", ConfigurationChanges =
        Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation)]
    public class FullscreenVideoActivity : Activity
    {
        private VideoView videoView;
        private FullScreenMediaController mediaController;
        private ViewGroup containerLayout;
        private MediaPlayer mediaPlayer; // maintained to avoid memory leak

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Display cutout modes exist from API 28, so older versions skip this and only get the
            // flags below.
            if ((int) Android.OS.Build.VERSION.SdkInt >= (int) BuildVersionCodes.P)
            {
            	Window.Attributes.LayoutInDisplayCutoutMode = LayoutInDisplayCutoutMode.ShortEdges;
            }
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
            Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            Window.SetStatusBarColor(Color.Black);
            Window.DecorView.SetBackgroundColor(Color.Black);
            // Sensor orientation lets the device rotate freely, and the ConfigurationChanges
            // attribute keeps the activity alive across those rotations.
            RequestedOrientation = ScreenOrientation.Sensor;

            SetContentView(Resource.Layout.view_fullscreen_videoview);
            videoView = FindViewById<VideoView>(Resource.Id.videoView);
            videoView.SetVideoPath(Intent.GetStringExtra("videoPath"));
            // The position is requested before preparation; VideoView applies a pending seek once
            // the video is prepared.
            videoView.SeekTo(Intent.GetIntExtra("videoPosition", 0));
            videoView.Prepared += VideoView_Prepared;
            containerLayout = FindViewById<ViewGroup>(Resource.Id.container);

            // Touch handling goes through the container rather than the video view.
            videoView.Clickable = false;
            containerLayout.Touch += LayoutTouched;
        }

        private void VideoView_Prepared(object sender, EventArgs e)
        {
            mediaPlayer = sender as MediaPlayer;
            // Removing first keeps a repeated Prepared event from subscribing the handler twice.
            mediaPlayer.VideoSizeChanged -= Mp_VideoSizeChanged;
            mediaPlayer.VideoSizeChanged += Mp_VideoSizeChanged; // needs to be done in order to respond to video info change and re-add the controls
        }

        // catches fold event from Samsung devices
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            HandleSizeChanged();
        }

        private void HandleSizeChanged()
        {
            // Each call replaces the previous controller with a fresh one bound to the same video
            // view.
            videoView.SetMediaController(null);
            // Both flags are true, so the full-screen button is shown and uses the exit icon.
            mediaController = new FullScreenMediaController(this, true, true);
            mediaController.FullScreenPressed -= Close;
            mediaController.FullScreenPressed += Close;
            mediaController.SetMediaPlayer(videoView);

            // has to be a priori colored or there will be a flash of light blue
            mediaController.ForegroundTintList = new Android.Content.Res.ColorStateList
                (new int[][] { new int[] { } }, new int[] { (int)Color.Blue });

            videoView.SetMediaController(mediaController);
            var rootView = FindViewById<ViewGroup>(Resource.Id.controllerAnchor);
            mediaController.SetAnchorView(rootView);
            mediaController.Visibility = ViewStates.Visible;
            // Playback starts only here, so the video does not play until its size is first
            // reported or the configuration changes.
            videoView.Start();
        }

        private void Mp_VideoSizeChanged(object sender, MediaPlayer.VideoSizeChangedEventArgs e)
        {
            HandleSizeChanged();
        }

        private void LayoutTouched(object sender, View.TouchEventArgs e)
        {
            // The controller is null until the first size change, so touches before then are
            // ignored.
            mediaController?.HandleOutsideTouch(videoView, e);
        }

        private void Close()
        {
            Intent returnIntent = new Intent();
            // Returns the position under the same key the activity reads at start.
            returnIntent.PutExtra("videoPosition", videoView.CurrentPosition);
            SetResult(Result.Ok, returnIntent);
            Finish();
        }

        public override void OnBackPressed()
        {
            // Routing back through Close returns the position instead of finishing without a
            // result.
            Close();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            try
            {
                 // Each handler is removed only if its owner exists, and any exception is
                 // swallowed so the rest of the teardown still runs.
                 if (containerLayout != null)
                {
                    containerLayout.Touch -= LayoutTouched;
                }

                if (videoView != null)
                {
                    videoView.Prepared -= VideoView_Prepared;
                }

                if (mediaPlayer != null)
                {
                    mediaPlayer.VideoSizeChanged -= Mp_VideoSizeChanged;
                }

                if (mediaController != null)
                {
                    mediaController.FullScreenPressed -= Close;
                }
            } catch
            {
                // noop - trying to free as much memory as possible
            }
        }
    }
}
