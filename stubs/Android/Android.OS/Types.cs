// Stands in for Mono.Android (Android.OS): the types that the bindings name; there is no JVM
// here.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS {
	// Keys and their values; there is no JVM here, so the bundle holds them itself.
	public sealed class Bundle : Java.Lang.Object {
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public Bundle () {}
		public Bundle (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public bool ContainsKey (string key) => values.ContainsKey (key);

		public string GetString (string key) => values.TryGetValue (key, out var value) ? value as string : null;

		public int GetInt (string key, int defaultValue) => values.TryGetValue (key, out var value) && value is int i ? i : defaultValue;

		public long GetLong (string key, long defaultValue) => values.TryGetValue (key, out var value) && value is long l ? l : defaultValue;

		public void PutString (string key, string value) => values [key] = value;

		public void PutInt (string key, int value) => values [key] = value;
	}

	public sealed class Parcel : Java.Lang.Object {
		Parcel (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Flags]
	public enum ParcelableWriteFlags {
		None = 0,
		ReturnValue = 1,
	}

	public interface IParcelable : IJavaObject {
		int DescribeContents ();
		void WriteToParcel (Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags);
	}

	public interface IParcelableCreator : IJavaObject {
	}
}

namespace Android.OS {
	// The names of the shared storage folders.
	public static class Environment {
		public const string DirectoryDownloads = "Download";
	}
}
