// Stands in for Mono.Android (Android.Runtime): there is no JVM here.
namespace Android.Runtime {
	public enum JniHandleOwnership {
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}
}
