using Android.App;
using Android.Graphics;

namespace Platform.Library.Droid.Extensions
{
    /// <summary>
    /// Android typefaces for the app's font names (FontHelpers.Lato, LatoBold, ...), read from the
    /// app's assets.
    /// </summary>
    public static class DroidFontHelpers
    {
        /// <summary>
        /// The asset path of a font name, for example "latobold" gives "Fonts/latobold.ttf".
        /// </summary>
        public static string FontStringToFilePath(this string fontName)
        {
            return $"Fonts/{fontName}.ttf";
        }

        public static Typeface FontNameToTypeface(this string fontName)
        {
            return Typeface.CreateFromAsset(Application.Context.Assets, fontName.FontStringToFilePath());
        }
    }
}
