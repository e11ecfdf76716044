/*
 * Adds text, placeholder and keyboard properties to the icon field and binds the element's
 * matching properties to them, with this field as the source. Outside bindings therefore target
 * the field while the element follows. The theme overrides extend the base colouring to the
 * element's text and placeholder colours.
 */
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Icon field whose element takes text input. Text binds two-way with the element's text;
    /// Placeholder and Keyboard are passed on to it.
    /// </summary>
    public abstract class IconInputElement<T> : IconElement<T> where T : InputView
    {
        /// <summary>
        /// Two-way by default, so a plain outside binding on Text receives what the user types
        /// without naming a mode.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(IconInputElement<T>), null, BindingMode.TwoWay);

        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(IconInputElement<T>), null);

        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(IconInputElement<T>), Keyboard.Default);

        protected IconInputElement()
        {
            // Runs after the base constructor, so FieldElement is already set; two-way, so typing
            // flows from the element to Text and on to whatever Text is bound to.
            FieldElement.SetBinding(InputView.TextProperty, new Binding(nameof(Text), BindingMode.TwoWay, source: this));
            FieldElement.SetBinding(InputView.PlaceholderProperty, new Binding(nameof(Placeholder), source: this));
            FieldElement.SetBinding(InputView.KeyboardProperty, new Binding(nameof(Keyboard), source: this));
            // Colours are set here too, because the base constructor only colours the captions and
            // divider.
            FieldElement.SetDynamicResource(InputView.TextColorProperty, "PrimaryBodyColor");
            FieldElement.SetDynamicResource(InputView.PlaceholderColorProperty, "PlaceholderColor");
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public Keyboard Keyboard
        {
            get => (Keyboard)GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        public override void EnableDefaultTheme()
        {
            base.EnableDefaultTheme();
            // Null-conditional, so the call does nothing when no element has been kept.
            FieldElement?.SetDynamicResource(InputView.TextColorProperty, "PrimaryBodyColor");
            FieldElement?.SetDynamicResource(InputView.PlaceholderColorProperty, "PlaceholderColor");
        }

        public override void EnableLightTheme()
        {
            base.EnableLightTheme();
            if (FieldElement == null) return;
            FieldElement.TextColor = Color.White;
            // The placeholder is 60% of the text colour's alpha, e.g. white at alpha 1.0 becomes
            // alpha 0.6.
            FieldElement.PlaceholderColor = Color.White.MultiplyAlpha(0.6);
        }

        public override void EnableDarkTheme()
        {
            base.EnableDarkTheme();
            if (FieldElement == null) return;
            FieldElement.TextColor = Color.Black;
            FieldElement.PlaceholderColor = Color.Black.MultiplyAlpha(0.6);
        }
    }
}
