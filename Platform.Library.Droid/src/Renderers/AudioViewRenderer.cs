/*
 * Renders an audio item as an ExoPlayer PlayerView inside a black RelativeLayout, while playback
 * itself runs in BackgroundAudioPlayerService. BaseDroidRenderer drives AudioViewRendererImpl:
 * CreateOrConfigureControl inflates and styles the player, then ConfigureElement hooks the control
 * dispatcher and starts the track through SetSource. SetSource runs again on every Source change.
 * On the main thread it stops any current player, hands the track to the service, then starts and
 * binds it. It waits for the service's OnCreated event before attaching the shared player to this
 * view. Featured artwork is fetched once per URL and kept in a static bitmap cache shared by every
 * instance.
 */
using Platform.Library.Droid.BackgroundMedia;
using Android.Content;
using Android.Support.V4.Media.Session;
using Android.Views;
using Android.Widget;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.UI;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable;
using ZendaLio.Portable.Models;
using ZendaLio.Forms.Views;
using Platform.Library.Droid.Extensions;
using ZendaLio.Forms.Resources.Fonts;
using Platform.Library.Droid.Services;
using RelativeLayout = Android.Widget.RelativeLayout;

[assembly: ExportRenderer(typeof(AudioView), typeof(Platform.Library.Droid.Renderers.AudioViewRenderer))]

namespace Platform.Library.Droid.Renderers
{
    /// <summary>
    /// Thin wrapper; the work is done by AudioViewRendererImpl, which BaseDroidRenderer calls for
    /// element changes, property changes, drawing and disposal.
    /// </summary>
    public class AudioViewRenderer : BaseDroidRenderer<AudioView, RelativeLayout>
    {
        public AudioViewRenderer(Context context) : base(context, new AudioViewRendererImpl(context))
        {
        }
    }

    public class AudioViewRendererImpl : DroidRendererImpl<AudioView, RelativeLayout>, IMediaRenderer
    {
        /// <summary>
        /// The wrapper that becomes the native control; it holds _playerView, which fills it and is
        /// centred.
        /// </summary>
        private RelativeLayout _playerViewRelativeLayout;
        private ImageView _featuredImageView;
        /// <summary>
        /// Created in CreateOrConfigureControl, which runs before ConfigureElement, SetSource and
        /// OnDraw use it.
        /// </summary>
        private PlayerView _playerView;
        private AudioView _element;
        private Context _context;
        /// <summary>
        /// Both services are resolved from the container when the impl is constructed, so they must
        /// be registered before any AudioView is rendered.
        /// </summary>
        private readonly ZendaLio.Portable.Services.IMainThreadService _mainThreadService = Container.Instance.Retrieve<ZendaLio.Portable.Services.IMainThreadService>();
        private readonly ZendaLio.Portable.Services.ITabApiService _apiService = Container.Instance.Retrieve<ZendaLio.Portable.Services.ITabApiService>();

        // Extremely simple in-memory image cache - not expected to be large, hence no cache size management
        private static System.Collections.Generic.Dictionary<string, Android.Graphics.Bitmap> _iconCache = new System.Collections.Generic.Dictionary<string, Android.Graphics.Bitmap>();

        public AudioViewRendererImpl(Context context)
        {
            _context = context;
        }

        protected override AudioView ConfigureElement(AudioView newElement, RelativeLayout control)
        {
            // Dispatcher implements IControlDispatcher which will be used to listen to fast forward and rewind control events.
            var customControlDispatcher = new Platform.Library.Droid.BackgroundMedia.Dispatcher(this, newElement);
            // _playerView already exists here because Initialise calls CreateOrConfigureControl
            // before ConfigureElement.
            _playerView.SetControlDispatcher(customControlDispatcher);

            // Starts the initial Source; later Source changes reach the same method through
            // HandlePropertyChanged.
            SetSource(newElement);

            _element = newElement;

            return newElement; 
        }

        /// <summary>
        /// The incoming control is ignored and a new layout is built; because it differs from the
        /// renderer's Control, BaseDroidRenderer installs it with SetNativeControl.
        /// </summary>
        protected override RelativeLayout CreateOrConfigureControl(RelativeLayout control)
        {
            var relativeParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent); ;
            relativeParams.AddRule(LayoutRules.CenterInParent);

            var inflater = LayoutInflater.From(_context);
            var view = inflater.Inflate(Resource.Layout.audio_player, null, false);

            // The inflated view has no parent, so RootView is the view itself; the audio_player
            // layout's root must therefore be a PlayerView, or the next line throws on null.
            _playerView = view.RootView as PlayerView;
            _playerView.LayoutParameters = relativeParams;

