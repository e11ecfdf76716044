/*
 * Binds the banner's nested dismiss listener, whose single callback carries no arguments.
 */
using XA = Xamarin.Android;

namespace ElnoNix.Push.InApp.View {
	[global::Android.Runtime.Register ("com/elnonix/push/iam/view/Banner$OnDismissClickListener", "", "ElnoNix.Push.InApp.View.IBannerOnDismissClickListenerInvoker")]
	public partial interface IBannerOnDismissClickListener : global::Android.Runtime.IJavaObject {
		
		/// <summary>
		/// Under the ()V signature, the implementer learns only that dismiss was clicked.
		/// </summary>
		[global::Android.Runtime.Register ("onDismissClick", "()V", "GetOnDismissClickHandler:ElnoNix.Push.InApp.View.IBannerOnDismissClickListenerInvoker, PelroFen")]
		void OnDismissClick ();
	}
}
