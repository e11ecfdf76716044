/*
 * Declares a view extending TabImageView with four bindable styling values (stroke width and
 * colour, a drop-shadow switch and a ripple switch), each stored in the bindable-property system
 * and exposed through typed wrappers that only read and write those stored values.
 */
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    public class FastCircleImage : TabImageView
    {
        /// <summary>
        /// Every property here binds two-way by default, so a bound source is updated when the view
        /// sets the value; StrokeWidth starts at 0.
        /// </summary>
        public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create(nameof(StrokeWidth), typeof(int), typeof(FastCircleImage), default(int), defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty EnableDropShadowProperty = BindableProperty.Create(nameof(EnableDropShadow), typeof(bool), typeof(FastCircleImage), false, BindingMode.TwoWay);
        public static readonly BindableProperty DisableRippleProperty = BindableProperty.Create(nameof(DisableRipple), typeof(bool), typeof(FastCircleImage), false, BindingMode.TwoWay);
        /// <summary>
        /// StrokeColor starts as white, not as the Color type's default value.
        /// </summary>
        public static readonly BindableProperty StrokeColorProperty = BindableProperty.Create(nameof(StrokeColor), typeof(Color), typeof(FastCircleImage), Color.White, BindingMode.TwoWay);


        public int StrokeWidth
        {
            get => (int)GetValue(StrokeWidthProperty);
            set => SetValue(StrokeWidthProperty, value);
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
        public Color StrokeColor
        {
            get => (Color)GetValue(StrokeColorProperty);
            set => SetValue(StrokeColorProperty, value);
        }
    }
}
