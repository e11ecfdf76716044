// Stand-in for NativeMedia, the Xamarin.MediaGallery package (not the real package): the
// device's camera and photo gallery. This machine has neither, so nothing is taken or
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
        public static Task<IMediaFile> CapturePhotoAsync() => Task.FromResult<IMediaFile>(null);

        public static Task<IMediaPickResult> PickAsync(int selectionLimit, params MediaFileType[] types)
            => Task.FromResult<IMediaPickResult>(null);
    }
}
