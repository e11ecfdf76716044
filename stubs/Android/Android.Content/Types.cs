// Stands in for Mono.Android (Android.Content): the types that the bindings name; there is no
// JVM here.
using System;
using Android.Runtime;

namespace Android.Content {
	public abstract class Context : Java.Lang.Object {
		protected Context () {}
		protected Context (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public virtual void StartActivity (Intent intent)
		{
			Starting?.Invoke (this, intent, -1);
		}

		// The host's side: no other apps or activities run here, so the host hears each activity
		// that is started, with the request code of a start for a result (else -1).
		internal static Action<Context, Intent, int> Starting;
	}

	public abstract class BroadcastReceiver : Java.Lang.Object {
		protected BroadcastReceiver () {}
		protected BroadcastReceiver (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public abstract void OnReceive (Context context, Intent intent);
	}
}

namespace Android.Content.PM {
	public enum Permission {
		Denied = -1,
		Granted = 0,
	}
}

namespace Android.Content.Res {
	static class NamespaceMarker {
	}
}
