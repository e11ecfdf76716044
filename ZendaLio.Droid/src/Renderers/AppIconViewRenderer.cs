/*
 * Renders an AppIconView on Android by loading its icon from a mipmap and wrapping it in a
 * RoundedImageView. For adaptive icons, the foreground layer is drawn onto a square bitmap kept in
 * _bitmap, with the adaptive background colour behind it. Other drawables are shown as they are,
 * clipped to a circle. OnElementChanged builds the control once, and an IconSource change rebuilds
 * it. A Width change copies the width into HeightRequest so the icon stays square. A HasBorder
 * change updates the border and then either reuses _bitmap or rebuilds the control.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Platform.Library.Droid;
using Platform.Library.Droid.Services;
using Platform.Library.Droid.Views;
using ZendaLio.Droid.Renderers;
using ZendaLio.Forms;
using ZendaLio.Forms.Views;
using ZendaLio.Forms.Views.Branding;
using ZendaLio.Forms.Views.Images;
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using ZendaLio.Forms.Views.General;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Switch = Xamarin.Forms.Switch;

[assembly: ExportRenderer(typeof(AppIconView), typeof(AppIconViewRenderer))]
namespace ZendaLio.Droid.Renderers
{
    /// <summary>
    /// Draws an app icon from a mipmap as a rounded image and reports touches to the element.
    /// </summary>
    public sealed class AppIconViewRenderer : ImageRenderer
    {
        /// <summary>
        /// Holds the bitmap drawn for an adaptive icon, or null when the last built control showed
        /// a plain drawable; the HasBorder branch reads it to choose between reusing the image and
        /// rebuilding.
        /// </summary>
        private Bitmap? _bitmap;

        public AppIconViewRenderer(Context context) : base(context)
        {

        }

        /// <summary>
        /// Each touch event passed here, not only a completed tap, calls OnTapped before the base
        /// handling supplies the return value.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent? e)
        {
            (Element as AppIconView)?.OnTapped();
            return base.OnTouchEvent(e);
        }

        private RoundedImageView GetControl(Context context)
        {
            // Without an AppIconView there are no icon settings to read, so a bare rounded view is
            // returned.
            if (Element is not AppIconView)
            {
                return new RoundedImageView(context);
            }

            var fastRoundedImageView = Element as AppIconView;
            // IconSource is resolved by its string form as a mipmap file name.
            var drawable = context.GetDrawableFromMipmapFileName(fastRoundedImageView.IconSource.ToString());
            var adaptiveDrawable = drawable as AdaptiveIconDrawable;
            // Only adaptive icons split into foreground and background layers; any other drawable
            // takes the fallback path below.
            if(adaptiveDrawable is not null)
            {
                var roundedImageView = new RoundedImageView(context)
                {
                    HasBorder = fastRoundedImageView.HasBorder,
                    BorderColor = fastRoundedImageView.StrokeColor.ToAndroid(),
                    BorderWidth = fastRoundedImageView.StrokeWidth * Styles.ScreenDensity,
                    BackgroundColor = (adaptiveDrawable?.Background as ColorDrawable)?.Color ?? Styles.SoftBackgroundColor.ToAndroid(),
                };

                // A square bitmap the width of the view in pixels; for example, 48 dp at density 3
                // gives 144x144.
                int scaled = (int)(fastRoundedImageView.WidthRequest * Styles.ScreenDensity);
                _bitmap = Bitmap.CreateBitmap(scaled, scaled, Bitmap.Config.Argb8888);
                Canvas downsizedCanvas = new Canvas(_bitmap);

                int margin = (int)(Styles.HorizontalMargin * Styles.ScreenDensity);
                // Bounds are widened by the margin on every side, so the foreground is drawn
                // larger and its edges are cropped by the canvas. At density 3 with a margin of
                // 16, the bounds become -48..192.
                adaptiveDrawable?.Foreground.SetBounds(-margin, -margin, scaled + margin, scaled + margin);
                // Draw paints through the canvas into _bitmap, so the bitmap holds the cropped
                // foreground once this returns.
                adaptiveDrawable?.Foreground.Draw(downsizedCanvas);

                // Without a Radius value, the view keeps the default radius of RoundedImageView.
                if (fastRoundedImageView.Radius.HasValue)
                {
                    roundedImageView.Radius = fastRoundedImageView.Radius.Value * Styles.ScreenDensity;
                }
                roundedImageView.SetImageBitmap(_bitmap);

                return roundedImageView;
            }

            // Cleared so a later HasBorder change rebuilds the control rather than reusing a
            // bitmap drawn for an earlier adaptive icon.
            _bitmap = null;
            // The radius is half the width in pixels, which makes the plain icon a circle; for
            // example, 48 dp at density 3 gives a radius of 72.
            var roundedImageViewNoAdaptive = new RoundedImageView(context)
            {
                HasBorder = fastRoundedImageView.HasBorder,
                BorderColor = fastRoundedImageView.StrokeColor.ToAndroid(),
                BorderWidth = fastRoundedImageView.StrokeWidth * Styles.ScreenDensity,
                BackgroundColor = Xamarin.Forms.Color.Transparent.ToAndroid(),
                Radius = (float)(fastRoundedImageView.WidthRequest / 2d) * Styles.ScreenDensity,
            };

            roundedImageViewNoAdaptive.SetImageDrawable(drawable);
            return roundedImageViewNoAdaptive;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Image> e)
        {
            if (e.NewElement != null)
            {
                // The control is built only when none exists yet; later icon changes replace it
                // through OnElementPropertyChanged.
                if (Control == null && Element is AppIconView)
                {
                    var roundedImageView = GetControl(Context);
                    SetNativeControl(roundedImageView);
                }
            }
        }

        protected override void OnElementPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // The drawable and bitmap are both made inside GetControl, so a new IconSource means
            // building and setting a whole new native control.
            if (e.PropertyName == "IconSource")
            {
                var roundedImageView = GetControl(Context);
                SetNativeControl(roundedImageView);
            }
            else if (e.PropertyName == "Width")
            {
                (Element as AppIconView).HeightRequest = (Element as AppIconView).Width;
            }
            else if (e.PropertyName == "HasBorder")
            {
                // This expects Control to be the RoundedImageView that GetControl produced when
                // the element was attached.
                var fastRoundedImageView = Control as RoundedImageView;
                var element = Element as AppIconView;
                fastRoundedImageView.HasBorder = element.HasBorder;
                fastRoundedImageView.BorderColor = element.StrokeColor.ToAndroid();
                // Uses SelectedBorderWidth, not StrokeWidth, when the border is toggled.
                fastRoundedImageView.BorderWidth = element.SelectedBorderWidth * Styles.ScreenDensity;

                // An adaptive icon reuses its drawn bitmap; otherwise the whole control is
                // rebuilt.
                if (_bitmap is not null)
                {
                    fastRoundedImageView.SetImageBitmap(_bitmap);
                }
                else
                {
                    var roundedImage = GetControl(Context);
                    SetNativeControl(roundedImage);
                }
            }
        }
    }
}
