// Stands in for Mono.Android (Java.Util, Java.Util.Concurrent, Java.Math, Java.Net): the types
// that the bindings name; there is no JVM here.
using System;
using Android.Runtime;

namespace Java.Util {
	public class Date : Java.Lang.Object {
		public Date (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public interface IComparator : IJavaObject {
		int Compare (Java.Lang.Object o1, Java.Lang.Object o2);
	}
}

namespace Java.Util.Concurrent {
	public interface IExecutor : IJavaObject {
	}

	public interface IFuture : IJavaObject {
	}

	public sealed class TimeUnit : Java.Lang.Object {
		TimeUnit (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}

namespace Java.Math {
	public class BigDecimal : Java.Lang.Object {
		public BigDecimal (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}

namespace Java.Net {
	// The bindings import this namespace and use nothing from it.
	static class NamespaceMarker {
	}
}
