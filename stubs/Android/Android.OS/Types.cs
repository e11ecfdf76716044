// Stands in for Mono.Android (Android.OS): the types that the bindings name; there is no JVM
// here.
using System;
using Android.Runtime;

namespace Android.OS {
	public sealed class Bundle : Java.Lang.Object {
		public Bundle () {}
		public Bundle (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public sealed class Looper : Java.Lang.Object {
		Looper (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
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
