/*
 * Gives an Android image a white rounded-rectangle background with a light grey border, sized from
 * the Radius and StrokeWidth of the shared RoundedImage effect attached to the element. Attaching
 * and detaching do nothing. The background is built only when the element's Y property changes,
 * and it is rebuilt on every later change of Y.
 */
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using ZendaLio.Forms.Effects;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportEffect(typeof(ZendaLio.Droid.Effects.RoundedImageEffect), ZendaLio.Droid.Effects.Constants.RoundedImageEffect)]

namespace ZendaLio.Droid.Effects
{
    public class RoundedImageEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
        }

        protected override void OnElementPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);

            if (args.PropertyName == "Y")
            {
                // Finds the shared RoundedImage effect on the element; the cast yields null when
                // none is attached, and the null check below then skips all styling.
                var effect = (RoundedImage)Element.Effects.FirstOrDefault(e => e is RoundedImage);
                var control = Control as ImageView;

                if (effect != null)
                {
                    int modifier = 4;
                    // Radius is multiplied by a fixed factor of 4 before it goes to the drawable,
                    // so a Radius of 5 gives a corner radius of 20.
                    float cornerRadius = effect.Radius * (float)modifier;
                    int strokeWidth = effect.StrokeWidth;

                    control.SetBackgroundColor(Xamarin.Forms.Color.Transparent.ToAndroid());
                    var drawable = new GradientDrawable();
                    drawable.SetColor((int)Android.Graphics.Color.White);
                    drawable.SetCornerRadius(cornerRadius);
                    // StrokeWidth is passed through unscaled, unlike the radius, so the drawable
                    // reads it directly as pixels.
                    drawable.SetStroke(strokeWidth, Android.Graphics.Color.LightGray);

                    // The white rounded rectangle is drawn as the background behind the image content.
                    control.Background = drawable;
                }
            }
        }

        protected override void OnDetached()
        {
        }
    }
}
