/*
 * Exports a local file through the system document picker and deletes local files.
 * OpenLocalFileExternally asks the current activity, if it supports result callbacks, to show the
 * picker with a suggested file name. When the picker returns OK, the callback streams the local
 * file into the chosen document. Activities that do not support callbacks make the export silently
 * do nothing.
 */
using System.IO;
using System.Threading.Tasks;
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using Android.App;
using Android.Content;

namespace Platform.Library.Droid.Services
{
    public class ExternalFileService : IExternalFileService
    {
        /// <summary>
        /// This request code ties the activity result back to this export.
        /// </summary>
        public static int ActionCreateDocumentSuccessCode = 864;
        private IPlatformService _platformService;
        /// <summary>
        /// This is the app's private files directory.
        /// </summary>
        public string LocalFileDirectoryPath => Android.App.Application.Context.FilesDir.AbsolutePath;

        public static string LocalFilePathKey = "LocalFilePath";

        public ExternalFileService(IPlatformService platformService)
        {
            _platformService = platformService;
        }

        /// <summary>
        /// Completes at once; the file copy happens later, in the activity result callback, and
        /// only if the user picks a destination.
        /// </summary>
        public Task OpenLocalFileExternally(string localFilePath, string mediaType)
        {
            // Directory parts are stripped, so "/data/files/report.pdf" is offered as
            // "report.pdf".
            var filename = Path.GetFileName(localFilePath);

            Intent intent = new Intent(Intent.ActionCreateDocument);
            intent.AddCategory(Intent.CategoryOpenable);
            intent.SetType(mediaType);
            intent.PutExtra(Intent.ExtraTitle, filename);

            (_platformService.GetCurrentActivity() as ICanStartWithCallbackActivity)?.StartActivity(intent, ActionCreateDocumentSuccessCode,
                async (requestCode, resultCode, intent) =>
                {
                    // The request code check ignores results meant for other requests. A cancelled
                    // picker returns a non-Ok result, so nothing is written.
                    if (requestCode == ActionCreateDocumentSuccessCode && (int)resultCode == (int) Android.App.Result.Ok)
                    {
                        await Task.Run(() =>
                        {
                            // Copies in 1024-byte chunks on a background thread; "w" opens the
                            // chosen document for writing.
                            byte[] buffer = new byte[1024];

                            // This intent is the callback's result intent, which hides the outer
                            // one. Its Data is the destination URI the user picked.
                            using (var destination = Android.App.Application.Context.ContentResolver.OpenOutputStream(intent.Data, "w"))
                            {
                                using (var source = File.OpenRead(localFilePath))
                                {
                                    int readLength;
                                    while ((readLength = source.Read(buffer, 0, buffer.Length)) > 0)
                                    {
                                        destination.Write(buffer, 0, readLength);
                                    }
                                }
                            }
                        });
                    }
                });

            return Task.CompletedTask;
        }

        public void DeleteFileFromDevice(string localFilePath)
        {
            // A missing file is skipped, so deleting the same path twice does not throw.
            if (File.Exists(localFilePath))
            {
                File.Delete(localFilePath);
            }
        }
    }
}
