/*
 * Renders PaddedButton like a standard button. When the element enables a drop shadow, it gives
 * the native view an elevation and a pill-shaped outline so the shadow follows the rounded ends.
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using ZendaLio.Forms.Views;
using ZendaLio.Portable.Services;
using Android.Views;
using Android.Graphics.Drawables.Shapes;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.PaddedButton), typeof(ZendaLio.Droid.Renderers.PaddedButtonRenderer))]

namespace ZendaLio.Droid.Renderers
{
    public class PaddedButtonRenderer : ButtonRenderer
    {

        public PaddedButtonRenderer(Context context) : base(context)
        {

        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null && (Element as PaddedButton).EnableDropShadow)
            {
                this.OutlineProvider = new RoundedRectOutlineProvider();
                // An elevation and a translation of 10 pixels each set the depth of the shadow.
                this.Elevation = 10;
                this.TranslationZ = 10;
            }
        }

        private class RoundedRectOutlineProvider : ViewOutlineProvider
        {
            public override void GetOutline(Android.Views.View view, Outline outline)
            {
                // The corner radius is half the height, so the ends are fully round: a 48 pixel
                // tall button gets a 24 pixel radius.
                outline.SetRoundRect(0, 0, view.Width, view.Height, view.Height / 2);
            }
        }
    }
}
