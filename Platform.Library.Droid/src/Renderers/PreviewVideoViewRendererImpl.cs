/*
 * Shows a video preview on Android with an ExoPlayer instance. Inline it plays a muted clip cut to
 * the first seven seconds. In full screen, the same player moves to a second view laid over the
 * activity window, with sound and the full-length source. ConfigureElement builds the progressive
 * source factory and starts SetUpPlayer. SetUpPlayer's main-thread action needs both views from
 * CreateOrConfigureControl to exist by the time it runs. After that, element property changes
 * drive SetSource, SetPlayState, entering and leaving full screen, and teardown. Most player work
 * is posted to the main thread, where the player's looper runs.
 */
#region Using Directives

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Extractor;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Upstream;
using Com.Google.Android.Exoplayer2.UI;
using Com.Google.Android.Exoplayer2.Video;
using Flurl;
using Platform.Library.Droid.BackgroundMedia;
using Platform.Library.Droid.Services;
using System;
using System.Threading.Tasks;
using ZendaLio.Forms.Views;
using ZendaLio.Portable;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Xamarin.Forms.Forms;
using Color = Android.Graphics.Color;
using ImageButton = Android.Widget.ImageButton;
using Build = Android.OS.Build;

#endregion

namespace Platform.Library.Droid.Renderers
{
    public sealed class PreviewVideoViewRendererImpl : DroidRendererImpl<PreviewVideoView, PlayerView>
    {
        #region Constants

        /// <summary>
        /// ClippingMediaSource takes its end position in microseconds, so 7 * 1,000,000 = 7,000,000
        /// ends inline previews at seven seconds.
        /// </summary>
        private const int _secondInMicroseconds = 1000000;

        #endregion

        #region Private Variables

        /// <summary>
        /// Set by ConfigureElement; SetUpPlayer, both full-screen paths and the exit button read it
        /// later.
        /// </summary>
        private PreviewVideoView _element;
        private ImageButton _exitFullscreenButton;
        /// <summary>
        /// Shown over the activity content while in full screen; the one player is switched between
        /// this view and _playerView rather than building a second player.
        /// </summary>
        private PlayerView _fullScreenPlayerView;
        private ProgressiveMediaSource.Factory _progressiveMediaSourceFactory;
        /// <summary>
        /// SetSource builds _fullLengthMediaSource from the element's URL and wraps it here to
        /// seven seconds for inline play; the full-screen paths swap between the two.
        /// </summary>
        private ClippingMediaSource _clippedMediaSource;
        private IMediaSource _fullLengthMediaSource;
        private PlayerView _playerView;
        private Context _context;
        /// <summary>
        /// Captured on entering full screen and restored by ExitFullscreen; a non-colour decor
        /// background is kept in _initialDecorViewBackground, which then takes priority over
        /// _initialDecorViewColor.
        /// </summary>
        private int _initialStatusBarColor;
        private int _initialDecorViewColor;
        private Drawable _initialDecorViewBackground;
        private readonly IPlatformService _platformService = Container.Instance.Retrieve<IPlatformService>();
        private readonly IMainThreadService _mainThreadService = Container.Instance.Retrieve<IMainThreadService>();
        private readonly FontImageSourceHandler _fontImageSourceHandler = new FontImageSourceHandler();
        private static readonly double _heroWidth = Styles.ScreenWidth - (2 * Styles.HorizontalMargin);
        private IExoPlayer _player;
        private bool _fullscreen;
        /// <summary>
        /// Set by Cleanup so repeated teardown is skipped, and cleared again at the end of
        /// SetUpPlayer's posted action.
        /// </summary>
        private bool _cleanedUp;

        #endregion

        #region Properties

