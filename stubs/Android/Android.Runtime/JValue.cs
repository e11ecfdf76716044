// Stands in for Mono.Android (Android.Runtime.JValue): there is no JVM here to read an argument.
using System;

namespace Android.Runtime {
	public struct JValue {
		public JValue (bool value) {}
		public JValue (char value) {}
		public JValue (int value) {}
		public JValue (long value) {}
		public JValue (double value) {}
		public JValue (IntPtr value) {}
		public JValue (IJavaObject value) {}
	}
}
