/*
 * Wraps another picked media result and adds a caption. Its name and stream come from the inner
 * result, or null when none is set; FileSizeBytes requires the inner result to be set.
 */
using System.IO;

namespace ZendaLio.Portable.Models
{
    public class MediaPickerResultWithCaption : IMediaPickerResult, IMediaPickerResultContainer
    {
        public IMediaPickerResult MediaPickerResult { get; set; }

        public string Caption { get; set; }
        public string FileName => this.MediaPickerResult?.FileName;
        public Stream OpenRead() => this.MediaPickerResult?.OpenRead();
        public double FileSizeBytes => this.MediaPickerResult.FileSizeBytes;
    }
}
