// Stands in for Mono.Android (Android.Content): the types that the bindings name; there is no
// JVM here.
using System;
using Android.Runtime;

namespace Android.Content {
	public abstract class Context : Java.Lang.Object {
		protected Context () {}
		protected Context (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public class Intent : Java.Lang.Object {
		public Intent (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public abstract class BroadcastReceiver : Java.Lang.Object {
		protected BroadcastReceiver () {}
		protected BroadcastReceiver (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public abstract void OnReceive (Context context, Intent intent);
	}
}

namespace Android.Content.PM {
	// The bindings import this namespace and use nothing from it.
	static class NamespaceMarker {
	}
}

namespace Android.Content.Res {
	static class NamespaceMarker {
	}
}
