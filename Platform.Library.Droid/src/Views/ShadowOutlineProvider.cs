/*
 * Supplies a rounded-rectangle outline built from the shared border rectangle, so the elevation
 * shadow matches the rounded image's shape.
 */
using Android.Graphics;
using Android.Views;

namespace Platform.Library.Droid.Views
{
    public sealed class ShadowOutlineProvider : ViewOutlineProvider
    {
        /// <summary>
        /// The same RectF instance the view updates, not a copy, so later bound changes show up in
        /// the outline.
        /// </summary>
        private RectF _borderRect;

        /// <summary>
        /// Any view that is not a RoundedImageView gets square corners.
        /// </summary>
        private float ViewRadius(View view) => (view as RoundedImageView)?.Radius ?? 0;

        public ShadowOutlineProvider(RectF borderRect)
        {
            _borderRect = borderRect;
        }

        public override void GetOutline(View view, Outline outline)
        {
            var outlineRect = new Rect();
            // RoundOut widens the float rectangle to the smallest integer rectangle that contains
            // it. For example, (2.5, 0, 97.5, 100) becomes (2, 0, 98, 100).
            this._borderRect.RoundOut(outlineRect);
            outline.SetRoundRect(outlineRect, this.ViewRadius(view));
        }
    }
}
