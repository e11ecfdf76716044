using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Util;
using Android.Widget;
using Platform.Library.Droid.Services;
using Android.Content.Res;
using Com.Google.Android.Exoplayer2.UI;
using System.Threading.Tasks;
using Android.Views;
using Xamarin.Forms;
using ZendaLio.Forms.Resources.Fonts;
using ZendaLio.Portable;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using ZendaLio.Forms.Views;
using Platform.Library.Droid.Extensions;
using ZendaLio.Droid.Renderers;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Source;
using System.Collections.Generic;
using Xamarin.Forms.Platform.Android;
using RelativeLayout = Android.Widget.RelativeLayout;
using ImageButton = Android.Widget.ImageButton;

namespace ZendaLio.Droid.Renderers
{
    public interface IAudioRenderer
    {
        void SetSource();
    }

    public sealed class AudioViewRenderer : ViewRenderer<AudioView, RelativeLayout>, IAudioRenderer
    {
        /// <summary>
        /// Keep the featured images cached to avoid having to download them every time.
        /// This is a static cache so it will be shared across all the instances.
        /// </summary>
        static Dictionary<string, Bitmap> _iconCache = new Dictionary<string, Bitmap>();

        private readonly ITabApiService _tabApiService;

        private RelativeLayout _playerViewRelativeLayout;
        private ImageView _featuredImageView;
        private PlayerView _playerView;
        public AudioViewRenderer(Context context) : base(context)
        {
            _tabApiService = Container.Instance.Retrieve<ITabApiService>();
        }

        protected override void OnDraw(Canvas canvas)
        {
            // The artwork background is set on every draw; SetWillNotDraw(false) in
            // OnElementChanged is what lets OnDraw run for this view at all.
            _featuredImageView.SetBackgroundColor(Styles.SoftBackgroundColor.ToAndroid());
            base.OnDraw(canvas);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<AudioView> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement != null)
            {
                // Detaching here keeps the static service event from holding this renderer after
                // its element goes away.
                BackgroundAudioPlayerService.OnCreated -= HandlePlayerCreated;
            }
            // The native control is built once; later element changes reuse it.
            if (e.NewElement != null && Control == null)
            {
                var controlDispatcher = new Dispatcher(this);

                // Wrap the view in a relative layout so that we can center the content
                RelativeLayout.LayoutParams playerViewLayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                playerViewLayoutParameters.AddRule(LayoutRules.CenterInParent);
                playerViewLayoutParameters.Width = ViewGroup.LayoutParams.MatchParent;
                playerViewLayoutParameters.Height = ViewGroup.LayoutParams.MatchParent;

                _playerView = LayoutInflater.From(Context).Inflate(Resource.Layout.AudioPlayerView, null, false).RootView as PlayerView;
                _playerView.LayoutParameters = playerViewLayoutParameters;
                // Create and add the wrapper layout
                RelativeLayout.LayoutParams layout = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                _playerViewRelativeLayout = new RelativeLayout(Context)
                {
                    LayoutParameters = layout
                };
                _playerViewRelativeLayout.SetBackgroundColor(global::Android.Graphics.Color.Black);
                // Override teh background color to be transparent to mask out the loading icon.
                _playerView.SetShutterBackgroundColor(global::Android.Graphics.Color.Transparent.ToArgb());

                // The wrapper's own LayoutParams center the player view; the player view fills it
                // because width and height are both MatchParent.
                _playerViewRelativeLayout.AddView(_playerView);
                _playerView.SetControlDispatcher(controlDispatcher);
                // A timeout of zero, together with ControllerHideOnTouch off, keeps the controls
                // on screen at all times instead of fading them after inactivity.
                _playerView.ControllerShowTimeoutMs = 0;
                _playerView.ControllerAutoShow = true;
                _playerView.ControllerHideOnTouch = false;
                _playerView.ShowController();

                // Fast forward and rewind both step by 15000 ms, so each press moves 15 seconds.
                int intervalInMs = 15000;
                _playerView.SetFastForwardIncrementMs(intervalInMs);
                _playerView.SetRewindIncrementMs(intervalInMs);

                _featuredImageView = _playerView.FindViewById<ImageView>(global::ZendaLio.Droid.Resource.Id.exo_artwork);

                // Set the controls to use the correct fonts.
                Typeface latoBoldFont = DroidFontHelpers.FontNameToTypeface(FontHelpers.LatoBold);
                Typeface latoSemiBoldFont = DroidFontHelpers.FontNameToTypeface(FontHelpers.LatoSemibold);
                _playerView.FindViewById<TextView>(global::ZendaLio.Droid.Resource.Id.exo_title).SetTypeface(latoBoldFont, TypefaceStyle.Normal);
                _playerView.FindViewById<TextView>(global::ZendaLio.Droid.Resource.Id.exo_duration).SetTypeface(latoSemiBoldFont, TypefaceStyle.Normal);
                _playerView.FindViewById<TextView>(global::ZendaLio.Droid.Resource.Id.exo_position).SetTypeface(latoSemiBoldFont, TypefaceStyle.Normal);
                // Set the icons.
                TaskUtilities.FireAndForgetSafeAsync(SetControlIcon(global::ZendaLio.Droid.Resource.Id.exo_prev, "\uE844"));
                TaskUtilities.FireAndForgetSafeAsync(SetControlIcon(global::ZendaLio.Droid.Resource.Id.exo_pause, "\uE82B"));
                TaskUtilities.FireAndForgetSafeAsync(SetControlIcon(global::ZendaLio.Droid.Resource.Id.exo_play, "\uE816"));
                TaskUtilities.FireAndForgetSafeAsync(SetControlIcon(global::ZendaLio.Droid.Resource.Id.exo_next, "\uE845"));
                TaskUtilities.FireAndForgetSafeAsync(SetControlIcon(global::ZendaLio.Droid.Resource.Id.exo_rew, "\uE832"));

                SetNativeControl(_playerViewRelativeLayout);

                SetSource();
                // SetSource needs _playerView, so it must come after the view is inflated and
                // found.
                SetWillNotDraw(false);
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == nameof(Element.Source))
            {
                SetSource();
            }
        }

