/*
 * Declares bindable start and end colours, an angle and an optional colour list for a gradient
 * box. The class only stores these values and has no change callbacks of its own.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Box filled with a gradient from StartColor to EndColor, top to bottom, or right to left when
    /// Angle is FromRight. A renderer draws the gradient.
    /// </summary>
    public class GraduatedFillView : BoxView
    {
        /// <summary>
        /// The two Angle values the summary names; FromTop is also the property's default.
        /// </summary>
        public const double FromTop = 0;
        public const double FromRight = 90;

        /// <summary>
        /// Both colours default to transparent, so a gradient with neither set is fully
        /// transparent.
        /// </summary>
        public static readonly BindableProperty StartColorProperty = BindableProperty.Create(nameof(StartColor), typeof(Color), typeof(GraduatedFillView), Color.Transparent);
        public static readonly BindableProperty EndColorProperty = BindableProperty.Create(nameof(EndColor), typeof(Color), typeof(GraduatedFillView), Color.Transparent);
        public static readonly BindableProperty AngleProperty = BindableProperty.Create(nameof(Angle), typeof(double), typeof(GraduatedFillView), FromTop);
        /// <summary>
        /// Defaults to null; nothing in this class ties it to StartColor or EndColor.
        /// </summary>
        public static readonly BindableProperty GraduationColorsProperty = BindableProperty.Create(nameof(GraduationColors), typeof(IList<Color>), typeof(GraduatedFillView), null);

        public Color StartColor
        {
            get => (Color)GetValue(StartColorProperty);
            set => SetValue(StartColorProperty, value);
        }

        public Color EndColor
        {
            get => (Color)GetValue(EndColorProperty);
            set => SetValue(EndColorProperty, value);
        }

        public double Angle
        {
            get => (double)GetValue(AngleProperty);
            set => SetValue(AngleProperty, value);
        }

        public IList<Color> GraduationColors
        {
            get => (IList<Color>)GetValue(GraduationColorsProperty);
            set => SetValue(GraduationColorsProperty, value);
        }
    }
}
