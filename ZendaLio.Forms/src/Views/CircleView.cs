using System;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// A filled circle: a box whose corners are rounded to half its shorter side.
    /// </summary>
    public class CircleView : BoxView
    {
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            CornerRadius = Math.Min(width, height) / 2;
        }
    }
}