        /// <summary>
        /// Tiggers a load in from the native player
        /// </summary>
        public void SetSource()
        {
            // A play is reported each time a non-null source is set, including reloads triggered
            // from the dispatcher.
            if (Element.Source != null)
            {
                Element.PlayedCommand?.Execute(ContentType.Audio);
            }

            // Ensure there's never more than one handler attached to this event.
            BackgroundAudioPlayerService.OnCreated -= HandlePlayerCreated;

            // Stop the background media player so we don't have multiple players attempting to be the one controlling the service.
            if(BackgroundAudioPlayerService.PlayerInstance != null)
            {
                // Only one player may drive the service, so any existing instance is stopped
                // before a new track is set.
                BackgroundAudioPlayerService.PlayerInstance.Stop();
            }
            
            string title = Element.Filename;
            string description = Element.Description;
            string featuredImage = Element?.FeaturedImageUrl == null ? null : Element?.FeaturedImageUrl?.ToString();

            // SetTrack must come before the service starts, so that the service picks up this
            // track, title, description and image when it creates its player.
            BackgroundAudioPlayerService.SetTrack(Element?.Source == null ? null : Element?.Source?.ToString(), title, description, featuredImage);
            BackgroundAudioPlayerService.OnCreated += HandlePlayerCreated;
            Intent startServiceIntent = new Intent(Context, typeof(BackgroundAudioPlayerService));
            // Starting as a foreground service keeps playback running while lorbedor is in the
            // background.
            Com.Google.Android.Exoplayer2.Util.Util.StartForegroundService(Context, startServiceIntent);

            // Initial load
            _playerView.FindViewById<TextView>(global::ZendaLio.Droid.Resource.Id.exo_title).Text = title;

            TaskUtilities.FireAndForgetSafeAsync(LoadFeaturedImageIntoDefaultArtwork(featuredImage));
        }

