/*
 * Android side of a button image effect. When attached to a native Android button that carries the
 * matching Forms effect, it copies the effect's text onto the Forms button and marks this instance
 * as active. After that, each width change reloads the effect's image and places it as the start
 * compound drawable, shifted by an offset derived from the button's width. A transparent drawable
 * of the same size fills the end slot. The flag set in OnAttached is what lets the property
 * handler run, so width changes on other controls, or when the effect is missing, are ignored.
 */
using System.ComponentModel;
using System.Linq;
using Android.Widget;
using Platform.Library.Droid;
using ZendaLio.Forms.Effects;
using ZendaLio.Portable.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Graphics = Android.Graphics;

[assembly: Xamarin.Forms.ExportEffect(typeof(ZendaLio.Droid.Effects.ButtonImageEffect), ZendaLio.Droid.Effects.Constants.ButtonImageEffect)]

namespace ZendaLio.Droid.Effects
{
    public class ButtonImageEffect : PlatformEffect
    {
        /// <summary>
        /// Set only when the control is an Android button and the Forms effect is present; it gates
        /// all work in OnElementPropertyChanged.
        /// </summary>
        bool _apply = false;

        protected override void OnAttached()
        {
            if (Control is Android.Widget.Button)
            {
                var attribute = Element.Effects.FirstOrDefault(e => e is ZendaLio.Forms.Effects.ButtonImageEffect) as ZendaLio.Forms.Effects.ButtonImageEffect;
                if (attribute == null) return;

                _apply = true;

                // must handle here for Triggers in xaml
                var button = Element as Xamarin.Forms.Button;
                if (button != null)
                {
                    button.Text = attribute.Text;
                }
            }
        }

        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);
            if (!_apply)
            {
                return;
            }

            if (args.PropertyName == "Width")
            {
                var button = Control as Android.Widget.Button;

                var attribute = Element.Effects.FirstOrDefault(e => e is ZendaLio.Forms.Effects.ButtonImageEffect) as ZendaLio.Forms.Effects.ButtonImageEffect;

                var image = context.GetDrawableFromDrawableFileName(attribute.Image.File);
                var scalingService = DependencyService.Get<IScalingService>();
      
                var dps = (attribute.PullLeft / 4) * (DependencyService.Get<IDeviceInfoService>()).PixelDensity();
                // Example: if the width converts to 600 px, the image is 40 px wide and the pulled
                // offset converts to 20 px, then left = 300 - (60 + 20 + 16) = 204 and right =
                // 244.
                var left = (scalingService.PointsToPixels((float)(Element as Xamarin.Forms.VisualElement).Width) / 2) - ((image.IntrinsicWidth * 1.5) + scalingService.PointsToPixels(dps) + 16);

                var right = image.IntrinsicWidth + left;
                var top = 0;
                var bottom = image.IntrinsicHeight;

                image.SetBounds((int)left, top, (int)right, bottom);
                // A transparent drawable the size of the image on the end side keeps the space for
                // the text symmetric with the start image.
                Graphics.Drawables.Drawable end = new Graphics.Drawables.ColorDrawable(Xamarin.Forms.Color.Transparent.ToAndroid());
                end.SetBounds(0,0,image.IntrinsicWidth, image.IntrinsicHeight); 

                button.SetCompoundDrawablesRelative(image, null, end, null);
                button.CompoundDrawablePadding = 0; // hack for a bug
            }
        }

        protected override void OnDetached()
        {
        }

        /// <summary>
        /// Application context shared by all instances, used to resolve the effect's drawable by
        /// file name.
        /// </summary>
        static Android.Content.Context context = Android.App.Application.Context;

    }
}
