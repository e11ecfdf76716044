/*
 * Applies the Forms button's text colour to the native Android button for every Xamarin.Forms
 * Button and dims it to half alpha while the button is disabled. It also limits the label to one
 * line that ends in an ellipsis. The colour is set when an element is attached and set again
 * whenever TextColor or IsEnabled changes.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Button), typeof(ZendaLio.Droid.Renderers.CustomButtonRenderer))]
namespace ZendaLio.Droid.Renderers
{
    public class CustomButtonRenderer : Xamarin.Forms.Platform.Android.AppCompat.ButtonRenderer
    {
        public CustomButtonRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);

            // This is skipped on detach, when NewElement is null, or when there is no native
            // control.
            if (e.NewElement != null && Control != null)
            {
                SetTextColor();

                Control.SetMaxLines(1);
                Control.Ellipsize = TextUtils.TruncateAt.End;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == nameof(Xamarin.Forms.Button.TextColor)
                || e.PropertyName == nameof(Xamarin.Forms.Button.IsEnabled))
            {
                SetTextColor();
            }
        }

        private void SetTextColor()
        {
            var color = Element.TextColor;

            // Default means no colour was chosen, so the native text colour is left as it is.
            if (color == Xamarin.Forms.Color.Default)
            {
                return;
            }

            // Forms channels run from 0 to 1 and native channels from 0 to 255. Alpha is also
            // halved: for example, A = 1.0 gives 255 / 2 = 127.5, which truncates to 127.
            var disabledColor = new Color(
                (int)(color.R * 255), // xaml to native
                (int)(color.G * 255), // xaml to native
                (int)(color.B * 255), // xaml to native
                (int)(((color.A * 255) / 2))); // xaml to native

            if (Control.Enabled)
            {
                Control.SetTextColor(color.ToAndroid());
            }
            else
            {
                Control.SetTextColor(disabledColor);
            }
        }
    }
}
