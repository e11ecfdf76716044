// Stand-in for MimeDetective (not the real package): the signatures it knows.
using System.Collections.Generic;
using System.Text;

namespace MimeDetective.Definitions
{
    public static class Default
    {
        /// <summary>
        /// A fixed set of thirteen signatures, far fewer than the package's defaults, so any other
        /// file type finds no match.
        /// </summary>
        public static IReadOnlyList<Definition> All() => new[]
        {
            new Definition(new FileType("image/jpeg", "jpg", "jpeg", "jpe"), (0, new byte[] { 0xFF, 0xD8, 0xFF })),
            new Definition(new FileType("image/png", "png"), (0, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A })),
            new Definition(new FileType("image/gif", "gif"), (0, Ascii("GIF87a"))),
            new Definition(new FileType("image/gif", "gif"), (0, Ascii("GIF89a"))),
            new Definition(new FileType("image/bmp", "bmp"), (0, Ascii("BM"))),
            new Definition(new FileType("image/webp", "webp"), (0, Ascii("RIFF")), (8, Ascii("WEBP"))),
            new Definition(new FileType("image/tiff", "tif", "tiff"), (0, new byte[] { 0x49, 0x49, 0x2A, 0x00 })),
            new Definition(new FileType("image/tiff", "tif", "tiff"), (0, new byte[] { 0x4D, 0x4D, 0x00, 0x2A })),
            new Definition(new FileType("image/heic", "heic"), (4, Ascii("ftypheic"))),
            new Definition(new FileType("image/heif", "heif"), (4, Ascii("ftypmif1"))),
            new Definition(new FileType("video/mp4", "mp4", "m4v"), (4, Ascii("ftyp"))),
            new Definition(new FileType("video/quicktime", "mov"), (4, Ascii("ftypqt"))),
            new Definition(new FileType("application/pdf", "pdf"), (0, Ascii("%PDF"))),
        };

        static byte[] Ascii(string text) => Encoding.ASCII.GetBytes(text);
    }
}
