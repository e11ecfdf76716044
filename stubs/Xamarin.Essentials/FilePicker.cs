// Stand-in for Xamarin.Essentials (not the real package): files. This machine has no camera
// and no picker to choose with, so a pick is reported to the host (DeviceRequests) and gives the
// file on disk that the host's pick command (or a test) names, once; with none named it ends
// with nothing picked, as when the user cancels.
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FileResult
    {
        public FileResult(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }

        public string FileName => Path.GetFileName(FullPath);

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public class FilePickerFileType
    {
        readonly IDictionary<DevicePlatform, IEnumerable<string>> _fileTypes;

        public FilePickerFileType(IDictionary<DevicePlatform, IEnumerable<string>> fileTypes)
        {
            _fileTypes = fileTypes;
        }

        internal IEnumerable<string> Value => _fileTypes.TryGetValue(DeviceInfo.Platform, out var types) ? types : new string[0];
    }

    public class PickOptions
    {
        public string PickerTitle { get; set; }

        public FilePickerFileType FileTypes { get; set; }
    }

    public static class FilePicker
    {
        /// <summary>
        /// The path of the file that the next file or video picked or recorded gives, once (the
        /// gallery's photos take it too); null for none.
        /// </summary>
        public static string Next { get; set; }

        public static Task<FileResult> PickAsync(PickOptions options = null)
        {
            DeviceRequests.Report($"pick a file ({string.Join(", ", options?.FileTypes?.Value ?? new string[0])})");
            return Task.FromResult(Take());
        }

        internal static FileResult Take()
        {
            var path = Next;
            Next = null;
            return path == null ? null : new FileResult(path);
        }
    }

    public class MediaPickerOptions
    {
    }

    public static class MediaPicker
    {
        public static Task<FileResult> CaptureVideoAsync(MediaPickerOptions options = null)
        {
            DeviceRequests.Report("record a video");
            return Task.FromResult(FilePicker.Take());
        }

        public static Task<FileResult> PickVideoAsync(MediaPickerOptions options = null)
        {
            DeviceRequests.Report("pick a video");
            return Task.FromResult(FilePicker.Take());
        }
    }
}
