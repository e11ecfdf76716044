/*
 * Renders a VideoView as an ExoPlayer PlayerView inside a black RelativeLayout. A second
 * PlayerView, added over the activity content, is used for fullscreen. The player itself belongs
 * to BackgroundAudioPlayerService: SetSource stores the track, subscribes to OnCreated and starts
 * the service, and the handler then attaches the shared player to whichever view is active.
 * Entering and leaving fullscreen moves the player between the two views, changes window flags and
 * colours, and sends orientation messages. A shared Dispatcher restarts the service when play is
 * pressed after the player has been released.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ZendaLio.Forms.Views;
using ZendaLio.Droid.BackgroundMedia;
using Com.Google.Android.Exoplayer2.UI;
using Android.Widget;
using Android.Graphics;
using Com.Google.Android.Exoplayer2;
using Android.Graphics.Drawables;
using Android.OS;
using AndroidX.DrawerLayout.Widget;
using ZendaLio.Forms;
using ZendaLio.Portable.ViewModels.Content;
using Color = Android.Graphics.Color;
using ImageButton = Android.Widget.ImageButton;
using RelativeLayout = Android.Widget.RelativeLayout;
using VideoView = ZendaLio.Forms.Views.VideoView;

namespace ZendaLio.Droid.Renderers
{
    public class VideoViewRenderer : ViewRenderer<VideoView, RelativeLayout>
    {
        private RelativeLayout _playerViewRelativeLayout;
        private ImageButton _enterFullscreenButton;
        private ImageButton _exitFullscreenButton;
        private PlayerView _fullScreenPlayerView;
        private PlayerView _playerView;
        /// <summary>
        /// Saved on entering fullscreen and restored on exit; the colour is kept only when the
        /// decor background is a ColorDrawable.
        /// </summary>
        int _initialStatusBarColor;
        int _initialDecorViewColor;
        Drawable _initialDecorViewBackground;
        /// <summary>
        /// Decides which view HandleVideoPlayerCreated attaches the player to, and whether Dispose
        /// must leave fullscreen first.
        /// </summary>
        bool _fullscreen = false;

        public VideoViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<VideoView> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                // Handlers attached for the old element are detached, and the button handlers are
                // attached again when the existing native control is reused for a new element.
                BackgroundAudioPlayerService.OnCreated -= HandleVideoPlayerCreated;
                _enterFullscreenButton.Click -= HandleEnterFullScreen;
                _exitFullscreenButton.Click -= HandleExitFullscreen;

                if (e.NewElement != null && Control != null)
                {
                    _enterFullscreenButton.Click += HandleEnterFullScreen;
                    _exitFullscreenButton.Click += HandleExitFullscreen;
                }
            }

            if (e.NewElement != null && Control == null)
            {
                // The fullscreen view is created once per native control, added to the activity
                // window at full size, and hidden until fullscreen is entered.
                _fullScreenPlayerView = new PlayerView(Context);
                _fullScreenPlayerView.Background = new ColorDrawable(Color.Black);
                var dispatcher = new Dispatcher(this);
                _fullScreenPlayerView.SetControlDispatcher(dispatcher);
                // The fullscreen button comes from the PlayerView's own control layout; in this
                // view it gets the exit image.
                _exitFullscreenButton = _fullScreenPlayerView.FindViewById<ImageButton>(Resource.Id.exo_fullscreen_icon);
                _exitFullscreenButton.Background = null;
                _exitFullscreenButton.SetImageResource(Resource.Drawable.exo_controls_fullscreen_exit);
                _exitFullscreenButton.Click += HandleExitFullscreen;
                Context.GetActivity().Window.AddContentView(_fullScreenPlayerView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
                _fullScreenPlayerView.Visibility = ViewStates.Gone;

                var layoutParameters = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.WrapContent);
                layoutParameters.AddRule(LayoutRules.CenterInParent);
                layoutParameters.Width = ViewGroup.LayoutParams.MatchParent;
                layoutParameters.Height = ViewGroup.LayoutParams.MatchParent;

                _playerView = new PlayerView(Context) { LayoutParameters = layoutParameters };
                _enterFullscreenButton = _playerView.FindViewById<ImageButton>(Resource.Id.exo_fullscreen_icon);
                _enterFullscreenButton.Background = null;
                _enterFullscreenButton.Click += HandleEnterFullScreen;

                // The enter button is hidden when the element does not allow fullscreen.
                if (!e.NewElement.CanGoIntoFullScreen)
                {
                    _enterFullscreenButton.Visibility = ViewStates.Gone;
                }

                var audioRelativeLayoutParameters = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);

                _playerViewRelativeLayout = new RelativeLayout(Context) { LayoutParameters = audioRelativeLayoutParameters };
                _playerViewRelativeLayout.SetBackgroundColor(Android.Graphics.Color.Black);

                _playerViewRelativeLayout.AddView(_playerView);

                // Both views share one dispatcher, so play in either view goes through the same
                // null-player check.
                _playerView.SetControlDispatcher(dispatcher);

                SetNativeControl(_playerViewRelativeLayout);
                // A new element starts playback of its source straight away.
                SetSource();
            }
        }

        public class Dispatcher : DefaultControlDispatcher
        {
            readonly VideoViewRenderer _renderer;

            public Dispatcher(VideoViewRenderer renderer)
            {
                this._renderer = renderer;
            }

            /// <summary>
            /// When the service has released its player, this restarts playback through SetSource
            /// and returns false instead of passing the command on.
            /// </summary>
            public override bool DispatchSetPlayWhenReady(IPlayer p0, bool p1)
            {
                if (BackgroundAudioPlayerService.PlayerInstance == null)
                {
                    _renderer.SetSource();

                    return false;
                }

                return base.DispatchSetPlayWhenReady(p0, p1);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == nameof(VideoView.Source))
            {
                SetSource();
            }
        }

        /// <summary>
        /// The order matters. The old handler is removed so that it never runs twice, the running
        /// player is stopped, and the track is stored before the service starts because OnCreate
        /// reads CurrentTrack. Only then is the handler subscribed and the service started. This
        /// runs on every source change and on every restart from the dispatcher or the fullscreen
        /// handlers.
        /// </summary>
        private void SetSource()
        {
            SendAnalyticsEvent();

            BackgroundAudioPlayerService.OnCreated -= HandleVideoPlayerCreated;

            if (BackgroundAudioPlayerService.PlayerInstance != null)
            {
                BackgroundAudioPlayerService.PlayerInstance.Stop();
            }

            var title = Element.Filename;
            var subtitle = Element.Description;
            var imageUrl = Element?.FeaturedImageUrl?.ToString();
            var source = Element?.Source?.ToString();
            BackgroundAudioPlayerService.SetTrack(source, title, subtitle, imageUrl);

            BackgroundAudioPlayerService.OnCreated += HandleVideoPlayerCreated;

            var intent = new Intent(Context, typeof(BackgroundAudioPlayerService));
            // ExoPlayer's Util starts the service with StartForegroundService on API 26 and above
            // and with StartService below that.
            global::Com.Google.Android.Exoplayer2.Util.Util.StartForegroundService(Context, intent);
        }

        void HandleEnterFullScreen(object sender, EventArgs e)
        {
            var message = new ZendaLio.Forms.MessagingCenterService.OrientationMessage()
            {
                Args = new object[] { "MessageFromAppDetailsPage" }
            };
            // Entering fullscreen sends YesOrientationMessage and leaving sends
            // NoOrientationMessage, both with the same payload.
            MessagingCenter.Send(message, MessagingCenterService.YesOrientationMessage);

            var window = Context.GetActivity().Window;

            _initialStatusBarColor = window.StatusBarColor;
            // A ColorDrawable background is saved as its colour; any other background is kept as
            // the drawable itself.
            _initialDecorViewBackground = window.DecorView.Background;
            if (_initialDecorViewBackground is ColorDrawable decorColorDrawable)
            {
                _initialDecorViewColor = (int)decorColorDrawable.Color;
            }

            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.P)
            {
                // Short edges mode lets the video extend into the cutout area on the short edges of the screen.
                window.Attributes.LayoutInDisplayCutoutMode = LayoutInDisplayCutoutMode.ShortEdges;
            }

            // The Fullscreen flag hides the status bar. Clearing TranslucentStatus and adding
            // DrawsSystemBarBackgrounds lets the black status bar colour take effect.
            window.AddFlags(WindowManagerFlags.Fullscreen);
            window.ClearFlags(WindowManagerFlags.TranslucentStatus);
            window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            window.SetStatusBarColor(Color.Black);
            window.DecorView.SetBackgroundColor(Color.Black);

            _fullScreenPlayerView.Background = new ColorDrawable(Color.Black);
            _playerView.Visibility = ViewStates.Gone;
            _fullScreenPlayerView.Visibility = ViewStates.Visible;

            // Moves the player from the inline view to the fullscreen view. _fullscreen is set
            // before the null check, so if SetSource has to create a new player, the OnCreated
            // handler attaches it to the fullscreen view.
            PlayerView.SwitchTargetView(BackgroundAudioPlayerService.PlayerInstance, _playerView, _fullScreenPlayerView);
            _fullscreen = true;

            if (BackgroundAudioPlayerService.PlayerInstance == null)
            {
                SetSource();
            }
        }

        void HandleExitFullscreen(object sender, EventArgs e)
        {
            ExitFullscreen();
        }

        void HandleVideoPlayerCreated(object sendera, EventArgs e)
        {
            // The handler unsubscribes itself, so it runs once for each SetSource call.
            BackgroundAudioPlayerService.OnCreated -= HandleVideoPlayerCreated;

            if (_fullscreen)
            {
                _fullScreenPlayerView.Player = BackgroundAudioPlayerService.PlayerInstance;
            }
            else
            {
                _playerView.Player = BackgroundAudioPlayerService.PlayerInstance;
            }
        }

        /// <summary>
        /// Reverses HandleEnterFullScreen. The window may be null while the renderer is being
        /// disposed, and disposing suppresses the restart of playback.
        /// </summary>
        void ExitFullscreen(bool disposing = false)
        {
            var message = new ZendaLio.Forms.MessagingCenterService.OrientationMessage()
            {
                Args = new object[] { "MessageFromAppDetailsPage" }
            };
            MessagingCenter.Send(message, MessagingCenterService.NoOrientationMessage);

            var window = (Context?.GetActivity())?.Window;

            if (window != null)
            {
                if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.P)
                {
                    // Restore cutout mode:
                    window.Attributes.LayoutInDisplayCutoutMode = LayoutInDisplayCutoutMode.Default;
                }

                window.ClearFlags(WindowManagerFlags.Fullscreen);
                window.AddFlags(WindowManagerFlags.TranslucentStatus);
                window.ClearFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                window.SetStatusBarColor(new Color(_initialStatusBarColor));
                if (_initialDecorViewBackground is ColorDrawable)
                {
                    window.DecorView.SetBackgroundColor(new Color(_initialDecorViewColor));
                }
                else
                {
                    window.DecorView.Background = _initialDecorViewBackground;
                }
            }

            // Moves the player back to the inline view before the views swap visibility.
            PlayerView.SwitchTargetView(BackgroundAudioPlayerService.PlayerInstance, _fullScreenPlayerView, _playerView);

            _playerView.Visibility = ViewStates.Visible;
            _fullScreenPlayerView.Visibility = ViewStates.Gone;
            _fullscreen = false;

            if (BackgroundAudioPlayerService.PlayerInstance == null && !disposing)
            {
                SetSource();
            }
        }

        private void SendAnalyticsEvent()
        {
            var element = Element;

            if (element != null)
            {
                // An analytics event is sent only when the element's binding context is a
                // VideoViewModel.
                if (element.BindingContext is VideoViewModel viewModel)
                {
                    viewModel.SendMediaAnalyticsEvent(Portable.Models.ContentType.Video, viewModel.ParentPageContentTitle, viewModel.ParentPageContentId);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Runs only if fullscreen is active, so the window flags and orientation message are
            // reset when the renderer goes away in fullscreen.
            if (_fullscreen)
            {
                ExitFullscreen(true);
            }

            // The fullscreen view was added to the activity window rather than to this renderer's
            // control, so it has to be removed from its parent explicitly.
            if (disposing)
            {
                (_fullScreenPlayerView?.Parent as ViewGroup)?.RemoveView(_fullScreenPlayerView);
            }

            base.Dispose(disposing);
        }
    }
}
