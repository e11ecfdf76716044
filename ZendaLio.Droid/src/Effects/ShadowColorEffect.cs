/*
 * Tints a view's outline shadow with the app's shared shadow colour when the shared
 * ShadowColorEffect is attached to the element. The colour and the platform check are each
 * computed once, in static fields.
 */
using System.Linq;
using Android.Graphics;
using Android.OS;
using ZendaLio.Forms.Effects;
using ZendaLio.Forms.Views;
using Xamarin.Forms.Platform.Android;
using VS = ZendaLio.Forms.Views.Styles;

namespace ZendaLio.Droid.Effects
{
    public class ShadowColorEffect : PlatformEffect
    {
        static Android.Graphics.Color shadowColor = Styles.ShadowColor.ToAndroid();

        /// <summary>
        /// Outline shadow colours can only be set on Android 9 (API 28) and later, so older devices
        /// keep the default shadow.
        /// </summary>
        static bool _apply = (int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.P;

        protected override void OnAttached()
        {
            var effect = Element.Effects.OfType<Forms.Effects.ShadowColorEffect>().FirstOrDefault();

            if (effect != null)
            {
                if (_apply)
                {
                    Control.SetOutlineAmbientShadowColor(shadowColor);
                    Control.SetOutlineSpotShadowColor(shadowColor);
                }
            }
        }

        protected override void OnDetached()
        {
        }
    }
}
