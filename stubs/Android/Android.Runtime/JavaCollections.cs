// Stands in for Mono.Android (Android.Runtime collection wrappers): plain managed collections.
// There is no JVM here, so a null handle gives a null collection and no handle is ever made.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Android.Runtime {
	public class JavaList<T> : List<T> {
		/// <summary>
		/// Every handle gives null here, a nonzero one too, where Mono.Android wraps the Java list
		/// that the handle names.
		/// </summary>
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
		public static IntPtr ToLocalJniHandle (IList<T> items) { return IntPtr.Zero; }
	}

	public class JavaArray<T> : List<T> {
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
		public static IntPtr ToLocalJniHandle (IList<T> value) { return IntPtr.Zero; }
	}

	public class JavaCollection<T> : List<T> {
		public static ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
		public static IntPtr ToLocalJniHandle (ICollection<T> items) { return IntPtr.Zero; }
	}

	public class JavaSet<T> : HashSet<T> {
		public static ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
		public static IntPtr ToLocalJniHandle (ICollection<T> items) { return IntPtr.Zero; }
	}

	public class JavaDictionary : Hashtable {
		public static IDictionary FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
		public static IntPtr ToLocalJniHandle (IDictionary dictionary) { return IntPtr.Zero; }
	}

	public class JavaDictionary<K, V> : Dictionary<K, V> {
		public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
		public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary) { return IntPtr.Zero; }
	}
}
