/*
 * Measures like its base view, then sets the height to the width times a fixed ratio. For example,
 * 400 wide at a ratio of 0.75 gives a height of 300.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace ZendaLio.Droid.Views
{
    public class AspectImageView : CachedImageView
    {
        private decimal _heightRatio;

        public AspectImageView(Context context, decimal heightRatio) : base(context)
        {
            _heightRatio = heightRatio;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            var measuredWidth = MeasuredWidth;
            // Convert.ToInt32 rounds halves to even, so 401 × 0.5 = 200.5 gives 200.
            var measuredHeight = Convert.ToInt32(measuredWidth * _heightRatio);
            SetMeasuredDimension(measuredWidth, measuredHeight);
        }
    }
}