        /// <summary>
        /// Listen for the player to finish being created.
        /// </summary>
        /// <param name="sendera"></param>
        /// <param name="e"></param>
        void HandlePlayerCreated(object sendera, EventArgs e)
        {
            // Remove listener
            BackgroundAudioPlayerService.OnCreated -= HandlePlayerCreated;
            // Attach only once the service has created its instance; until then the view has no
            // player and play presses go through the dispatcher's reload path.
            _playerView.Player = BackgroundAudioPlayerService.PlayerInstance;

        }

        /// <summary>
        /// Cache hits are applied at once; misses fetch bytes, decode them off the UI thread and
        /// then cache the result.
        /// </summary>
        private async Task LoadFeaturedImageIntoDefaultArtwork(string bitmapUrl)
        {
            ImageView featuredImageView = _playerView.FindViewById<ImageView>(global::ZendaLio.Droid.Resource.Id.exo_artwork);

            // A missing image URL leaves the artwork view as it is.
            if (string.IsNullOrEmpty(bitmapUrl))
            {
                return;
            }

            // Load the image if we don't have a cache entry for it.
            if (_iconCache.ContainsKey(bitmapUrl))
            {
                featuredImageView.SetImageBitmap(_iconCache[bitmapUrl]);
                return;
            }

            var bytes = await _tabApiService.GetImage(bitmapUrl);

            // Rgb565 uses two bytes per pixel instead of four, halving the memory each cached
            // bitmap holds at the cost of alpha and colour depth.
            var options = new BitmapFactory.Options()
            {
                InPreferredConfig = Bitmap.Config.Rgb565
            };
            var image = await BitmapFactory.DecodeByteArrayAsync(bytes, 0, bytes.Length, options);
            
            // Add to the static cache
            _iconCache.TryAdd(bitmapUrl, image);

            featuredImageView.SetImageBitmap(image);
        }

        /// <summary>
        /// Loads in the glyph from the embedded resources.
        /// </summary>
        /// <param name="resourceId"></param>
        /// <param name="glyph"></param>
        /// <returns></returns>
        private async Task SetControlIcon(int resourceId, string glyph)
        {
            // Draw image
            var drawable = (new FontImageSource()
            {
                FontFamily = Forms.Views.Styles.ThriveIconFontFamily,
                Color = Xamarin.Forms.Color.White,
                Glyph = glyph
            });
            // Each icon is rendered white from the icon font to a bitmap and placed on the
            // matching control button; the five calls run independently of each other.
            global::Android.Graphics.Bitmap drawableBitmap = await drawable.GetBitmap(Context);
            _playerView.FindViewById<ImageButton>(resourceId).SetImageBitmap(drawableBitmap);
        }

        /// <summary>
        /// Hooked into the controls to stop them once the player view finishes loading.
        /// </summary>
        public class Dispatcher : DefaultControlDispatcher
        {
            /// <summary>
            /// Held through the interface so the dispatcher can trigger a reload without depending
            /// on the renderer type.
            /// </summary>
            private readonly IAudioRenderer _renderer;
            public Dispatcher(IAudioRenderer renderer)
            {
                _renderer = renderer;
            }

            public override bool DispatchSetPlayWhenReady(IPlayer p0, bool p1)
            {
                // If the playback isn't ready, force a redraw because the player hasn't been instantiated.
                if (BackgroundAudioPlayerService.PlayerInstance == null) {
                    // With no player from the service yet, a play press restarts the source and
                    // reports the play as not dispatched; the next press after the service raises
                    // OnCreated goes through to the player.
                    _renderer.SetSource();
                    return false;
                }

                return base.DispatchSetPlayWhenReady(p0, p1);
            }
        }

    }
}
