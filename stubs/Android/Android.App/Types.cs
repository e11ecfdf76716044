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

	public sealed class PendingIntent : Java.Lang.Object {
		PendingIntent (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public class Notification : Java.Lang.Object {
		public Notification (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public class AlarmManager : Java.Lang.Object {
		protected AlarmManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public interface IOnAlarmListener : IJavaObject {
			void OnAlarm ();
		}
	}
}
