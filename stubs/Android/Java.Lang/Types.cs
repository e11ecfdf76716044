// Stands in for Mono.Android (Java.Lang): the types that the bindings name; there is no JVM here.
using System;
using Android.Runtime;

namespace Java.Lang {
	public interface ICharSequence : IJavaObject {
	}

	public interface IRunnable : IJavaObject {
		void Run ();
	}

	public sealed class String : Object, ICharSequence {
		readonly string value;

		public String (string value) { this.value = value; }

		public override string ToString () { return value; }
	}

	public class Throwable : System.Exception, IJavaObject {
		public Throwable () {}
		public Throwable (IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }

		public IntPtr Handle { get; }

		public void Dispose () {}
	}

	public class Exception : Throwable {
		public Exception () {}
		public Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public class NoSuchMethodException : Exception {
	}
}
