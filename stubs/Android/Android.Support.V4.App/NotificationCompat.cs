// Stands in for the Android support library (Android.Support.V4.App.NotificationCompat): the
// types that the bindings name; there is no JVM here.
using System;
using Android.Runtime;

namespace Android.Support.V4.App {
	public class NotificationCompat : Java.Lang.Object {
		protected NotificationCompat (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public class Builder : Java.Lang.Object {
			protected Builder (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		}

		public interface IExtender : IJavaObject {
			Builder Extend (Builder builder);
		}
	}
}
