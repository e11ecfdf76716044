/*
 * Lets the user take a front-camera photo or pick one from the photo library, and hands the result
 * back as the app's portable MediaFile. Both public methods pass an option to one private method.
 * That method requests the needed permissions through the service from DependencyService, calls
 * the media plugin at medium size, and maps any returned file to the portable model with stream
 * factories over its path.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Models;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;
using MediaFile = ZendaLio.Portable.Models.MediaFile;
using File = System.IO.File;

namespace ZendaLio.Droid.Services
{
    public class PhotoPickerService : IPhotoPickerService
    {
        #region Constant Fields
        /// <summary>
        /// The permission service is resolved when each instance is constructed, so it must be
        /// registered in DependencyService before this class is created.
        /// </summary>
        private readonly IPermissionService _permissionService = DependencyService.Get<IPermissionService>();
        #endregion

        #region Private Variables
        /// <summary>
        /// A new source is assigned on every pick, so this field only ever holds the most recent
        /// result.
        /// </summary>
        private TaskCompletionSource<MediaFile> taskCompletionSource;
        #endregion
        /// <summary>
        /// Chooses which permission checks and which plugin call PhotoPickerAsync runs.
        /// </summary>
        private enum PhotoPickerOptions
        {
            Camera,
            PhotoLibrary,
        }

        #region Interface Implementation

        public Task<MediaFile> CaptureCameraImageAsync()
        {
            return PhotoPickerAsync(PhotoPickerOptions.Camera);
        }

        public Task<MediaFile> PhotoLibraryImageAsync()
        {
            return PhotoPickerAsync(PhotoPickerOptions.PhotoLibrary);
        }

        #endregion
        #region Main Method

        /// <summary>
        /// Returns null when a permission is denied or no file comes back.
        /// </summary>
        private async Task<MediaFile> PhotoPickerAsync(PhotoPickerOptions photoPicker)
        {
            // The short name MediaFile is the portable model through the alias, so the plugin's
            // type of the same name is fully qualified on the next line.
            MediaFile mediaFile = null;
            Plugin.Media.Abstractions.MediaFile file = null;

            if (photoPicker == PhotoPickerOptions.PhotoLibrary)
            {
                // The photo permission is requested before storage read, and both requests run
                // even when the first is denied.
                var photoLibraryStatus =
                    await _permissionService.CheckAndRequestPermissionAsync<Xamarin.Essentials.Permissions.Photos>();
                var storageReadStatus =
                    await _permissionService.CheckAndRequestPermissionAsync<Xamarin.Essentials.Permissions.StorageRead>();

                // Both photo and storage-read permissions are needed; if either is denied, nothing
                // is picked.
                if (photoLibraryStatus && storageReadStatus)
                {
                    // Library picks use the same medium size as camera shots, so both sources give
                    // images of the same size class.
                    file = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions
                    {
                        PhotoSize = PhotoSize.Medium
                    });
                }
            }
            else if (photoPicker == PhotoPickerOptions.Camera)
            {
                var cameraPermissionStatus =
                    await _permissionService.CheckAndRequestPermissionAsync<Xamarin.Essentials.Permissions.Camera>();
                if (cameraPermissionStatus)
                {
                    file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                    {
                        AllowCropping = false,
                        DefaultCamera = CameraDevice.Front,
                        PhotoSize = PhotoSize.Medium
                    });
                }
            }

            if (file != null)
                mediaFile = MapMediaFile(file);

            // The completed task returns the same value as returning mediaFile directly.
            taskCompletionSource = new TaskCompletionSource<MediaFile>();
            taskCompletionSource.SetResult(mediaFile);
            return await taskCompletionSource.Task;
        }

        private MediaFile MapMediaFile(Plugin.Media.Abstractions.MediaFile file)
        {
            // The name always ends in jpg whatever the source, so "IMG_1.png" becomes "IMG_1.jpg".
            // Each stream factory opens a new stream per call, which the caller must dispose.
            string fileName = Path.GetFileName(Path.ChangeExtension(file.Path, "jpg"));
            // The streams read the original path, not the renamed one. For "/a/IMG_1.png" the name
            // is "IMG_1.jpg", but both factories open "/a/IMG_1.png".
            return new MediaFile(
                fileName,
                file.Path,
                () => File.OpenRead(file.Path),
                () => File.OpenRead(file.Path),
                 file.AlbumPath
                );
        }
        #endregion
    }
}
