/*
 * Gives a view a round outline from a shared RectF. The rectangle is rounded outward to whole
 * pixels and given a corner radius of half its width.
 */
using Android.Graphics;
using Android.Views;

namespace ZendaLio.Droid.Views
{
    public class OutlineProvider : ViewOutlineProvider
    {
        private RectF _borderRect;

        public OutlineProvider(RectF borderRect)
        {
            _borderRect = borderRect;
        }

        public override void GetOutline(View view, Outline outline)
        {
            var rect = new Rect();
            _borderRect.RoundOut(rect);
            outline.SetRoundRect(rect, rect.Width() / 2.0f);
        }
    }
}
