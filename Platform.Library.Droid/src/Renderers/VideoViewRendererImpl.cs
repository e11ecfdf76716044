/*
 * Renders a video view as a black RelativeLayout holding an ExoPlayer PlayerView, plus a second,
 * hidden full-window PlayerView added to the activity's content for full screen. Playback itself
 * belongs to BackgroundAudioPlayerService. SetSource hands it the track and starts and binds the
 * service; once the service raises OnCreated, the player is attached to whichever view is active.
 * Setting the element's IsFullscreen, as the two fullscreen buttons do, reaches EnterFullscreen or
 * ExitFullscreen through HandlePropertyChanged. Those methods save and restore window colours and
 * flags and move the player between the views. ConfigureElement and Cleanup use views and buttons
 * created by CreateOrConfigureControl, so that method has to run first.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZendaLio.Forms.Views;
using Platform.Library.Droid.BackgroundMedia;
using Platform.Library.Droid.Extensions;
using Platform.Library.Droid.Services;
using ZendaLio.Portable;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Xamarin.Forms.Color;
using Window = Android.Views.Window;
using View = Android.Views.View;
using RelativeLayout = Android.Widget.RelativeLayout;
using ImageButton = Android.Widget.ImageButton;
using VideoView = ZendaLio.Forms.Views.VideoView;
using Build = Android.OS.Build;
using Com.Google.Android.Exoplayer2.UI;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Util;
using static ZendaLio.Forms.MessagingCenterService;

namespace Platform.Library.Droid.Renderers
{
    public sealed class VideoViewRendererImpl : DroidRendererImpl<VideoView, RelativeLayout>, IMediaRenderer
    {
        /// <summary>
        /// Set by ConfigureElement after its first SetSource call. The fullscreen click handlers
        /// and the source reloads in EnterFullscreen and ExitFullscreen read it.
        /// </summary>
        private VideoView _element;
        private RelativeLayout _playerViewRelativeLayout;
        /// <summary>
        /// Both buttons carry the same resource id, one found inside each player view. The inline
        /// button sets IsFullscreen to true and the full-screen button sets it to false.
        /// </summary>
        private ImageButton _enterFullscreenButton;
        private ImageButton _exitFullscreenButton;
        private PlayerView _fullScreenPlayerView;
        private PlayerView _playerView;
        private readonly IPlatformService _platformService = Container.Instance.Retrieve<IPlatformService>();
        private readonly IMainThreadService _mainThreadService = Container.Instance.Retrieve<IMainThreadService>();
        private readonly FontImageSourceHandler _fontImageSourceHandler = new FontImageSourceHandler();
        private Context _context;
        /// <summary>
        /// Window state captured by EnterFullscreen and put back by ExitFullscreen. Only one of the
        /// colour and the drawable applies, chosen by whether the drawable is null.
        /// </summary>
        private int _initialStatusBarColor;
        private int _initialDecorViewColor;
        private Drawable _initialDecorViewBackground;
        /// <summary>
        /// Renderer-local mirror of the service-wide IsFullscreen flag; Cleanup reads it to decide
        /// whether the window must be restored.
        /// </summary>
        private bool _isFullscreen;

        public VideoViewRendererImpl(Context context)
        {
            _context = context;
        }

        /// <summary>
        /// Leaves full screen first if it was entered, passing true so that no new source is loaded
        /// while the renderer is being torn down, then detaches every handler this renderer added.
        /// </summary>
        public override void Cleanup(VideoView oldElement, RelativeLayout relativeLayout)
        {
            if (_isFullscreen)
                ExitFullscreen(true);
            (_fullScreenPlayerView?.Parent as ViewGroup)?.RemoveView(_fullScreenPlayerView);
            BackgroundAudioPlayerService.OnCreated -= HandleVideoPlayerCreated;
            _enterFullscreenButton.Click -= HandleEnterFullscreen;
            _exitFullscreenButton.Click -= HandleExitFullscreen;
        }

        private void EnterFullscreen()
        {
            // Paired with the message sent at the start of ExitFullscreen.
            MessagingCenter.Send(new OrientationMessage() { Args = new object[] { "MessageFromAppDetailsPage" } }, YesOrientationMessage);

            // Prefers the activity behind the renderer's context and falls back to the platform's
            // current activity.
            var activity = _context.GetActivity() ?? _platformService.GetCurrentActivity();
            var window = activity.Window;
            // Captured before any of the changes below so that ExitFullscreen can restore the
            // exact values.
            _initialStatusBarColor = window.StatusBarColor;
            // A plain colour background is saved as its colour; any other background is kept as
            // the drawable itself.
            _initialDecorViewBackground = null;
            if (window.DecorView.Background is ColorDrawable colorDrawable)
                _initialDecorViewColor = (int)colorDrawable.Color;
            else
                _initialDecorViewBackground = window.DecorView.Background;

            // Display cutout mode exists from API 28 onward; ShortEdges lets the video draw into
            // the cutout area.
            if ((int)Android.OS.Build.VERSION.SdkInt >= (int)BuildVersionCodes.P)
                window.Attributes.LayoutInDisplayCutoutMode = LayoutInDisplayCutoutMode.ShortEdges;

            // Hides the status bar. With translucency cleared and system-bar drawing enabled, the
            // bar and the window background are painted black, so no app colours show around the
            // video.
            window.AddFlags(WindowManagerFlags.Fullscreen);
            window.ClearFlags(WindowManagerFlags.TranslucentStatus);
            window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            window.SetStatusBarColor(Android.Graphics.Color.Black);
            window.DecorView.SetBackgroundColor(Android.Graphics.Color.Black);

            _fullScreenPlayerView.Background = new ColorDrawable(Android.Graphics.Color.Black);
            _playerView.Visibility = ViewStates.Gone;
            _fullScreenPlayerView.Visibility = ViewStates.Visible;
            // Moves the player from the inline view to the full-screen view. The service flag set
            // next tells HandleVideoPlayerCreated which view to use if the player is created
            // later.
            PlayerView.SwitchTargetView(BackgroundAudioPlayerService.PlayerInstance, _playerView, _fullScreenPlayerView);
            BackgroundAudioPlayerService.IsFullscreen = true;
            _isFullscreen = true;

            // With no player yet, the source is loaded again, so that when the service reports
            // creation the player lands on the now-visible full-screen view.
            if (BackgroundAudioPlayerService.PlayerInstance is null)
            {
                SetSource(_element);
            }
        }

        private void HandleEnterFullscreen(object sender, EventArgs e)
        {
            _element.IsFullscreen = true;
        }

        protected override VideoView ConfigureElement(VideoView newElement, RelativeLayout control)
        {
            // A single dispatcher instance is set on both player views.
            var controlDispatcher = new BackgroundMedia.Dispatcher(this, newElement);
            _fullScreenPlayerView.SetControlDispatcher(controlDispatcher);

            // Only the inline enter button is hidden; the full-screen view keeps its exit button.
            if (newElement.CanGoIntoFullScreen is false)
            {
                _enterFullscreenButton.Visibility = ViewStates.Gone;
            }

            _playerView.SetControlDispatcher(controlDispatcher);
            // SetSource works from its argument, so it can run before _element is assigned below.
            SetSource(newElement);
            _element = newElement;

            return newElement;
        }

        private void HandleExitFullscreen(object sender, EventArgs e)
        {
            _element.IsFullscreen = false;
        }

        protected override RelativeLayout CreateOrConfigureControl(RelativeLayout control)
        {
            // The full-screen view is attached to the activity window over the existing content
            // and stays hidden until EnterFullscreen shows it.
            _fullScreenPlayerView = new PlayerView(_context);
            _fullScreenPlayerView.Background = new ColorDrawable(Android.Graphics.Color.Black);
            // Not awaited. The async method runs synchronously up to its first await, so the
            // button lookup and click wiring finish here, while the icon bitmap arrives later.
            SetupExitFullScreenButton().FireAndForgetSafeAsync();
            var activity = _context.GetActivity() ?? _platformService.GetCurrentActivity();
            activity.Window.AddContentView(_fullScreenPlayerView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            _fullScreenPlayerView.Visibility = ViewStates.Gone;

            var layoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            layoutParams.AddRule(LayoutRules.CenterInParent);
            _playerView = new PlayerView(_context)
            {
                LayoutParameters = layoutParams
            };

            // Each call renders a glyph for a button in the inline view and copies it to the same
            // button in the full-screen view, so _playerView must already exist at this point.
            SetControlIcon(Resource.Id.exo_rew, "\uE844").FireAndForgetSafeAsync();
            SetControlIcon(Resource.Id.exo_play, "\uE82B").FireAndForgetSafeAsync();
            SetControlIcon(Resource.Id.exo_pause, "\uE816").FireAndForgetSafeAsync();
            SetControlIcon(Resource.Id.exo_ffwd, "\uE845").FireAndForgetSafeAsync();
            SetControlIcon(Resource.Id.fullscreenbutton, "\uE832").FireAndForgetSafeAsync();

            // The inline enter button comes from the player view's own layout; its background is
            // cleared so that only the glyph shows.
            _enterFullscreenButton = _playerView.FindViewById<ImageButton>(Resource.Id.fullscreenbutton);
            _enterFullscreenButton.Background = null;
            _enterFullscreenButton.Click += HandleEnterFullscreen;

            var parentLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            // The black wrapper fills the available space, and the player view is centred in it by
            // the rule set above.
            _playerViewRelativeLayout = new RelativeLayout(_context) {LayoutParameters = parentLayoutParams};
            _playerViewRelativeLayout.SetBackgroundColor(Android.Graphics.Color.Black);
            _playerViewRelativeLayout.AddView(_playerView);

            return _playerViewRelativeLayout;

        }

        public void SetSource(MediaView element)
        {
            // The played command fires whenever a source is present, including the reloads
            // triggered by full-screen changes.
            if (element.Source != null)
            {
                element.PlayedCommand?.Execute(ContentType.Video);
            }
            var container = Container.Instance;
            var cacheContext = container.Retrieve<ICacheContext>();
            // The tokenised icon URL is computed on the calling thread, before the rest of the
            // work is queued to the main thread.
            var iconUrl = cacheContext.AppendTokenToUrl(element?.FeaturedImageUrl?.ToString());
            _mainThreadService.BeginInvokeOnMainThread(() =>
            {
                // Removing any earlier subscription first keeps repeated SetSource calls from
                // stacking handlers.
                BackgroundAudioPlayerService.OnCreated -= HandleVideoPlayerCreated;
                var title = element?.Filename;
                var description = element?.Description;
                var url = element?.Source?.ToString();

                // Current playback is stopped before the empty-URL check, so clearing the source
                // stops the player without loading anything new.
                if (BackgroundAudioPlayerService.PlayerInstance != null)
                {
                    BackgroundAudioPlayerService.PlayerInstance.Stop();
                }

                if (string.IsNullOrEmpty(url))
                    return;

                BackgroundAudioPlayerService.SetTrack(url, title, description, iconUrl);
                // Subscribed before the service is started and bound, so the handler is already in
                // place when the service starts.
                BackgroundAudioPlayerService.OnCreated += HandleVideoPlayerCreated;

                var intent = new Intent(_context, typeof(BackgroundAudioPlayerService));
                // If starting or binding throws, the service is started as a foreground service
                // instead; Android can refuse plain background service starts with an exception.
                try
                {
                    _context.StartService(intent);
                    _context.BindService(intent, new BackgroundAudioServiceConnection(_context, title, description),
                        Bind.Important);
                }
                catch (Exception)
                {
                    Util.StartForegroundService(_context, intent);
                }
            });
        }

        /// <summary>
        /// One-shot: the handler unsubscribes itself, then attaches the new player to the
        /// full-screen or inline view according to the service's flag.
        /// </summary>
        private void HandleVideoPlayerCreated(object sender, EventArgs e)
        {
            _mainThreadService.BeginInvokeOnMainThread(() =>
            {
                BackgroundAudioPlayerService.OnCreated -= HandleVideoPlayerCreated;
                if (BackgroundAudioPlayerService.IsFullscreen)
                {
                    _fullScreenPlayerView.Player = BackgroundAudioPlayerService.PlayerInstance;
                }
                else
                {
                    _playerView.Player = BackgroundAudioPlayerService.PlayerInstance;
                }
            });
        }

        private void ExitFullscreen(bool disposing = false)
        {
            MessagingCenter.Send(new OrientationMessage() { Args = new object[] { "MessageFromAppDetailsPage" } }, NoOrientationMessage);

            // Unlike EnterFullscreen, this tolerates a missing activity: it skips the window
            // restore but still moves the player back.
            var window = (_context.GetActivity() ?? _platformService.GetCurrentActivity())?.Window;
            if (window != null)
            {
                if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.P)
                {
                    window.Attributes.LayoutInDisplayCutoutMode =
                        LayoutInDisplayCutoutMode.Default;
                }

                window.ClearFlags(WindowManagerFlags.Fullscreen);
                window.AddFlags(WindowManagerFlags.TranslucentStatus);
                window.ClearFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                window.SetStatusBarColor(new Android.Graphics.Color(_initialStatusBarColor));
                // Restores whichever form of background EnterFullscreen saved.
                if (_initialDecorViewBackground != null)
                    window.DecorView.Background = _initialDecorViewBackground;
                else
                    window.DecorView.SetBackgroundColor(new Android.Graphics.Color(_initialDecorViewColor));
            }

            // Moves the player back to the inline view before the visibility swap and the flag
            // reset.
            PlayerView.SwitchTargetView(BackgroundAudioPlayerService.PlayerInstance, _fullScreenPlayerView, _playerView);
            _playerView.Visibility = ViewStates.Visible;
            _fullScreenPlayerView.Visibility = ViewStates.Gone;
            BackgroundAudioPlayerService.IsFullscreen = false;
            _isFullscreen = false;

            // A missing player triggers a reload only outside teardown, so the player attaches to
            // the inline view once it is created.
            if (BackgroundAudioPlayerService.PlayerInstance is null && !disposing)
            {
                SetSource(_element);
            }
        }

        private async Task SetupExitFullScreenButton()
        {
            _exitFullscreenButton = _fullScreenPlayerView.FindViewById<ImageButton>(Resource.Id.fullscreenbutton);
            _exitFullscreenButton.Background = null;
            // Removing the handler before adding it keeps a single click subscription even if this
            // method runs more than once.
            _exitFullscreenButton.Click -= HandleExitFullscreen;
            _exitFullscreenButton.Click += HandleExitFullscreen;

            var fontImageSource = new FontImageSource
            {
                FontFamily = Styles.ThriveIconFontFamily,
                Color = Color.White,
                Glyph = "\uE83C"
            };

            // The exit glyph is rendered in white through the font handler and set on the button
            // once the bitmap is ready.
            var bitmap = await _fontImageSourceHandler.LoadImageAsync(fontImageSource, _context);
            _exitFullscreenButton.SetImageBitmap(bitmap);
        }

        private async Task SetControlIcon(int resourceId, string glyph)
        {
            var icon = await _playerView.SetImageButtonIcon(_context, resourceId, glyph, Color.White);

            // The same rendered icon is applied to the matching button in the full-screen view.
            ImageExtensions.SetImageButtonIcon(icon, _fullScreenPlayerView, resourceId);
        }

        public override void HandlePropertyChanged(string propertyName, VideoView element, RelativeLayout control, Action basePropertyChangedHandler)
        {
            // The base handler runs first. After that, a Source change reloads playback and an
            // IsFullscreen change enters or leaves full screen.
            basePropertyChangedHandler?.Invoke();

            if (propertyName == nameof(VideoView.Source))
            {
                SetSource(element);
            }
            else if (propertyName == nameof(VideoView.IsFullscreen))
            {
                if (element.IsFullscreen)
                {
                    EnterFullscreen();
                }
                else
                {
                    ExitFullscreen();
                }
            }
        }
    }
}
