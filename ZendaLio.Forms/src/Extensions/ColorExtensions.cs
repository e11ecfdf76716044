using Xamarin.Forms;

namespace ZendaLio.Forms.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>
        /// True when the colour's perceived brightness is over half, so dark text reads on it.
        /// </summary>
        public static bool IsLight(this Color color)
        {
            return 0.299 * color.R + 0.587 * color.G + 0.114 * color.B > 0.5;
        }

        /// <summary>
        /// A Color as it is, or a hex string such as "#ffffff" as a Color; white for anything else.
        /// </summary>
        public static Color FromColorOrHex(object value)
        {
            if (value is Color color)
                return color;

            var hex = value as string;
            return string.IsNullOrWhiteSpace(hex) ? Color.White : Color.FromHex(hex);
        }
    }
}
