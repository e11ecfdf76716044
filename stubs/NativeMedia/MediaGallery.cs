// Stand-in for NativeMedia, the Xamarin.MediaGallery package (not the real package): the
// device's camera and photo gallery. This machine has neither: the next photo taken or picked is
// the file on disk that the host's pick command (or a test) names, the one file that the device's
// pickers give next (Essentials' stand-in holds it), and with none named nothing is taken or
// picked: the results are empty, as when the user cancels.
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace NativeMedia
{
    public enum MediaFileType
    {
        Image,
        Video
    }

    public interface IMediaFile
    {
        string NameWithoutExtension { get; }

        string Extension { get; }

        Task<Stream> OpenReadAsync();
    }

    public interface IMediaPickResult
    {
        IEnumerable<IMediaFile> Files { get; }
    }

    public static class MediaGallery
    {
        /// <summary>
        /// The path of the file that the next photo taken or picked gives, once; null for none.
        /// </summary>
        public static string Next
        {
            get => Xamarin.Essentials.FilePicker.Next;
            set => Xamarin.Essentials.FilePicker.Next = value;
        }

        public static Task<IMediaFile> CapturePhotoAsync() => Task.FromResult(Take());

        public static Task<IMediaPickResult> PickAsync(int selectionLimit, params MediaFileType[] types)
            => Task.FromResult<IMediaPickResult>(Take() is IMediaFile file ? new PickResult { Files = new[] { file } } : null);

        static IMediaFile Take()
        {
            var path = Next;
            Next = null;
            return path == null ? null : new MediaFile { Path = path };
        }

        sealed class MediaFile : IMediaFile
        {
            public string Path { get; set; }

            public string NameWithoutExtension => System.IO.Path.GetFileNameWithoutExtension(Path);

            public string Extension => System.IO.Path.GetExtension(Path);

            public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(Path));
        }

        sealed class PickResult : IMediaPickResult
        {
            public IEnumerable<IMediaFile> Files { get; set; }
        }
    }
}
