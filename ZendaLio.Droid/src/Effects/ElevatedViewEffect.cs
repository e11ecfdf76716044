/*
 * Raises the element's native container to the elevation set on the shared ElevatedViewEffect in
 * the element's effects, and gives it a rectangular outline so Android draws a shadow. Nothing
 * happens if the container or a matching effect is missing. Detaching leaves the elevation in
 * place.
 */
using Android.Graphics;
using Android.Views;
using System.Linq;
using ZendaLio.Forms.Effects;
using ZendaLio.Droid.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportEffect (typeof (ZendaLio.Droid.Effects.ElevatedViewEffect), Constants.ElevatedViewEffect)]

namespace ZendaLio.Droid.Effects
{
    public class ElevatedViewEffect : PlatformEffect
    {
        /// <summary>
        /// The container is elevated rather than the inner control, so the shadow wraps the whole
        /// rendered element.
        /// </summary>
        Android.Views.View ViewToElevate => Container;
        protected override void OnAttached ()
        {
            var effect = (ZendaLio.Forms.Effects.ElevatedViewEffect)Element.Effects.FirstOrDefault (e => e is ZendaLio.Forms.Effects.ElevatedViewEffect);

            if (ViewToElevate != null && effect != null) {
                
                ViewToElevate.OutlineProvider = new RectangleOutlineProvider (effect.Elevation);
                ViewToElevate.Elevation = (float)effect.Elevation;
            }
        }

        protected override void OnDetached()
        {
        }

        class RectangleOutlineProvider : ViewOutlineProvider
        {
            private int _elevationAmount;

            public RectangleOutlineProvider(int elevationAmount)
            {
                _elevationAmount = elevationAmount;
            }

            public override void GetOutline(Android.Views.View view, Outline outline)
            {
                // The outline extends left, up and right by the elevation amount but not downward.
                // For example, an elevation of 8 on a 100x40 view gives the rect (-8, -8, 108,
                // 40).
                outline.SetRect(-_elevationAmount, -_elevationAmount, view.Width + _elevationAmount, view.Height);
            }
        }
    }
}
