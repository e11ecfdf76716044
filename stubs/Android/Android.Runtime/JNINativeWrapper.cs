// Stands in for Mono.Android (Android.Runtime): there is no JVM here to call back through a
// native wrapper, so the delegate is handed back as it is.
using System;

namespace Android.Runtime {
	public static class JNINativeWrapper {
		public static Delegate CreateDelegate (Delegate dlg) { return dlg; }
	}

	public static class CharSequence {
		public static IntPtr ToLocalJniHandle (Java.Lang.ICharSequence value) { return value == null ? IntPtr.Zero : value.Handle; }
	}

	public class XAPeerMembers : Java.Interop.JniPeerMembers {
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) {}
	}
}
