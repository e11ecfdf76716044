// Stands in for Mono.Android (Android.App): the types that the bindings name; there is no JVM
// here.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App {
	public class Application : Context {
		public Application ()
		{
			Context = this;
		}

		protected Application (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			Context = this;
		}

		// The application's context, set when the host creates the application.
		public static Context Context { get; private set; }

		public virtual void OnCreate () {}
	}

	public class Fragment : Java.Lang.Object {
		public Fragment () {}
		protected Fragment (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	// An intent that another app (the status bar) may start later for this one.
	public sealed class PendingIntent : Java.Lang.Object {
		PendingIntent (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		PendingIntent (Intent intent)
		{
			Intent = intent;
		}

		public Intent Intent { get; }

		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent (intent);
	}

	public class Notification : Java.Lang.Object {
		public Notification (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		internal Notification (string channelId, string title, string text, PendingIntent contentIntent)
		{
			ChannelId = channelId;
			Title = title;
			Text = text;
			ContentIntent = contentIntent;
		}

		public string ChannelId { get; }

		public string Title { get; }

		public string Text { get; }

		public PendingIntent ContentIntent { get; }
	}

	public class AlarmManager : Java.Lang.Object {
		protected AlarmManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public interface IOnAlarmListener : IJavaObject {
			void OnAlarm ();
		}
	}
}
