using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Frame with fully rounded ends: its corner radius follows half its height.
    /// </summary>
    public class CornerRadiusHalfHeightFrame : Frame
    {
        public CornerRadiusHalfHeightFrame()
        {
            HasShadow = false;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (height > 0)
                CornerRadius = (float)(height / 2);
        }
    }
}
