using System.IO;

namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// A photo taken or picked on the device. Each stream getter opens a new stream, which the
    /// caller disposes.
    /// </summary>
    public class MediaFile
    {
        private readonly Func<Stream> _getStream;
        private readonly Func<Stream> _getStreamWithImageRotatedForExternalStorage;

        public MediaFile(string fileName, string path, Func<Stream> getStream,
            Func<Stream> getStreamWithImageRotatedForExternalStorage, string albumPath)
        {
            FileName = fileName;
            Path = path;
            _getStream = getStream;
            _getStreamWithImageRotatedForExternalStorage = getStreamWithImageRotatedForExternalStorage;
            AlbumPath = albumPath;
        }

        public string FileName { get; }

        public string Path { get; }

        public string AlbumPath { get; }

        public Stream GetStream() => _getStream();

        public Stream GetStreamWithImageRotatedForExternalStorage() => _getStreamWithImageRotatedForExternalStorage();
    }
}
