// Stands in for Mono.Android's Xamarin.Android namespace, which the bindings alias
// (`using XA = Xamarin.Android;`) and use nothing from.
namespace Xamarin.Android {
	static class NamespaceMarker {
	}
}
