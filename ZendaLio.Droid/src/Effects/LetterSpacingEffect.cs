/*
 * Copies the Amount of the element's shared LetterSpacingEffect onto the native TextView's
 * LetterSpacing when the effect attaches. Controls that are not TextView are left alone.
 */
using System.Linq;
using Android.Widget;
using ZendaLio.Forms.Effects;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportEffect(typeof(ZendaLio.Droid.Effects.LetterSpacingEffect), ZendaLio.Droid.Effects.Constants.LetterSpacingEffect)]

namespace ZendaLio.Droid.Effects
{
    public class LetterSpacingEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            var textView = Control as TextView;

            if (textView != null)
            {
                // First throws if the element has no LetterSpacingEffect.
                var effect = Element.Effects.OfType<ZendaLio.Forms.Effects.LetterSpacingEffect>().First();
                // Android measures letter spacing in ems, not points.
                textView.LetterSpacing = effect.Amount;
            }
        }

        /// <summary>
        /// Detaching leaves the letter spacing as it was set.
        /// </summary>
        protected override void OnDetached()
        {
        }
    }
}
