/*
 * Wraps another picked media result without adding a caption. Name and stream come from the inner
 * result, or null when none is set, and FileSizeBytes requires the inner result.
 */
using System.IO;

namespace ZendaLio.Portable.Models
{
    public class MediaPickerResultWithoutCaption : IMediaPickerResult, IMediaPickerResultContainer
    {
        public IMediaPickerResult MediaPickerResult { get; set; }

        public string FileName => this.MediaPickerResult?.FileName;
        public Stream OpenRead() => this.MediaPickerResult?.OpenRead();
        public double FileSizeBytes => this.MediaPickerResult.FileSizeBytes;
    }
}
