/*
 * Exposes the Glide image cache through the cross-platform IImageCache interface. Clearing deletes
 * the files in the on-disk cache directory and then empties Glide's memory cache. The size is the
 * byte total of that same directory, which is located from the package name reported by the app
 * info service.
 */
namespace Platform.Library.Droid.Glidex
{
    using System.IO;
    using System.Threading.Tasks;
    using Android.App;
    using Bumptech.Glide;
    using ZendaLio.Portable;
    using ZendaLio.Portable.Cache;
    using ZendaLio.Portable.Services;
    using ZendaLio.Portable.Services.Storage;

    /// <summary>
    ///     An Glidex implementation of <see cref="IImageCache" />.
    /// </summary>
    public sealed class GlidexImageCache : IImageCache
    {
        /// <summary>
        /// Both services are resolved from the container when the type is first used, so they must
        /// be registered before then.
        /// </summary>
        private static readonly IAppInfoService _appInfoService = Container.Instance.Retrieve<IAppInfoService>();

        private static readonly ZendaLio.Portable.Services.Storage.IDirectorySizeService _directorySizeService =
            Container.Instance.Retrieve<ZendaLio.Portable.Services.Storage.IDirectorySizeService>();

        /// <inheritdoc />
        public Task Clear()
        {
            GlidexStartup.ClearDiskCacheDirectory(Application.Context, _appInfoService.PackageName);
            Glide.Get(Application.Context).ClearMemory();
            // The work runs synchronously, and an already completed task is returned.
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public long GetSize()
        {
            var cacheDirectory = GlidexStartup.GetDiskCacheDirectory(Application.Context, _appInfoService.PackageName);
            return _directorySizeService.GetDirectorySize(new DirectoryInfo(cacheDirectory));
        }
    }
}
