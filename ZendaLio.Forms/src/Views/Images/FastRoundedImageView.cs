using Xamarin.Forms;

namespace ZendaLio.Forms.Views.Images
{
    /// <summary>
    /// Image clipped to a circle, or to a rounded rectangle when Radius is set, with an optional
    /// border and drop shadow. A renderer clips and draws it.
    /// </summary>
    public class FastRoundedImageView : Image
    {
        public static readonly BindableProperty HasBorderProperty = BindableProperty.Create(nameof(HasBorder), typeof(bool), typeof(FastRoundedImageView), true);
        public static readonly BindableProperty StrokeColorProperty = BindableProperty.Create(nameof(StrokeColor), typeof(Color), typeof(FastRoundedImageView), Color.White);
        public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create(nameof(StrokeWidth), typeof(float), typeof(FastRoundedImageView), 0f);
        public static readonly BindableProperty EnableDropShadowProperty = BindableProperty.Create(nameof(EnableDropShadow), typeof(bool), typeof(FastRoundedImageView), false);
        public static readonly BindableProperty RadiusProperty = BindableProperty.Create(nameof(Radius), typeof(float?), typeof(FastRoundedImageView), null);

        public bool HasBorder
        {
            get => (bool)GetValue(HasBorderProperty);
            set => SetValue(HasBorderProperty, value);
        }

        public Color StrokeColor
        {
            get => (Color)GetValue(StrokeColorProperty);
            set => SetValue(StrokeColorProperty, value);
        }

        public float StrokeWidth
        {
            get => (float)GetValue(StrokeWidthProperty);
            set => SetValue(StrokeWidthProperty, value);
        }

        public bool EnableDropShadow
        {
            get => (bool)GetValue(EnableDropShadowProperty);
            set => SetValue(EnableDropShadowProperty, value);
        }

        /// <summary>
        /// Null draws a circle; a value draws a rounded rectangle with that corner radius.
        /// </summary>
        public float? Radius
        {
            get => (float?)GetValue(RadiusProperty);
            set => SetValue(RadiusProperty, value);
        }
    }
}
