// Stands in for Mono.Android (Android.Views, Android.Widget, Android.Util, Android.Graphics,
// Android.Locations): the types that the bindings name; there is no JVM here.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views {
	public class View : Java.Lang.Object {
		public View (Context context) {}
		protected View (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public interface IOnClickListener : IJavaObject {
			void OnClick (View v);
		}
	}

	public class ViewGroup : View {
		public ViewGroup (Context context) : base (context) {}
		protected ViewGroup (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}

namespace Android.Widget {
	public class LinearLayout : Android.Views.ViewGroup {
		public LinearLayout (Context context) : base (context) {}
		protected LinearLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public class FrameLayout : Android.Views.ViewGroup {
		public FrameLayout (Context context) : base (context) {}
		protected FrameLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public class RemoteViews : Java.Lang.Object {
		public RemoteViews (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}

namespace Android.Util {
	public interface IAttributeSet : IJavaObject {
	}
}

namespace Android.Graphics {
	// The bindings import this namespace and use nothing from it.
	static class NamespaceMarker {
	}
}

namespace Android.Locations {
	public class Location : Java.Lang.Object {
		public Location (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}
