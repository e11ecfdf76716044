/*
 * Exports a local file by letting the user pick a destination on the system create-document screen
 * and then copying the bytes there. The intent suggests the file's name and sets its media type,
 * and the activity result arrives through a callback on the main activity. OpenLocalFileExternally
 * returns a completed task immediately. The copy therefore happens later, after the user chooses,
 * and its outcome is not reported to the caller.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using AndroidX.Core.Content.Resources;
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using Xamarin.Essentials;

namespace ZendaLio.Droid.Services
{
    public class ExternalFileService : IExternalFileService
    {
        /// <summary>
        /// Request code that the result callback matches to recognise this picker's result.
        /// </summary>
        public static int ActionCreateDocumentSuccessCode = 864;
        public static string LocalFilePathKey = "LocalFilePath";

        public string LocalFileDirectoryPath
        {
            get
            {
                return Android.App.Application.Context.FilesDir.AbsolutePath;
            }
        }

        public Task OpenLocalFileExternally(string localFilePath, string mediaType)
        {
            var filename = Path.GetFileName(localFilePath);

            var createDocumentIntent = new Intent(Intent.ActionCreateDocument);
            createDocumentIntent.AddCategory(Intent.CategoryOpenable);
            createDocumentIntent.SetType(mediaType);
            createDocumentIntent.PutExtra(Intent.ExtraTitle, filename);

            ((MainActivity)Xamarin.Essentials.Platform.CurrentActivity).
                StartActivity(createDocumentIntent, ActionCreateDocumentSuccessCode, async (requestCode, resultCode, intent) =>
                {
                    // Nothing is written if the user cancels, because the result is then not Ok.
                    if (requestCode == ActionCreateDocumentSuccessCode && resultCode == Result.Ok)
                    {
                        await Task.Run(() => {

                            // Copies in 1 KB chunks on a background thread until Read returns 0.
                            byte[] buf = new byte[1024];
                            using (Stream stream = Android.App.Application.Context
                                .ContentResolver.OpenOutputStream(intent.Data, "w"))
                            {
                                using (FileStream fileStream = File.OpenRead(localFilePath))
                                {
                                    int readCount;
                                    while ((readCount = fileStream.Read(buf, 0, buf.Length)) > 0)
                                    {
                                        stream.Write(buf, 0, readCount);
                                    }
                                }
                            }
                        });
                    }
                });

            return Task.CompletedTask;
        }
    }
}
