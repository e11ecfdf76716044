using System.IO;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// A generic interface that can erepresent <see cref="FileResult"/> or <see cref="Xamarin.Forms.ImageSource"/> objects.
    /// </summary>
    public interface IMediaPickerResult
    {
        /// <summary>
        /// Gets the file name.
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Opens the file for reading.
        /// </summary>
        /// <returns>Returns a stream containing the file contents.</returns>
        Stream OpenRead();

        /// <summary>
        /// Gets the file size in bytes.
        /// </summary>
        double FileSizeBytes { get; }
    }

    /// <summary>
    /// A container interface that can hold <see cref="FileResult"/> or <see cref="Xamarin.Forms.ImageSource"/> objects.
    /// </summary>
    public interface IMediaPickerResultContainer : IMediaPickerResult
    {
        /// <summary>
        /// Gets or sets <see cref="IMediaPickerResult"/>.
        /// </summary>
        IMediaPickerResult MediaPickerResult { get; set; }
    }

    /// <summary>
    /// An interface that wraps <see cref="FileResult"/> that intends to
    /// use FilePath and create stream with <see cref="File.OpenRead"/> method
    /// </summary>
    public interface IMediaPickerResultWithFile : IMediaPickerResult
    {
        /// <summary>
        /// Gets the full path to the file on the local filesystem.
        /// </summary>
        /// <value>The full path.</value>
        string FilePath { get; }
    }
}
