/*
 * Renders the shared CircleImage as a circle on Android, reusing TabImageViewRenderer's image
 * loading. Each draw clips the image to a circle over a soft background fill, then strokes a ring
 * in the element's stroke colour. If the element asks for a drop shadow, an oval outline provider
 * and an elevation give the circle a matching round shadow. On Android 6 and later, each size
 * change installs an oval-masked ripple as the foreground.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZendaLio.Forms.Views;
using ZendaLio.Droid.Views;
using Xamarin.Forms.Platform.Android;
using VS = ZendaLio.Forms.Views.Styles;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.CircleImage), typeof(ZendaLio.Droid.Renderers.CircleImageRenderer))]

namespace ZendaLio.Droid.Renderers
{
    public class CircleImageRenderer : TabImageViewRenderer
    {
        public CircleImageRenderer(Context context)
            : base(context)
        {
        }

        protected override bool DrawChild(Canvas canvas, View child, long drawingTime)
        {
            try
            {
                // The radius fits the smaller side and is pulled in by half the stroke so the ring
                // stays inside the view. For a 200x150 view with a 2 dp stroke at density 3, the
                // stroke is 6 px and the radius is 75 - 3 = 72.
                var radius = Math.Min(Width, Height) / 2;
                var strokeWidth = (Element as CircleImage).StrokeWidth;

                var metrics = Context.Resources.DisplayMetrics;
                var strokeWidthPixel = Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, strokeWidth, metrics);
                radius -= (int)strokeWidthPixel / 2;

                var circlePath = new Path();
                circlePath.AddCircle(Width / 2, Height / 2, radius, Path.Direction.Ccw);
                // Save and Restore limit the clip to the fill and the child, so the ring drawn
                // afterwards is not clipped and shows at full width.
                canvas.Save();
                canvas.ClipPath(circlePath);
                canvas.DrawColor(VS.SoftBackgroundColor.ToAndroid());

                var result = base.DrawChild(canvas, child, drawingTime);
                canvas.Restore();

                circlePath = new Path();
                circlePath.AddCircle(Width / 2, Height / 2, radius, Path.Direction.Ccw);
                var paint = new Paint() { AntiAlias = true, StrokeWidth = strokeWidthPixel, Color = (Element as CircleImage).StrokeColor.ToAndroid() };
                paint.SetStyle(Paint.Style.Stroke);
                canvas.DrawPath(circlePath, paint);

                paint.Dispose();
                circlePath.Dispose();

                return result;
            }
            catch (Exception)
            {
            }

            // Any failure while drawing is swallowed, and the method then returns false, which
            // reports that no invalidation was requested.
            return false;
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.Image> e)
        {
            base.OnElementChanged(e);

            // Runs only on first attach. The outline provider makes the elevation shadow an oval
            // instead of the view's rectangle.
            if (e.OldElement == null && ((Element as CircleImage).EnableDropShadow))
            {
                OutlineProvider = new CircleOutlineProvider();
                Elevation = 10.0f; //this will add a shadow
            }
        }

        // Fix for circle image themed ripple not cut off
        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);

            // Add ripple in constructor caused tap animation issue
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                // A null element yields null, which is not equal to false, so no ripple is set.
                // The oval mask is sized to the new width and height so the ripple stays inside
                // the circle.
                if ((Element as CircleImage)?.DisableRipple == false)
                {
                    ShapeDrawable shapeDrawable = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.OvalShape());
                    shapeDrawable.SetIntrinsicWidth(w);
                    shapeDrawable.SetIntrinsicHeight(h);

                    RippleDrawable drawable = new RippleDrawable(Android.Content.Res.ColorStateList.ValueOf(Android.Graphics.Color.LightGray), null, shapeDrawable);
                    Foreground = drawable;
                }
            }
        }
    }

    /// <summary>
    /// Supplies the drop-shadow outline as an oval that fills the view's full bounds.
    /// </summary>
    class CircleOutlineProvider : ViewOutlineProvider
    {
        public override void GetOutline(View view, Outline outline)
        {
            outline.SetOval(0, 0, view.Width, view.Height);
        }
    }
}
