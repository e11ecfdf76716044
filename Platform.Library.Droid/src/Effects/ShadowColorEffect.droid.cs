/*
 * Registers an Android effect in the ZendaLio group that tints a control's outline shadows with
 * the shared style colour. On attach, it sets the ambient and spot shadow colours only when the
 * element carries the matching cross-platform effect and the device runs API level 28 (P) or
 * later. Detaching leaves the colours as they are.
 */
[assembly: Xamarin.Forms.ResolutionGroupName("ZendaLio")]
[assembly: Xamarin.Forms.ExportEffect(typeof(Platform.Library.Droid.Effects.ShadowColorEffect), "ShadowColorEffect")]

namespace Platform.Library.Droid.Effects
{
    using System.Linq;
    using Android.Graphics;
    using Android.OS;
    using Xamarin.Forms.Platform.Android;
    using ZendaLio.Forms.Effects;
    using ZendaLio.Forms.Views;

    /// <summary>
    ///     An Android implementation of <see cref="ZendaLio.Forms.Effects.ShadowColorEffect" />.
    /// </summary>
    public sealed class ShadowColorEffect : PlatformEffect
    {
        /// <summary>
        ///     The shadow color.
        /// </summary>
        private static Color shadowColor = Styles.ShadowColor.ToAndroid();

        /// <summary>
        ///     Indicates that the shadow color should be applied.
        /// </summary>
        public static bool Apply = (int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.P;

        /// <inheritdoc />
        protected override void OnAttached()
        {
            // Confirms that the element lists the cross-platform effect before the native control
            // is touched.
            var effect = Element.Effects.OfType<ZendaLio.Forms.Effects.ShadowColorEffect>().FirstOrDefault();
            if (effect != null && Apply)
            {
                // Both outline shadow colours are set, so the ambient and spot shadows share one
                // tint.
                Control.SetOutlineAmbientShadowColor(shadowColor);
                Control.SetOutlineSpotShadowColor(shadowColor);
            }
        }

        /// <inheritdoc />
        protected override void OnDetached()
        {
        }
    }
}
