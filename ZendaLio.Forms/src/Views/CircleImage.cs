/*
 * Image subclass that adds four bindable properties: outline width, outline colour, drop shadow
 * and ripple. It holds no drawing code, so any visual effect depends on the platform side reading
 * these values.
 */
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Round image with an outline, an optional drop shadow and a switch to turn off the touch
    /// ripple. A renderer clips and draws it.
    /// </summary>
    public class CircleImage : Image
    {
        /// <summary>
        /// Defaults are an outline width of 0, a white outline colour, no shadow and the ripple
        /// left on.
        /// </summary>
        public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create(nameof(StrokeWidth), typeof(int), typeof(CircleImage), default(int));
        public static readonly BindableProperty StrokeColorProperty = BindableProperty.Create(nameof(StrokeColor), typeof(Color), typeof(CircleImage), Color.White);
        public static readonly BindableProperty EnableDropShadowProperty = BindableProperty.Create(nameof(EnableDropShadow), typeof(bool), typeof(CircleImage), false);
        public static readonly BindableProperty DisableRippleProperty = BindableProperty.Create(nameof(DisableRipple), typeof(bool), typeof(CircleImage), false);

        /// <summary>
        /// Each property wraps its bindable property, so it can be set by a binding or a style as
        /// well as in code, and a change raises the usual property-change notice.
        /// </summary>
        public int StrokeWidth
        {
            get => (int)GetValue(StrokeWidthProperty);
            set => SetValue(StrokeWidthProperty, value);
        }

        public Color StrokeColor
        {
            get => (Color)GetValue(StrokeColorProperty);
            set => SetValue(StrokeColorProperty, value);
        }

        public bool EnableDropShadow
        {
            get => (bool)GetValue(EnableDropShadowProperty);
            set => SetValue(EnableDropShadowProperty, value);
        }

        public bool DisableRipple
        {
            get => (bool)GetValue(DisableRippleProperty);
            set => SetValue(DisableRippleProperty, value);
        }
    }
}
