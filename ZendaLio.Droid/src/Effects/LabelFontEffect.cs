/*
 * Applies a custom font to a native TextView when the matching Forms label font effect is present.
 * The font is loaded once, at attach time, from the app's assets, so later changes to the effect's
 * family or style are not picked up.
 */
using System.Linq;
using Android.Graphics;
using Android.Widget;
using Plugin.CurrentActivity;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportEffect(typeof(ZendaLio.Droid.Effects.LabelFontEffect), ZendaLio.Droid.Effects.Constants.LabelFontEffect)]

namespace ZendaLio.Droid.Effects
{
    public class LabelFontEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            if (Control is TextView textview)
            {
                var fontEffect = (ZendaLio.Forms.Effects.LabelFontEffect)Element.Effects.FirstOrDefault(e => e is ZendaLio.Forms.Effects.LabelFontEffect);
                if (fontEffect != null)
                {
                    var family = fontEffect.FontFamily;
                    var style = fontEffect.FontStyle;
                    // Example: family "Sans" and style "Bold" give "Fonts/Sans/Sans-Bold.ttf".
                    var path = "Fonts/" + family + "/" + family + "-" + style + ".ttf";
                    var typeface = Typeface.CreateFromAsset(CrossCurrentActivity.Current.Activity.Assets, path);
                    // A null typeface leaves the control's current font in place.
                    if (typeface != null)
                    {
                        textview.Typeface = typeface;
                    }
                }
            }
        }

        protected override void OnDetached()
        {
        }
    }
}
