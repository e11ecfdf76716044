/*
 * When the effect is attached, applies the Amount of the element's first LineHeightEffect as extra
 * line spacing on a native text view.
 */
using System.Linq;
using Android.Graphics;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ZendaLio.Forms.Effects;

[assembly: Xamarin.Forms.ExportEffect(typeof(ZendaLio.Droid.Effects.LineHeightEffect), ZendaLio.Droid.Effects.Constants.LineHeightEffect)]

namespace ZendaLio.Droid.Effects
{
    public class LineHeightEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            var label = Control as TextView;
            if (label != null)
            {
                var effect = Element.Effects.OfType<Forms.Effects.LineHeightEffect>().First();
                // Amount is added in pixels to each line's height. The multiplier stays at 1, so
                // the font's own spacing is not scaled.
                label.SetLineSpacing(effect.Amount, 1f);
            }
        }

        protected override void OnDetached()
        {
        }
    }
}
