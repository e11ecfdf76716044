/*
 * When the element carries the shared RoundedRectShadowEffect, gives its native control a
 * pill-shaped outline and sets both elevation and translation Z to 10, so Android casts a matching
 * shadow. Detaching leaves these settings in place.
 */
using Android.Graphics;
using Android.Views;
using RoundedRectShadowEff = ZendaLio.Forms.Effects.RoundedRectShadowEffect;
using ZendaLio.Droid.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using System.Linq;

[assembly: ExportEffect (typeof (RoundedRectShadowEffect), Constants.RoundedRectShadowEffect)]

namespace ZendaLio.Droid.Effects
{
    public class RoundedRectShadowEffect : PlatformEffect
    {
        protected override void OnAttached ()
        {
            var effect = Element.Effects.OfType<RoundedRectShadowEff> ().FirstOrDefault ();

            if (effect != null) {
                var view = Control;
                if (view != null) {
                    view.OutlineProvider = new HalfHeightRoundedRectOutlineProvider ();
                    view.Elevation = 10f;
                    view.TranslationZ = 10f;
                }
            }
        }

        class HalfHeightRoundedRectOutlineProvider : ViewOutlineProvider
        {
            public override void GetOutline (Android.Views.View view, Outline outline)
            {
                // A corner radius of half the height makes the ends fully round; a 200x40 view
                // gets a radius of 20.
                outline.SetRoundRect (0, 0, view.Width, view.Height, view.Height / 2);
            }
        }

        protected override void OnDetached ()
        {
        }
    }
}