            // The playerViewRelativeLayout will contain the _playerView which will have the correct dimensions
            _playerViewRelativeLayout = new RelativeLayout(_context)
            {
                LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
            };
            _playerViewRelativeLayout.SetBackgroundColor(Android.Graphics.Color.Black);

            _playerView.SetShutterBackgroundColor((int)Android.Graphics.Color.Transparent);
            _playerViewRelativeLayout.AddView(_playerView);
            // A timeout of 0 means the controller never hides on its own; with auto-show on and
            // hide-on-touch off it stays visible.
            _playerView.ControllerShowTimeoutMs = 0;
            _playerView.ControllerAutoShow = true;
            _playerView.ControllerHideOnTouch = false;
            _playerView.ShowController();

            // Set the fastForwardIncrementMs and rewindIncrementMs
            var mediaControlJumpIntervalMs = 15000;
            // 15000 ms makes each fast-forward or rewind press jump 15 seconds.
            _playerView.SetFastForwardIncrementMs(mediaControlJumpIntervalMs);
            _playerView.SetRewindIncrementMs(mediaControlJumpIntervalMs);

            // Bandaid workaround for using _playerView.FindViewById instead of playerViewRelativeLayout
            // Theoretically accessing _playerView.FindViewById should work as _playerView is added/attached to the playerViewRelativeLayout
            // However, issues were encountered where _playerView.FindViewById returns null
            _featuredImageView = _playerView.FindViewById<ImageView>(Resource.Id.featuredImageView);

            // Fonts
            Android.Graphics.Typeface fontBold = DroidFontHelpers.FontNameToTypeface(FontHelpers.LatoBold);
            Android.Graphics.Typeface fontSemibold = DroidFontHelpers.FontNameToTypeface(FontHelpers.LatoSemibold);

            _playerView.FindViewById<TextView>(Resource.Id.audioTitleLabel).SetTypeface(fontBold, Android.Graphics.TypefaceStyle.Normal);
            _playerView.FindViewById<TextView>(Resource.Id.exo_position).SetTypeface(fontSemibold, Android.Graphics.TypefaceStyle.Normal);
            _playerView.FindViewById<TextView>(Resource.Id.exo_duration).SetTypeface(fontSemibold, Android.Graphics.TypefaceStyle.Normal);

            // Each icon is set asynchronously and not awaited, so this method returns before the
            // button icons are in place; the glyph strings are passed as given.
            _playerView.SetImageButtonIcon(_context, Resource.Id.exo_rew, "\uE844", Xamarin.Forms.Color.White).FireAndForgetSafeAsync();
            _playerView.SetImageButtonIcon(_context, Resource.Id.exo_play, "\uE82B", Xamarin.Forms.Color.White).FireAndForgetSafeAsync();
            _playerView.SetImageButtonIcon(_context, Resource.Id.exo_pause, "\uE816", Xamarin.Forms.Color.White).FireAndForgetSafeAsync();
            _playerView.SetImageButtonIcon(_context, Resource.Id.exo_ffwd, "\uE845", Xamarin.Forms.Color.White).FireAndForgetSafeAsync();
            _playerView.SetImageButtonIcon(_context, Resource.Id.fullscreenbutton, "\uE832", Xamarin.Forms.Color.White).FireAndForgetSafeAsync();

            return _playerViewRelativeLayout;
        }

        public override void OnDraw(global::Android.Graphics.Canvas canvas)
        {
            // BaseDroidRenderer calls this before the base draw, so the artwork view's background
            // is reapplied on every draw of the renderer.
            _featuredImageView.SetBackgroundColor(Styles.SoftBackgroundColor.ToAndroid());
            base.OnDraw(canvas);
        }

        public override void HandlePropertyChanged(string propertyName, AudioView element, RelativeLayout control, System.Action basePropertyChangedHandler)
        {
            // Only Source changes are acted on; basePropertyChangedHandler is never invoked, so
            // the base renderer does not see this element's property changes.
            if (propertyName == nameof(AudioView.Source))
            {
                SetSource(element);
            }
        }

        // Call this when lorbedor is force closed or exited to remove the event listeners
        public override void Cleanup(AudioView oldElement, RelativeLayout control)
        {
            base.Cleanup(oldElement, control);
            // Removes a subscription left by SetSource if the service has not yet raised
            // OnCreated, so the event cannot later attach a player to this renderer's view.
            BackgroundAudioPlayerService.OnCreated -= HandlePlayerCreated;
        }

