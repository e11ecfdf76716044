/*
 * A picked media item that is read from a path on disk.
 */
using System.IO;

namespace ZendaLio.Portable.Models
{
    public class MediaPickerResultWithFile : MediaPickerResult, IMediaPickerResultWithFile
    {
        public string FilePath { get; }

        /// <summary>
        /// Static so that it can run inside the base constructor call, which needs the stream
        /// before this constructor body runs; File.OpenRead throws if the path cannot be opened.
        /// </summary>
        private static Stream FilePathToStream(string filePath)
        {
            return System.IO.File.OpenRead(filePath);
        }

        public MediaPickerResultWithFile(string fileName, string filePath) : base(fileName, FilePathToStream(filePath))
        {
            FilePath = filePath;
        }
    }
}
