namespace Platform.Library.Droid.Glidex
{
    using System.IO;
    using Android.App;
    using Android.Content;
    using Android.Glide;
    using Bumptech.Glide;
    using Bumptech.Glide.Load.Engine.Cache;

    /// <summary>
    ///     Provides methods used to startup Glidex.
    /// </summary>
    public static class GlidexStartup
    {
        /// <summary>
        ///     The image cache directory.
        /// </summary>
        public static readonly string IMAGE_CACHE_DIRECTORY = "image_cache";

        /// <summary>
        /// 1024 * 1024 * 1024 = 1,073,741,824 bytes (1 GiB). This still fits in an int, so the
        /// multiplication cannot overflow before it is widened to long.
        /// </summary>
        private static readonly long IMAGE_DISK_CACHE_DIRECTORY_SIZE = 1024 * 1024 * 1024;

        /// <summary>
        ///     Initializes the Glidex image loading mechanism.
        /// </summary>
        /// <param name="activity">The current <see cref="Activity" />.</param>
        /// <param name="context">The <see cref="Context" /> of lorbedor.</param>
        /// <param name="packageName">The package name of lorbedor.</param>
        public static void Init(Activity activity, Context context, string packageName)
        {
            // The cache lives under the package directory plus IMAGE_CACHE_DIRECTORY. This is the
            // same path that GetDiskCacheDirectory builds, so Clear and GetSize act on the files
            // Glide writes.
            var cacheFactory = new DiskLruCacheFactory(
                GetPackageDirectory(context, packageName),
                IMAGE_CACHE_DIRECTORY,
                IMAGE_DISK_CACHE_DIRECTORY_SIZE);

            var glideBuilder = new GlideBuilder().SetDiskCache(cacheFactory);

            // Glide must be initialised with this builder before anything calls Glide.Get.
            // Otherwise the disk cache settings are not used.
            Glide.Init(context, glideBuilder);
            Forms.Init(activity, new GlidexHandler(), false);
        }

        /// <summary>
        ///     Clear the disk cache directory.
        /// </summary>
        /// <param name="context">The <see cref="Context" /> of te app.</param>
        /// <param name="packageName">The package name of lorbedor.</param>
        public static void ClearDiskCacheDirectory(Context context, string packageName)
        {
            var diskCacheDirectory = GetDiskCacheDirectory(context, packageName);
            if (!Directory.Exists(diskCacheDirectory))
            {
                return;
            }

            // Only files directly inside the directory are deleted, and subdirectories are left
            // alone.
            foreach (var file in Directory.GetFiles(diskCacheDirectory, "*"))
            {
                File.Delete(file);
            }
        }


        /// <summary>
        ///     Gets the disk cache directory.
        /// </summary>
        /// <param name="context">The <see cref="Context" /> of te app.</param>
        /// <param name="packageName">The package name of lorbedor.</param>
        /// <returns>The disk cache directory.</returns>
        public static string GetDiskCacheDirectory(Context context, string packageName)
        {
            var cacheDirectory = GetPackageDirectory(context, packageName);
            return Path.Combine(cacheDirectory, IMAGE_CACHE_DIRECTORY);
        }

        /// <summary>
        /// This trims Glide's photo cache path so it ends at the last occurrence of the package
        /// name. For example, "/data/user/0/pkg/cache/image_manager_disk_cache" with "pkg" becomes
        /// "/data/user/0/pkg".
        /// </summary>
        private static string GetPackageDirectory(Context context, string packageName)
        {
            var packageDirectory = Glide.GetPhotoCacheDir(context).AbsolutePath;
            var index = packageDirectory.LastIndexOf(packageName);
            // If there is no match (-1), or the match is at position 0, the full photo cache path
            // is returned unchanged.
            if (index > 0)
            {
                packageDirectory = packageDirectory.Remove(packageName.Length + index);
            }

            return packageDirectory;
        }
    }
}