        public void SetSource(MediaView element)
        {
            if (element?.Source != null)
            {
                // The played command fires whenever a Source exists, before and apart from the
                // main-thread work that starts the service.
                element.PlayedCommand?.Execute(ContentType.Audio);
            }

            // this is hacky - I'm not sure when renderer.SetSource is called
            // and the service may not have been instantiated when that method is called
            string featuredImageUrl = Container.Instance.Retrieve<ZendaLio.Portable.Cache.ICacheContext>().AppendTokenToUrl(element?.FeaturedImageUrl?.ToString());

            // Everything below runs later on the main thread, so SetSource returns before playback
            // starts; featuredImageUrl is computed on the calling thread.
            _mainThreadService.BeginInvokeOnMainThread(() =>
            {
                // Unsubscribing first stops repeated SetSource calls from stacking handlers,
                // including when the new source turns out to be empty.
                BackgroundAudioPlayerService.OnCreated -= HandlePlayerCreated;
                var title = element?.Filename;
                var description = element?.Description; 
                var source = element?.Source?.ToString();

                // if the PlayerInstance already exists, stop playing the previous station
                if (BackgroundAudioPlayerService.PlayerInstance != null)
                {
                    // PlayerInstance is reached through the type, so this stops whatever track any
                    // AudioView last started.
                    BackgroundAudioPlayerService.PlayerInstance.Stop();
                }

                // quit if template does not set Source
                if (string.IsNullOrEmpty(source))
                {
                    // Returning here skips the finally block below, so an empty Source stops
                    // playback but leaves the previous title and artwork on screen.
                    return;
                }

                // The track is set before the service starts, and the handler is attached before
                // the start call, so an OnCreated raised by the new service is caught.
                BackgroundAudioPlayerService.SetTrack(source, title, description, featuredImageUrl); 
                BackgroundAudioPlayerService.OnCreated += HandlePlayerCreated;

                var intent = new Intent(_context, typeof(BackgroundAudioPlayerService));
                try
                {
                    _context.StartService(intent);
                    _context.BindService(intent, new BackgroundAudioServiceConnection(_context, title, description), Bind.Important);
                }
                catch (System.Exception)
                {
                    // StartService can throw when lorbedor is in the background on newer Android
                    // versions; this falls back to a foreground service start.
                    Com.Google.Android.Exoplayer2.Util.Util.StartForegroundService(_context, intent);
                }
                finally
                {
                    // Runs whether the start succeeded, fell back or threw again, so the title and
                    // artwork always follow a non-empty source.
                    _playerView.FindViewById<TextView>(Resource.Id.audioTitleLabel).Text = title;
                    LoadFeaturedImageIntoDefaultArtwork(featuredImageUrl).FireAndForgetSafeAsync();
                }

            });
        }

        private void HandlePlayerCreated(object sender, System.EventArgs e)
        {
            // One-shot: the handler removes itself, so each later service creation needs a fresh
            // subscription from SetSource.
            BackgroundAudioPlayerService.OnCreated -= HandlePlayerCreated;

            // Attaching the service's player lets this view's controls show and drive the
            // background playback.
            _playerView.Player = BackgroundAudioPlayerService.PlayerInstance;
        }

        private async System.Threading.Tasks.Task LoadFeaturedImageIntoDefaultArtwork(string bitmapUrl)
        {
            // Code here should be in the renderer, but featuredImageView is slow to instantiate and then has nothing to draw at start up.
            // Need to find out a way to update the imageview and get it to redraw.
            var featuredImageView = _playerView.FindViewById<ImageView>(Resource.Id.featuredImageView);
            Android.Graphics.Bitmap image;
            // Cache hit: the stored bitmap is shown at once with no network call.
            if (_iconCache.TryGetValue(bitmapUrl, out image))
            {
                featuredImageView.SetImageBitmap(image);
                return;
            }

            // Cache miss: the image bytes come from the API service.
            var featuredImageBuffer = await _apiService.GetImage(bitmapUrl);

            // Rgb565 stores 2 bytes per pixel with no alpha instead of 4, so a 1000x1000 image
            // takes about 2 MB rather than 4 MB in the cache.
            Android.Graphics.Bitmap bitmapMain = await Android.Graphics.BitmapFactory.DecodeByteArrayAsync(featuredImageBuffer, 0, featuredImageBuffer.Length, new Android.Graphics.BitmapFactory.Options() { InPreferredConfig = Android.Graphics.Bitmap.Config.Rgb565 });

            // If two loads for the same URL overlap, TryAdd keeps the first bitmap; the later one
            // is still shown but not cached.
            _iconCache.TryAdd(bitmapUrl, bitmapMain);

            featuredImageView.SetImageBitmap(bitmapMain);
        }
    }
}
