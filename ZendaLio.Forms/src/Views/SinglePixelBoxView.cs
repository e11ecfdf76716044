/*
 * Sizes the view to one physical pixel high, using the screen density.
 */
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Divider one device pixel high, whatever the screen density.
    /// </summary>
    public class SinglePixelBoxView : BoxView
    {
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var request = base.OnMeasure(widthConstraint, heightConstraint);
            var density = Styles.ScreenDensity;
            // A density of 3 gives a height of 1/3 unit, which is one pixel; a density of zero or
            // less keeps the base height.
            var height = density > 0 ? 1 / density : request.Request.Height;
            return new SizeRequest(new Size(request.Request.Width, height));
        }
    }
}
