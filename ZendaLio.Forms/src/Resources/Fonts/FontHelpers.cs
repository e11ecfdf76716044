/*
 * Loads the bundled Lato font files and exposes each one as a lazily computed Base64 string, next
 * to the font family names. On Android the bytes come from the registered font file; on other
 * platforms they come from an embedded resource. Each Lazy field reads and encodes its font once,
 * on the first access to Value.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ZendaLio.Forms.Resources.Fonts
{
    public static class FontHelpers
    {
        /// <summary>
        /// On Android, the registered font file is opened from disk, or null is returned if the
        /// font isn't registered. Other platforms read an embedded resource named after this
        /// namespace, for example "ZendaLio.Forms.Resources.Fonts.latoregular.ttf".
        /// </summary>
        private static Stream GetFontFileStream(this string fontName)
        {
            string fontFileStreamPath;

            if (Device.RuntimePlatform == Device.Android)
            {
                var (hasFont, fontPath) = FontRegistrar.HasFont(fontName);

                if (hasFont == true)
                    return File.OpenRead(fontPath);
                else
                    return null;
            }
            else
            {
                fontFileStreamPath = $"{typeof(FontHelpers).Namespace}.{fontName}.ttf";
            }

            var fontFileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fontFileStreamPath);

            // The resource is copied into a MemoryStream rewound to 0, so the caller gets a
            // seekable stream whose Position can be reset.
            var memoryStream = new MemoryStream();
            fontFileStream.CopyTo(memoryStream);
            memoryStream.Position = 0;
            return memoryStream;
        }

        private static string GetFontFileBase64Encoded(string fontFileName)
        {
            var fontFileStream = fontFileName.GetFontFileStream();
            if (fontFileStream == null)
                return null;
            // Position is reset so the copy starts from the first byte, whichever kind of stream
            // was returned.
            fontFileStream.Position = 0;
            using (var memoryStream = new MemoryStream())
            {
                fontFileStream.CopyTo(memoryStream);
                memoryStream.Position = 0;
                return Convert.ToBase64String(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// Each lambda reads the name fields declared below only when Value is first read. By then
        /// the static initializer has set those fields, so their later position in the text doesn't
        /// matter. An Android font that isn't registered gives a null Value.
        /// </summary>
        public static Lazy<string> _base64Representation_latoregular = new Lazy<string>(() => { return GetFontFileBase64Encoded(Lato); });
        public static Lazy<string> _base64Representation_latobold = new Lazy<string>(() => { return GetFontFileBase64Encoded(LatoBold); });
        public static Lazy<string> _base64Representation_latolight = new Lazy<string>(() => { return GetFontFileBase64Encoded(LatoLight); });
        public static Lazy<string> _base64Representation_latosemibold = new Lazy<string>(() => { return GetFontFileBase64Encoded(LatoSemibold); });

        public static readonly string Lato = "latoregular";
        public static readonly string LatoBold = "latobold";
        public static readonly string LatoLight = "latolight";
        public static readonly string LatoSemibold = "latosemibold";
        public static readonly string ThriveIconFontFamily = "thrivefont";
    }
}
