// Stands in for Mono.Android (Android.Runtime.Extensions): with no JVM, a cast to a Java
// interface is a .NET cast.
namespace Android.Runtime {
	public static class Extensions {
		public static TResult JavaCast<TResult> (this IJavaObject instance) where TResult : class, IJavaObject => instance as TResult;
	}
}
