/*
 * Restyles a native Android button that carries the Forms rounded-button effect. It gets a white
 * background with a light gray border and a corner radius equal to the effect's radius scaled by
 * screen density, and its press animation and text shadow are removed.
 */
using System.Linq;
using Android.Widget;
using Xamarin.Forms.Platform.Android;
using ZendaLio.Forms.Effects;
using Xamarin.Forms;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Graphics;
using ZendaLio.Portable.Services;
using Platform.Library.Droid.Services;

[assembly: Xamarin.Forms.ExportEffect(typeof(ZendaLio.Droid.Effects.RoundedButtonEffect), ZendaLio.Droid.Effects.Constants.RoundedButtonEffect)]

namespace ZendaLio.Droid.Effects
{
    public class RoundedButtonEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            var services = new DeviceInfoService();

            if (Control is Android.Widget.Button textview)
            {
                var attribs = Element.Effects.FirstOrDefault(e => e is RoundedButton);

                if (attribs != null)
                {
                    var roundedCorners = (RoundedButton)attribs;
                    var scale = services.PixelDensity();
                    // Example: radius 8 at a density of 2 gives a 16 pixel corner; the stroke
                    // width below is used as given, without scaling.
                    var conversion = roundedCorners.Radius * scale;
                    var strokeWidth = roundedCorners.StrokeWidth;

                    // Clearing the state list animator drops the default elevation change on
                    // press.
                    textview.StateListAnimator = null;
                    GradientDrawable gd = new GradientDrawable();
                    gd.SetColor((int)Android.Graphics.Color.White);
                    gd.SetCornerRadius(conversion);
                    gd.SetStroke( strokeWidth, Android.Graphics.Color.LightGray);
                    // This replaces the whole background, so any previous background drawable is
                    // discarded.
                    textview.SetBackground(gd);

                    textview.SetShadowLayer(0, 0, 0, Android.Graphics.Color.Transparent);
                }
            }
        }
        protected override void OnDetached()
        {
        }
    }
}
