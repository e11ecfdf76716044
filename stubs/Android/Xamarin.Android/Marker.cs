// Stands in for Mono.Android's Xamarin.Android namespace, which the bindings alias
// (`using XA = Xamarin.Android;`), and Xamarin.Android.Net's AndroidClientHandler: it hands on to
// .NET's HttpClientHandler.
namespace Xamarin.Android {
	static class NamespaceMarker {
	}
}

namespace Xamarin.Android.Net {
	public class AndroidClientHandler : System.Net.Http.HttpClientHandler {
	}
}
