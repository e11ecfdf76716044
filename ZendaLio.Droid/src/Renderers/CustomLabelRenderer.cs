/*
 * Measures Android labels and caches the last size request, so repeated layout passes can skip the
 * native Measure call. The cache is cleared when a new element is attached or when a property that
 * affects text size changes. A cached result is reused when the constraints are identical. It is
 * also reused when the previous result fit inside its constraints with room to spare and still
 * fits the new ones. During a fresh measurement the hint is blanked so it does not affect the
 * size.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.FastRenderers;
using SizeRequest = Xamarin.Forms.SizeRequest;

namespace ZendaLio.Droid.Renderers
{
    public class CustomLabelRenderer : Xamarin.Forms.Platform.Android.FastRenderers.LabelRenderer, IVisualElementRenderer
    {
        private int _lastConstraintWidth;
        private int _lastConstraintHeight;
        /// <summary>
        /// Set by the first Dispose, so later calls do nothing and GetDesiredSize returns an empty
        /// request instead of touching the disposed view.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Null means there is no valid cached measurement. The stored constraints only mean
        /// something while this has a value.
        /// </summary>
        private SizeRequest? _lastSizeRequest;

        public CustomLabelRenderer(Context context) : base(context)
        {
        }

        #region Overrides of LabelRenderer

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            _disposed = true;

            base.Dispose(disposing);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Label> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
                _lastSizeRequest = new SizeRequest?();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (Control?.LayoutParameters == null)
                return;
            if (e.PropertyName == Xamarin.Forms.Label.HorizontalTextAlignmentProperty.PropertyName 
                || e.PropertyName == Xamarin.Forms.Label.VerticalTextAlignmentProperty.PropertyName 
                || e.PropertyName == Xamarin.Forms.Label.LineBreakModeProperty.PropertyName 
                || e.PropertyName == Xamarin.Forms.Label.TextColorProperty.PropertyName 
                || e.PropertyName == Xamarin.Forms.Label.TextTypeProperty.PropertyName 
                || e.PropertyName == Xamarin.Forms.Label.FontProperty.PropertyName 
                || e.PropertyName == Xamarin.Forms.Label.TextProperty.PropertyName 
                || e.PropertyName == Xamarin.Forms.Label.FormattedTextProperty.PropertyName 
                || e.PropertyName == Xamarin.Forms.Label.LineHeightProperty.PropertyName 
                || e.PropertyName == Xamarin.Forms.Label.PaddingProperty.PropertyName)
            {
                // Each listed property can change the measured text size, so the cached request is
                // discarded.
                _lastSizeRequest = new SizeRequest?();
            }
        }

        /// <summary>
        /// Implemented explicitly, so calls made through IVisualElementRenderer use this cached
        /// measurement.
        /// </summary>
        SizeRequest IVisualElementRenderer.GetDesiredSize(int widthConstraint, int heightConstraint)
        {
            if (_disposed)
                return new SizeRequest();
            if (_lastSizeRequest.HasValue)
            {
                bool reuseLast = widthConstraint == _lastConstraintWidth && heightConstraint == _lastConstraintHeight;
                if (!reuseLast)
                {
                    var lastRequest = _lastSizeRequest.Value.Request;
                    // Reuse requires the old request to be strictly smaller than the old
                    // constraints on both axes, and no larger than the new ones. For example, a
                    // request of 100x50 made under 300x200 is reused for 250x200 but not for
                    // 90x200.
                    bool fitLastConstraints = lastRequest.Width < MeasureSpecFactory.GetSize(_lastConstraintWidth)
                        && lastRequest.Height < MeasureSpecFactory.GetSize(_lastConstraintHeight);
                    bool fitsNewConstraints = MeasureSpecFactory.GetSize(widthConstraint) >= lastRequest.Width
                        && MeasureSpecFactory.GetSize(heightConstraint) >= lastRequest.Height;
                    reuseLast = fitLastConstraints && fitsNewConstraints;
                }
                if (reuseLast)
                    return _lastSizeRequest.Value;
            }
            string hint = Control.Hint;
            bool setHint = Control.LayoutParameters != null;
            // The hint is cleared only for the measurement and restored afterwards, so placeholder
            // text does not enlarge the size.
            if (!string.IsNullOrEmpty(hint) && setHint)
                Control.Hint = string.Empty;
            Measure(widthConstraint, heightConstraint);
            var result = new SizeRequest(new Xamarin.Forms.Size(MeasuredWidth, MeasuredHeight));
            if (setHint)
                Control.Hint = hint;
            // The minimum width is 10 units converted to pixels, or the full width when the text
            // is narrower than that.
            double minimumWidth = Math.Min(Context.ToPixels(10.0), result.Request.Width);
            result.Minimum = new Xamarin.Forms.Size(minimumWidth, result.Request.Height);
            _lastConstraintWidth = widthConstraint;
            _lastConstraintHeight = heightConstraint;
            _lastSizeRequest = result;
            return result;
        }
        #endregion

        internal static class MeasureSpecFactory
        {
            public static int GetSize(int measureSpec)
            {
                // Keeps only the bits selected by the mask, which the callers treat as the size
                // part of a measure spec.
                return measureSpec & 1073741823;
            }

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode)
            {
                return size + (int)mode;
            }
        }
    }
}
