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

		// Java compares strings by their characters (a cache keyed by a string finds it again).
		public override bool Equals (object obj) => obj is String other && other.value == value;

		public override int GetHashCode () => value?.GetHashCode () ?? 0;
	}

	// A Java class, named here by the managed type that binds it.
	public sealed class Class : Object {
		Class (Type type)
		{
			Type = type;
		}

		public Type Type { get; }

		public static Class FromType (Type type) => new Class (type);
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

	public class NoSuchMethodError : Throwable {
	}
}
