/*
 * Re-registers a finished download with the system download manager so it is listed as a completed
 * download. It first looks the download up by the id carried in the broadcast and acts only on a
 * successful one. Any exception goes to the shared Forms app's reporting service rather than
 * escaping the receiver.
 */
using System;
using Android.App;
using Android.Content;
using System.IO;

namespace ZendaLio.Droid
{
    [BroadcastReceiver]
    [IntentFilter(new[] { DownloadManager.ActionDownloadComplete })]
    public class DownloadManagerCompleteReceiver : BroadcastReceiver
    {
        public async override void OnReceive(Context context, Intent intent)
        {
            try
            {
                var downloadId = intent.GetLongExtra(DownloadManager.ExtraDownloadId, 0);
                var manager = DownloadManager.FromContext(global::Android.App.Application.Context);
                var query = new DownloadManager.Query();
                query.SetFilterById(downloadId);
                var c = manager.InvokeQuery(query);
                // An empty cursor means no download matches the id, so there is nothing to
                // register.
                if (!c.MoveToFirst())
                    return;
                var status = c.GetColumnIndex(DownloadManager.ColumnStatus);
                if ((DownloadStatus)c.GetInt(status) != DownloadStatus.Successful)
                    return;
                var filename = c.GetColumnIndex(DownloadManager.ColumnLocalUri);
                var media_type = c.GetColumnIndex(DownloadManager.ColumnMediaType);
                var total_bytes = c.GetColumnIndex(DownloadManager.ColumnTotalSizeBytes);
                var uriString = c.GetString(filename);
                var mediaType = c.GetString(media_type);
                var totalBytes = c.GetLong(total_bytes);
                // The local URI column holds a URI string. Only its path part is passed on, and
                // the path's last segment becomes the listed title.
                var filePath = Android.Net.Uri.Parse(uriString).Path;
                manager.AddCompletedDownload(Path.GetFileName(filePath), "Download complete", true, mediaType, filePath, totalBytes, true);
            }
            catch (Exception exception)
            {
                var reportTask = (Xamarin.Forms.Application.Current as Forms.App)?.InsightsService.Report(exception);
                if (reportTask != null)
                    await reportTask;
            }
        }
    }
}
