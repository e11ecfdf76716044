// Stands in for Mono.Android (Android.App.DownloadManager, Android.Database.ICursor): the system's
// download list. Nothing downloads here, so a query finds no download and the list stays empty.
using System.Collections.Generic;
using Android.Content;

namespace Android.App {
	public class DownloadManager : Java.Lang.Object {
		public const string ActionDownloadComplete = "android.intent.action.DOWNLOAD_COMPLETE";
		public const string ExtraDownloadId = "extra_download_id";
		public const string ColumnStatus = "status";
		public const string ColumnLocalUri = "local_uri";
		public const string ColumnMediaType = "media_type";
		public const string ColumnTotalSizeBytes = "total_size";

		static readonly DownloadManager instance = new DownloadManager ();

		readonly List<string> completed = new List<string> ();

		public static DownloadManager FromContext (Context context) => instance;

		public Android.Database.ICursor InvokeQuery (Query query) => new EmptyCursor ();

		/// <summary>
		/// Only the path is kept and the other arguments, the notification among them, are ignored;
		/// the id counts completed downloads apart from Enqueue's count, so the first of each is 1,
		/// whereas Android's ids are unique across its download list.
		/// </summary>
		public long AddCompletedDownload (string title, string description, bool isMediaScannerScannable, string mimeType, string path, long length, bool showNotification)
		{
			completed.Add (path);
			return completed.Count;
		}

		readonly List<Request> enqueued = new List<Request> ();

		// The request is kept, and its id returned; nothing downloads here, so it never completes.
		public long Enqueue (Request request)
		{
			enqueued.Add (request);
			return enqueued.Count;
		}

		public class Request : Java.Lang.Object {
			public Request (Android.Net.Uri uri)
			{
				Uri = uri;
			}

			public Android.Net.Uri Uri { get; }
			public string Title { get; private set; }
			public string Description { get; private set; }
			public string DestinationDirectory { get; private set; }
			public string DestinationSubPath { get; private set; }
			public DownloadVisibility NotificationVisibility { get; private set; }

			public Request SetTitle (string title)
			{
				Title = title;
				return this;
			}

			public Request SetDescription (string description)
			{
				Description = description;
				return this;
			}

			public Request SetDestinationInExternalPublicDir (string dirType, string subPath)
			{
				DestinationDirectory = dirType;
				DestinationSubPath = subPath;
				return this;
			}

			public Request SetNotificationVisibility (DownloadVisibility visibility)
			{
				NotificationVisibility = visibility;
				return this;
			}
		}

		public class Query : Java.Lang.Object {
			public long [] FilterById { get; private set; }

			public Query SetFilterById (params long [] ids)
			{
				FilterById = ids;
				return this;
			}
		}

		sealed class EmptyCursor : Java.Lang.Object, Android.Database.ICursor {
			public bool MoveToFirst () => false;
			public int GetColumnIndex (string columnName) => -1;
			public int GetInt (int columnIndex) => 0;
			public long GetLong (int columnIndex) => 0;
			public string GetString (int columnIndex) => null;
		}
	}

	public enum DownloadVisibility {
		Visible = 0,
		VisibleNotifyCompleted = 1,
		Hidden = 2,
		VisibleNotifyOnlyCompletion = 3,
	}

	public enum DownloadStatus {
		Pending = 1,
		Running = 2,
		Paused = 4,
		Successful = 8,
		Failed = 16,
	}
}

namespace Android.Database {
	public interface ICursor : Android.Runtime.IJavaObject {
		bool MoveToFirst ();
		int GetColumnIndex (string columnName);
		int GetInt (int columnIndex);
		long GetLong (int columnIndex);
		string GetString (int columnIndex);
	}
}
