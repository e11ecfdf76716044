/*
 * Removes the Android picker control's background, margins and padding the first time the renderer
 * gets an element, so the picker draws with no platform underline or inset.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Content;
using Switch = Xamarin.Forms.Switch;
using static Android.Views.ViewGroup;
using Android.Graphics.Drawables;
using Android.Views;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.BorderlessPicker), typeof(ZendaLio.Droid.Renderers.BorderlessPickerRenderer))]

namespace ZendaLio.Droid.Renderers
{
    public class BorderlessPickerRenderer : PickerRenderer
    {
        public BorderlessPickerRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

            // This runs only when there was no previous element. The margin params are copied from
            // the control's current params and zeroed, then given to both this renderer view and
            // the control, so neither one adds an outer gap.
            if (e.OldElement == null)
            {
                //hide all the line and borders
                Control.Background = null;
                MarginLayoutParams mlp = new MarginLayoutParams(Control.LayoutParameters);
                mlp.SetMargins(0, 0, 0, 0);
                LayoutParameters = mlp;
                ((Android.Views.View)Control).LayoutParameters = mlp;
                ((Android.Views.View)Control).SetPadding(0, 0, 0, 0);
                SetPadding(0, 0, 0, 0);
            }
        }
    }
}
