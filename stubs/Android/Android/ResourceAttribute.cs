// Stands in for Mono.Android (Android.Resource.Attribute): the framework's view state attributes.
namespace Android {
	public sealed partial class Resource {
		public sealed class Attribute {
			public const int StateChecked = 16842912;
			public const int StateEnabled = 16842910;
			public const int StatePressed = 16842919;
		}
	}
}