        private IExoPlayer PlayerInstance => _player;
        /// <summary>
        /// Volume follows this flag: 1 in full screen, 0 (muted) inline; with no player yet,
        /// SetUpPlayer applies the same rule when it builds one.
        /// </summary>
        private bool IsFullscreen
        {
            get => _fullscreen;
            set
            {
                _fullscreen = value;

                if (PlayerInstance != null)
                {
                    PlayerInstance.Volume = value ? 1 : 0;
                }
            }
        }

        #endregion

        #region Constructors

        public PreviewVideoViewRendererImpl(Context context)
        {
            _context = context;
        }

        #endregion

        #region Public Methods

        public override void Cleanup(PreviewVideoView oldElement, PlayerView relativeLayout)
        {
            // Teardown runs on the main thread, the looper the player was built on.
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    // Both a true IsCleanedUp and a false IsLive lead here, so this guard keeps
                    // the player from being released twice.
                    if (_cleanedUp)
                    {
                        return;
                    }

                    _cleanedUp = true;
                    _exitFullscreenButton.Click -= HandleExitFullscreen;
                    _element.IsFullscreen = false;
                    // Detach the view first so it no longer points at the player being released.
                    _playerView.Player = null;
                    _player?.Stop();
                    _player?.Release();
                    _player?.Dispose();
                    // With _player null, SetSource returns early and a later SetUpPlayer builds a
                    // fresh player.
                    _player = null;
                }
                catch (ObjectDisposedException)
                {
                }
                finally
                {
                    GC.Collect();
                }
            });
        }

        #endregion

        #region Private Methods

        private void HandleEnterFullscreen()
        {
            // Full screen plays the whole video; if no full source exists yet, the check at the
            // end calls SetSource, which picks the full source because IsFullscreen is already
            // true by then.
            if (_fullLengthMediaSource != null)
            {
                _player.SetMediaSource(_fullLengthMediaSource);
            }

            // Uses the activity behind the context, falling back to the platform's current
            // activity.
            Window window = (_context.GetActivity() ?? _platformService.GetCurrentActivity()).Window;
            window.AddContentView(_fullScreenPlayerView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            // These are read after the view is added and before the window is recoloured, so
            // ExitFullscreen can restore them. A plain colour background is saved as its colour;
            // any other background is kept as the drawable itself.
            _initialStatusBarColor = window.StatusBarColor;
            _initialDecorViewBackground = null;
            if (window.DecorView.Background is ColorDrawable colorDrawable)
            {
                _initialDecorViewColor = (int) colorDrawable.Color;
            }
            else
            {
                _initialDecorViewBackground = window.DecorView.Background;
            }

            // Cutout mode exists from Android P (API 28); ShortEdges lets the video draw into the
            // display cutout area.
            if ((int) Build.VERSION.SdkInt >= (int) BuildVersionCodes.P)
            {
                window.Attributes.LayoutInDisplayCutoutMode = LayoutInDisplayCutoutMode.ShortEdges;
            }

            // Hide the status bar, drop translucent status and let the window draw bar
            // backgrounds, so the black status bar colour set next takes effect.
            window.AddFlags(WindowManagerFlags.Fullscreen);
            window.ClearFlags(WindowManagerFlags.TranslucentStatus);
            window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            window.SetStatusBarColor(Color.Black);
            window.DecorView.SetBackgroundColor(Color.Black);
            _fullScreenPlayerView.Background = new ColorDrawable(Color.Black);
            _playerView.Visibility = ViewStates.Gone;
            _fullScreenPlayerView.Visibility = ViewStates.Visible;
            // Moves the player's output from the inline view to the full-screen view without
            // re-preparing it.
            PlayerView.SwitchTargetView(PlayerInstance, _playerView, _fullScreenPlayerView);
            IsFullscreen = true;

            // SetSource returns at once when there is no player, so this only fills in a missing
            // source.
            if (PlayerInstance == null || _fullLengthMediaSource == null)
            {
                SetSource(_element);
            }
        }

        private void ScaleVideo(VideoSize videoSize)
        {
        }

        private void SetUpPlayer()
        {
            _mainThreadService.BeginInvokeOnMainThread(() =>
            {
                if (_player == null)
                {
                    // Built only when no player exists; decoder fallback lets playback try another
                    // decoder when the preferred one fails to initialise.
                    DefaultTrackSelector trackSelector = new DefaultTrackSelector(_context, new AdaptiveTrackSelection.Factory());
                    DefaultRenderersFactory renderersFactory = new DefaultRenderersFactory(_context)
                        .SetEnableDecoderFallback(true);
                    // Minimum and maximum buffer are both 7000 ms, and 1000 ms must be buffered
                    // before playback starts or resumes after a rebuffer.
                    DefaultLoadControl loadControl = new DefaultLoadControl.Builder()
                        .SetBufferDurationsMs(7000, 7000, 1000, 1000)
                        .Build();
                    // Main looper, so calls from the main-thread actions in this class reach the
                    // player on its own thread.
                    _player = new SimpleExoPlayer.Builder(_context, renderersFactory)
                        .SetLooper(Looper.MainLooper)
                        .SetTrackSelector(trackSelector)
                        .SetLoadControl(loadControl)
                        .Build();
                    _player.RepeatMode = 1;
                    _playerView.ResizeMode = 4;
                    _playerView.UseController = false;
                    // The IsFullscreen setter may have run while _player was null, so volume is
                    // applied here by the same rule.
                    _player.Volume = IsFullscreen ? 1 : 0;
                    _player.AddListener(new MyPlayerEventListener(ScaleVideo));

                    // Applies an IsPlaying set before the player existed; later changes go through
                    // SetPlayState.
                    if (_element.IsPlaying)
                    {
                        _player.PlayWhenReady = true;
                    }

                    // Must follow the assignment of _player, or SetSource would return without
                    // loading anything.
                    SetSource(_element);
                    SetupExitFullScreenButton().FireAndForgetSafeAsync();
                }

                // Attaches the view both for a newly built player and when SetUpPlayer runs again
                // with the player still alive.
                if (_playerView.Player != PlayerInstance)
                {
                    _playerView.Player = PlayerInstance;
                }

                _cleanedUp = false;
            });
        }

        #endregion

        #region Abstract Methods

        protected override PreviewVideoView ConfigureElement(PreviewVideoView newElement, PlayerView control)
        {
            _element = newElement;
            // HTTP requests carry a fixed user agent; the DefaultDataSourceFactory wrapper also
            // serves non-HTTP URIs such as local files.
            DefaultHttpDataSource.Factory httpDataSourceFactory = new DefaultHttpDataSource.Factory()
                .SetUserAgent("useragent");
            DefaultDataSourceFactory dataSourceFactory = new DefaultDataSourceFactory(Android.App.Application.Context, null, httpDataSourceFactory);
            _progressiveMediaSourceFactory = new ProgressiveMediaSource.Factory(dataSourceFactory, new DefaultExtractorsFactory());
            SetUpPlayer();

            return newElement;
        }

        protected override PlayerView CreateOrConfigureControl(PlayerView control)
        {
            // The inline view comes from the video_player layout; the full-screen view is built in
            // code and stays hidden until HandleEnterFullscreen.
            _playerView = LayoutInflater.From(_context).Inflate(Resource.Layout.video_player, null, false).RootView as PlayerView;
            _fullScreenPlayerView = new PlayerView(_context)
            {
                Background = new ColorDrawable(Color.Black), Visibility = ViewStates.Gone
            };

            // Each icon loads asynchronously and is applied to both views, so both must already
            // exist, as they do by this point.
            SetControlIcon(Resource.Id.exo_rew, "\ue844").FireAndForgetSafeAsync();
            SetControlIcon(Resource.Id.exo_play, "\ue82b").FireAndForgetSafeAsync();
            SetControlIcon(Resource.Id.exo_pause, "\ue816").FireAndForgetSafeAsync();
            SetControlIcon(Resource.Id.exo_ffwd, "\ue845").FireAndForgetSafeAsync();

            return _playerView;
        }

        public override void HandlePropertyChanged(string propertyName, PreviewVideoView element, PlayerView control, Action basePropertyChangedHandler)
        {
            // The base handler runs first; the renderer then reacts to the one property that
            // changed.
            basePropertyChangedHandler?.Invoke();

            // IsCleanedUp acts only when it turns true, while IsLive both rebuilds (true) and
            // tears down (false).
            if (propertyName == nameof(PreviewVideoView.IsCleanedUp) && element.IsCleanedUp)
            {
                Cleanup(element, control);
            }
            else if (propertyName == nameof(PreviewVideoView.Source))
            {
                SetSource(element);
            }
            else if (propertyName == nameof(PreviewVideoView.IsPlaying))
            {
                SetPlayState(element.IsPlaying);
            }
            else if (propertyName == nameof(PreviewVideoView.IsFullscreen))
            {
                if (element.IsFullscreen)
                {
                    HandleEnterFullscreen();
                }
                else
                {
                    ExitFullscreen();
                }
            }
            else if (propertyName == nameof(PreviewVideoView.IsLive))
            {
                if (element.IsLive)
                {
                    SetUpPlayer();
                }
                else
                {
                    Cleanup(element, control);
                }
            }
        }

        /// <summary>
        /// Null or empty source clears the current item; a URL whose path matches the loaded item
        /// leaves playback alone; anything else builds a new full source and loads it clipped or
        /// whole, depending on full screen.
        /// </summary>
        private void SetSource(PreviewVideoView element)
        {
            if (_player == null)
            {
                return;
            }

            // Read now so the posted action uses the source as it was when the change arrived.
            Url newUrl = element.Source;
            _mainThreadService.BeginInvokeOnMainThread(() =>
            {
                if (newUrl != null)
                {
                    // Runs for any non-null source before the empty and same-path checks, so it
                    // fires even when nothing gets reloaded.
                    element.PlayedCommand?.Execute(ContentType.Video);
                }

                if (string.IsNullOrEmpty(newUrl))
                {
                    if (_player?.CurrentMediaItem != null)
                    {
                        // Index 0 is the only item, since each load replaces the whole source.
                        _player.RemoveMediaItem(0);
                    }

                    return;
                }

                // The URI is stored into MediaMetadata further down so this comparison can find
                // it.
                Android.Net.Uri existingUri = _player?.CurrentMediaItem?.MediaMetadata?.MediaUri;

                if (UriUtility.FromString(newUrl)?.Path == existingUri?.Path)
                {
                    return;
                }

                MediaItem mediaItem = MediaItem.FromUri(UriUtility.FromString(newUrl));
                mediaItem.MediaMetadata.MediaUri = UriUtility.FromString(newUrl);
                _fullLengthMediaSource = _progressiveMediaSourceFactory.CreateMediaSource(mediaItem);

                // Inline gets the first 7,000,000 µs (seven seconds); full screen gets the whole
                // video.
                if (!IsFullscreen)
                {
                    _clippedMediaSource = new ClippingMediaSource(_fullLengthMediaSource, 7 * _secondInMicroseconds);
                    _player.SetMediaSource(_clippedMediaSource);
                }
                else
                {
                    _player.SetMediaSource(_fullLengthMediaSource);
                }

                // Each new source needs Prepare before the player can load and play it.
                _player.Prepare();
            });
        }

        /// <summary>
        /// Does nothing without a player; an IsPlaying set at that time is applied by SetUpPlayer
        /// instead.
        /// </summary>
        private void SetPlayState(bool isPlaying)
        {
            _mainThreadService.BeginInvokeOnMainThread(() =>
            {
                if (isPlaying)
                {
                    PlayerInstance?.Play();
                }
                else
                {
                    PlayerInstance?.Pause();
                }
            });
        }

        private void ExitFullscreen()
        {
            // Restarts the seven-second clip when one exists; otherwise the check at the end asks
            // SetSource to build it.
            if (PlayerInstance != null && _clippedMediaSource != null)
            {
                _player.SetMediaSource(_clippedMediaSource);
                _player.Prepare();
                _player.Play();
            }

            Window window = (_context.GetActivity() ?? _platformService.GetCurrentActivity())?.Window;

            if (window != null)
            {
                if ((int) Build.VERSION.SdkInt >= (int) BuildVersionCodes.P)
                {
                    window.Attributes.LayoutInDisplayCutoutMode = LayoutInDisplayCutoutMode.Default;
                }

                // Undo the window flags set on entry, in the opposite sense.
                window.ClearFlags(WindowManagerFlags.Fullscreen);
                window.AddFlags(WindowManagerFlags.TranslucentStatus);
                window.ClearFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                window.SetStatusBarColor(new Color(_initialStatusBarColor));
                // Restore whichever form of the decor background was saved on entry.
                if (_initialDecorViewBackground != null)
                {
                    window.DecorView.Background = _initialDecorViewBackground;
                }
                else
                {
                    window.DecorView.SetBackgroundColor(new Color(_initialDecorViewColor));
                }
                // Detaching lets the next entry add the view to the window again; Android refuses
                // to add a view that still has a parent.
                _fullScreenPlayerView?.RemoveFromParent();
            }

            // Moves output back to the inline view before it is shown again.
            PlayerView.SwitchTargetView(PlayerInstance, _fullScreenPlayerView, _playerView);
            _playerView.Visibility = ViewStates.Visible;
            _fullScreenPlayerView.Visibility = ViewStates.Gone;
            IsFullscreen = false;

            if (PlayerInstance == null || _clippedMediaSource == null)
            {
                SetSource(_element);
            }
        }

        /// <summary>
        /// The button only clears the element's IsFullscreen; the window and player changes happen
        /// in ExitFullscreen when HandlePropertyChanged handles that property.
        /// </summary>
        private void HandleExitFullscreen(object sender, EventArgs e)
        {
            _element.IsFullscreen = false;
        }

        private async Task SetupExitFullScreenButton()
        {
            // Removing before adding keeps one handler when this runs again for a rebuilt player.
            _exitFullscreenButton = _fullScreenPlayerView.FindViewById<ImageButton>(Resource.Id.fullscreenbutton);
            _exitFullscreenButton.Background = null;
            _exitFullscreenButton.Click -= HandleExitFullscreen;
            _exitFullscreenButton.Click += HandleExitFullscreen;
            FontImageSource fontImageSource = new FontImageSource
            {
                FontFamily = Styles.ThriveIconFontFamily, Color = Xamarin.Forms.Color.White, Glyph = "\ue83c"
            };
            // The icon is a white glyph from the icon font, rendered to a bitmap asynchronously.
            Bitmap icon = await _fontImageSourceHandler.LoadImageAsync(fontImageSource, _context);
            _exitFullscreenButton.SetImageBitmap(icon);
        }

        private async Task SetControlIcon(int resourceId, string glyph)
        {
            FontImageSource fontImageSource = new FontImageSource
            {
                FontFamily = Styles.ThriveIconFontFamily, Color = Xamarin.Forms.Color.White, Glyph = glyph
            };
            Bitmap icon = await _fontImageSourceHandler.LoadImageAsync(fontImageSource, _context);
            // One bitmap serves both views; clearing the background leaves only the glyph visible.
            ImageButton playButton = _playerView.FindViewById<ImageButton>(resourceId);
            playButton.Background = null;
            playButton.SetImageBitmap(icon);
            playButton = _fullScreenPlayerView.FindViewById<ImageButton>(resourceId);
            playButton.Background = null;
            playButton.SetImageBitmap(icon);
        }

        #endregion
    }
}
