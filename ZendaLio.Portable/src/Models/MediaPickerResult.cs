/*
 * A picked media item that is backed by a stream. The size is read from the stream once, at
 * construction, so the stream must support Length.
 */
using System.IO;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Models
{
    public class MediaPickerResult : IMediaPickerResult
    {
        private readonly Stream _stream;
        private double _fileSizeBytes;

        public MediaPickerResult(string fileName, Stream stream)
        {
            FileName = fileName;
            _stream = stream;
            _fileSizeBytes = _stream.Length;
        }

        public string FileName { get; }

        /// <summary>
        /// Returns the same stream instance on each call, so all readers share one stream and its
        /// position.
        /// </summary>
        public virtual Stream OpenRead()
        {
            return _stream;
        }

        public double FileSizeBytes => _fileSizeBytes;
        public IDeviceInfoService Device { get; set; }
        public IWeakConnectivity ConnectivityService { get; set; }
        public IPresentationOptions GetPresentationOptions()
        {
            return null;
        }
    }
}
