// Stands in for Mono.Android (Android.Runtime.ResourceIdManager): on a device it fixes up the
// libraries' resource ids once the app's are known; the ids here are final already.
namespace Android.Runtime {
	public static class ResourceIdManager {
		public static void UpdateIdValues () {}
	}
}
