/*
 * Produces a FormattedString with a single underlined span that holds the text i18nConverter gives
 * for the bound key. The span's tap recognizer is bound to this converter's Command, and because
 * the converter is a BindableObject, Command can itself be set by a binding where the converter is
 * declared.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// The localised text of a key as one span that runs Command when tapped.
    /// </summary>
    public class i18nFormattedConverter : BindableObject, IValueConverter
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(i18nFormattedConverter));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Delegates to i18nConverter with no parameter, so the key alone picks the text; a
            // result that is not a string leaves the span's Text null.
            var text = new i18nConverter().Convert(value, typeof(string), null, culture) as string;
            var span = new Span { Text = text, TextDecorations = TextDecorations.Underline };
            var tap = new TapGestureRecognizer();
            // The binding's source is the converter itself, so a later change of Command also
            // reaches spans that were already built.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
            span.GestureRecognizers.Add(tap);

            return new FormattedString { Spans = { span } };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
