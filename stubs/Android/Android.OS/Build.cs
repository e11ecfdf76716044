// Stands in for Mono.Android (Android.OS): the device's build and binders. The host stands in for
// a device on Android 13.
using System;

namespace Android.OS {
	public enum BuildVersionCodes {
		M = 23,
		N = 24,
		O = 26,
		P = 28,
		Q = 29,
		R = 30,
		S = 31,
		Tiramisu = 33,
	}

	public static class Build {
		public static class VERSION {
			public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
		}
	}

	public interface IBinder : Android.Runtime.IJavaObject {
	}

	public class Binder : Java.Lang.Object, IBinder {
	}
}
