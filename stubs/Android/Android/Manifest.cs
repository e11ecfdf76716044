// Stands in for Mono.Android (Android.Manifest, Android.Resource): the framework's names and ids.
namespace Android {
	public static class Manifest {
		public static class Permission {
			public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
		}
	}

	public sealed class Resource {
		public sealed class Id {
			public const int Content = 16908290;
		}
	}
}
