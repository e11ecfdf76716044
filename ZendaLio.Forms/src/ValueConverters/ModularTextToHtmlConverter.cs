/*
 * Builds a complete HTML document for a web view from a server HTML fragment. A style block embeds
 * the two font faces as base64 data URLs and takes the body font, size, body colour and link
 * colour from Styles. The fragment then goes unchanged inside the body, and any value that is not
 * a string counts as empty.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using ZendaLio.Forms.Resources.Fonts;
using ZendaLio.Forms.Views;

namespace ZendaLio.Forms.ValueConverters
{
    /// <summary>
    /// Wraps an HTML fragment from the server in a page that uses the app's fonts (embedded as
    /// base64) and body colour, for a web view. Null gives an empty page.
    /// </summary>
    public class ModularTextToHtmlConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return "<html><head><meta name=\"viewport\" content=\"width=device-width, initial-scale=1\"><style>"
                   + FontFace(FontHelpers.Lato, FontHelpers._base64Representation_latoregular.Value)
                   + FontFace(FontHelpers.LatoBold, FontHelpers._base64Representation_latobold.Value)
                   + $"body {{ font-family: '{FontHelpers.Lato}'; font-size: {Styles.ModularPageParagraphSize}px; color: {ToCss(Styles.PrimaryBodyColor)}; margin: 0; word-wrap: break-word; }} "
                   + $"b, strong, h1, h2, h3, h4 {{ font-family: '{FontHelpers.LatoBold}'; }} "
                   + $"a {{ color: {ToCss(Styles.LinkBlueColor)}; }}"
                   + "</style></head><body>" + (value as string ?? string.Empty) + "</body></html>";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        static string FontFace(string family, string base64)
        {
            return string.IsNullOrEmpty(base64) ? string.Empty : $"@font-face {{ font-family: '{family}'; src: url(data:font/ttf;base64,{base64}); }} ";
        }

        static string ToCss(Color color)
        {
            // Channels are 0–1 doubles, scaled and truncated: R=1, G=0.5, B=0 gives
            // rgb(255,127,0). Alpha is dropped.
            return $"rgb({(int)(color.R * 255)},{(int)(color.G * 255)},{(int)(color.B * 255)})";
        }
    }
}
