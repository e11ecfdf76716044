/*
 * Renderer for every Label that limits it to as many lines as fit in the height of its native
 * view's grandparent and ends cut text with an ellipsis. The limit is worked out again on every
 * layout change of the native view.
 */
using System;
using Android.Content;
using Android.Text;
using Android.Views;
using ZendaLio.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Label), typeof(TruncatedLabelRenderer))]
namespace ZendaLio.Droid.Renderers
{
    public class TruncatedLabelRenderer : LabelRenderer
    {
        /// <summary>
        /// Makes sure the layout handler is attached only once per renderer, even when the element
        /// changes.
        /// </summary>
        private bool _bound;

        public TruncatedLabelRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            if (Control == null || _bound)
                return;

            Control.LayoutChange += (s, args) =>
            {
                SetMaxLines();
            };

            _bound = true;

        }

        private void SetMaxLines()
        {
            Control.Ellipsize = TextUtils.TruncateAt.End;

            // Height of one line: for example, LineHeight 20 times multiplier 1.0 plus extra 4
            // gives 24; a grandparent 100 high then fits 100 / 24 = 4 lines, since the integer
            // division drops the remainder.
            float height = Control.LineHeight * Control.LineSpacingMultiplier + Control.LineSpacingExtra;

            var parentHeight = ((Android.Views.View)Control.Parent.Parent!).Height;            
            int linesFit = parentHeight / (int)Math.Ceiling(height);

            Control.SetMaxLines(linesFit);
        }
    }


}
