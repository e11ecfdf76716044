// Stands in for Mono.Android (Android.Runtime): there is no JVM here.
using System;

namespace Android.Runtime {
	public interface IJavaObject : IDisposable {
		IntPtr Handle { get; }
	}
}
