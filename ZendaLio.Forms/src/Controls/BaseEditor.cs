/*
 * Editor whose measured height is never below MinimumHeightRequest; the width and any taller base
 * height pass through from the base measurement.
 */
using Xamarin.Forms;

namespace ZendaLio.Forms.Controls
{
    public class BaseEditor : Editor
    {
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var baseRequest = base.OnMeasure(widthConstraint, heightConstraint);
            return new SizeRequest(new Size(baseRequest.Request.Width, System.Math.Max(MinimumHeightRequest, baseRequest.Request.Height)));
        }
    }
}
