/*
 * Puts camera, gallery and file pickers behind one service and turns each pick into a result
 * object; every path returns null when the picker yields nothing. Photos go through a helper that
 * buffers their bytes and, on Android 13 or later, checks that the detected content type agrees
 * with the extension. Videos return a name and path instead of bytes, and FileAsync returns the
 * picker's own stream without inspection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MimeDetective;
using NativeMedia;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Media;

namespace ZendaLio.Forms.Services.Media
{
    public class MediaPickerService : IMediaPickerService
    {
        readonly IAllowedExtensionsService _allowedExtensionsService;
        readonly IDeviceInfoService _deviceInfoService;
        readonly bool _useContentInspection;
        readonly ContentInspector _inspector;

        public MediaPickerService(IAllowedExtensionsService allowedExtensionsService
            , IDeviceInfoService deviceInfoService)
        {
            _allowedExtensionsService = allowedExtensionsService;
            _deviceInfoService = deviceInfoService;

            // Inspection is on only when the OS name is "Android" and the major version is 13 or
            // higher. Only then is the inspector built, from the library's full default definition
            // set.
            _useContentInspection = _deviceInfoService.GetOsName() == "Android" 
                && Xamarin.Essentials.DeviceInfo.Version.Major >= 13;

            if (_useContentInspection)
            {
                _inspector = new ContentInspectorBuilder()
                {
                    Definitions = MimeDetective.Definitions.Default.All()
                }.Build();
            }
        }

        async Task<IMediaPickerResultWithFile> TryPickFile(Func<Task<Xamarin.Essentials.FileResult>> pickFile)
        {
            try
            {
                // A null result throws when FileName is read. That exception and any other are
                // caught, so every failure gives null.
                var file = await pickFile();

                return new MediaPickerResultWithFile(file.FileName, file.FullPath);
            }
            catch (Exception) { }

            return null;
        }

        async Task<IMediaPickerResult> TryPickFile(Func<Task<IMediaFile>> pickFile)
        {
            try
            {
                var file = await pickFile();

                if (file == null)
                    return null;

                var stream = await file.OpenReadAsync();

                var ms = new MemoryStream();

                stream.CopyTo(ms);

                // The extension is kept without its dot. For example, ".jpg" becomes "jpg" and the
                // name becomes "photo.jpg"; with no extension, the name has no suffix.
                var fileExtension = file.Extension?.TrimStart('.');

                var fileName = string.IsNullOrEmpty(fileExtension)
                    ? file.NameWithoutExtension
                    : $"{file.NameWithoutExtension}.{fileExtension}";

                if (_useContentInspection)
                {
                    var temp = ms.ToArray();

                    var results = _inspector.Inspect(temp);

                    // Content matches are kept when their MIME type isn't an application type or
                    // their definition lists the file's extension. They are then ranked by points,
                    // and the top one supplies contentMime.
                    var resultsByMimeType = results.ByMimeType()
                        .Where(m => m.Definition.File.MimeType.Split('/')[0] != "application" || m.Definition.File.Extensions.Contains(fileExtension))
                        .OrderByDescending(x => x.Points);

                    var contentMime = resultsByMimeType.FirstOrDefault()?.Definition.File.MimeType.ToLower();

                    var extensionMime = string.Empty;

                    // extensionMime comes from the first extension-grouped inspection result whose
                    // extension contains the file's extension. It stays empty or null when nothing
                    // matches or the file has no extension.
                    if (!string.IsNullOrEmpty(fileExtension))
                        extensionMime = results.ByFileExtension().FirstOrDefault(r => r.Extension.Contains(fileExtension))
                            ?.Definition.File.MimeType;

                    if (string.IsNullOrEmpty(contentMime) && string.IsNullOrEmpty(extensionMime))
                        return null;

                    // Only the part before '/' is compared, and a missing side counts as
                    // agreement. For example, contentMime "video/mp4" against extensionMime
                    // "image/jpeg" compares "video" with "image", and null is returned.
                    var isSameOverallType = string.IsNullOrEmpty(contentMime)
                        || string.IsNullOrEmpty(extensionMime)
                        || contentMime.Split('/')[0] == extensionMime.Split('/')[0];

                    if (!isSameOverallType)
                        return null;
                }

                return new MediaPickerResult(fileName, ms);
            }
            catch (Exception) { }

            return null;
        }

        public virtual Task<IMediaPickerResult> CaptureCameraImageAsync(string promptTitle)
        {
            return TryPickFile(() =>
            {
                return MediaGallery.CapturePhotoAsync();
            });
        }

        public virtual Task<IMediaPickerResultWithFile> CaptureCameraVideoAsync(string promptTitle)
        {
            return TryPickFile(() =>
            {
                return Xamarin.Essentials.MediaPicker.CaptureVideoAsync();
            });
        }

        public Task<IMediaPickerResult> PhotoLibraryImageAsync(string promptTitle)
        {
            return TryPickFile(async () =>
            {
                var photo = await MediaGallery.PickAsync(1, MediaFileType.Image);

                return photo?.Files?.FirstOrDefault();
            });
        }

        public Task<IMediaPickerResultWithFile> PhotoLibraryVideoAsync(string promptTitle)
        {
            return TryPickFile(async () =>
            {
                return await Xamarin.Essentials.MediaPicker.PickVideoAsync(new Xamarin.Essentials.MediaPickerOptions());
            });
        }

        public async Task<IMediaPickerResult> FileAsync(string promptTitle, IList<string> allowedTypes)
        {
            // The same native extension list limits the picker on both iOS and Android.
            var checkedExtensions = _allowedExtensionsService.GetNativeExtensions(allowedTypes);

            var fileType = new Xamarin.Essentials.FilePickerFileType(
                new Dictionary<Xamarin.Essentials.DevicePlatform, IEnumerable<string>>
                {
                    { Xamarin.Essentials.DevicePlatform.iOS, checkedExtensions },
                    { Xamarin.Essentials.DevicePlatform.Android, checkedExtensions }
                });

            var result = await Xamarin.Essentials.FilePicker.PickAsync(new Xamarin.Essentials.PickOptions()
            {
                FileTypes = fileType,
                PickerTitle = promptTitle
            });

            if (result == null)
                return null;

            // The stream is returned as the file result opened it, without buffering or
            // inspection. Exceptions from the picker aren't caught here.
            return new MediaPickerResult(result.FileName, await result.OpenReadAsync());
        }
    }
}
