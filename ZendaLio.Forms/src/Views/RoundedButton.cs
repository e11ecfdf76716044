/*
 * Builds a frame with no shadow around a horizontal row of an icon-font glyph and a text, centred
 * in the frame. The three bindable properties write their new values straight into the two labels
 * and the inner layout, so those children are only ever changed through the properties. Every
 * colour comes from a dynamic resource key, so the button follows later changes to the app's
 * resources.
 */
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Pill-shaped button made of an icon-font glyph and a text. The owner handles taps with a
    /// gesture recogniser.
    /// </summary>
    public class RoundedButton : Frame
    {
        /// <summary>
        /// Each callback runs only when the value differs from the stored one, so with the default
        /// of null a label stays empty until a non-null text is set.
        /// </summary>
        public static readonly BindableProperty ButtonTextProperty = BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(RoundedButton), null,
            propertyChanged: (b, o, n) => ((RoundedButton)b)._textLabel.Text = n as string);

        public static readonly BindableProperty IconGlyphProperty = BindableProperty.Create(nameof(IconGlyph), typeof(string), typeof(RoundedButton), null,
            propertyChanged: (b, o, n) => ((RoundedButton)b)._iconLabel.Text = n as string);

        /// <summary>
        /// This padding goes on the inner StackLayout, inside the frame's own fixed Padding of 0
        /// horizontal and 12 vertical, so the two add up: an ElementPadding of 8 all round puts the
        /// labels 8 from the sides and 20 from the top and bottom.
        /// </summary>
        public static readonly BindableProperty ElementPaddingProperty = BindableProperty.Create(nameof(ElementPadding), typeof(Thickness), typeof(RoundedButton), default(Thickness),
            propertyChanged: (b, o, n) => ((RoundedButton)b)._layout.Padding = (Thickness)n);

        readonly Label _iconLabel;
        readonly Label _textLabel;
        readonly StackLayout _layout;

        public RoundedButton()
        {
            HasShadow = false;
            Padding = new Thickness(0, 12);
            CornerRadius = 22;
            // Dynamic resources are looked up again whenever the key changes, so replacing
            // DividerColor or TextBackgroundColor restyles buttons that already exist.
            SetDynamicResource(BorderColorProperty, "DividerColor");
            SetDynamicResource(BackgroundColorProperty, "TextBackgroundColor");

            _iconLabel = new Label
            {
                FontFamily = Styles.ThriveIconFontFamily,
                FontSize = 18,
                VerticalTextAlignment = TextAlignment.Center
            };
            _iconLabel.SetDynamicResource(Label.TextColorProperty, "MetaTextColor");

            _textLabel = new Label
            {
                FontFamily = Styles.Lato,
                VerticalTextAlignment = TextAlignment.Center
            };
            _textLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryBodyColor");

            Content = _layout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                Spacing = 10,
                Children = { _iconLabel, _textLabel }
            };
        }

        public string ButtonText
        {
            get => (string)GetValue(ButtonTextProperty);
            set => SetValue(ButtonTextProperty, value);
        }

        public string IconGlyph
        {
            get => (string)GetValue(IconGlyphProperty);
            set => SetValue(IconGlyphProperty, value);
        }

        public Thickness ElementPadding
        {
            get => (Thickness)GetValue(ElementPaddingProperty);
            set => SetValue(ElementPaddingProperty, value);
        }
    }
}
