/*
 * Declares picking media: images and videos from the camera or photo library, plus files limited
 * to a list of allowed types. Both video calls return the result type that carries a file; the
 * image and file calls return the plain result type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Services.Media
{
    public interface IMediaPickerService
    {
        Task<IMediaPickerResult> CaptureCameraImageAsync(string promptTitle);
        Task<IMediaPickerResultWithFile> CaptureCameraVideoAsync(string promptTitle);
        Task<IMediaPickerResult> PhotoLibraryImageAsync(string promptTitle);
        Task<IMediaPickerResultWithFile> PhotoLibraryVideoAsync(string promptTitle);
        Task<IMediaPickerResult> FileAsync(string promptTitle, IList<string> allowedTypes);
    }
}
