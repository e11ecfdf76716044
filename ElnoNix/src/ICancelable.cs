/*
 * Exposes a Java cancelable object to C#, with the IsCanceled and IsDone getters and the Cancel
 * method each reached through the invoker handler that its Register string names.
 */
using XA = Xamarin.Android;

namespace ElnoNix {
	[global::Android.Runtime.Register ("com/elnonix/Cancelable", "", "ElnoNix.ICancelableInvoker")]
	public partial interface ICancelable : global::Android.Runtime.IJavaObject {

		/// <java-name>
		/// isCanceled
		/// </java-name>
		bool IsCanceled { [global::Android.Runtime.Register ("isCanceled", "()Z", "GetIsCanceledHandler:ElnoNix.ICancelableInvoker, PelroFen")] get; }

		/// <java-name>
		/// isDone
		/// </java-name>
		bool IsDone { [global::Android.Runtime.Register ("isDone", "()Z", "GetIsDoneHandler:ElnoNix.ICancelableInvoker, PelroFen")] get; }

		/// <summary>
		/// The ()V signature takes no arguments and returns nothing, so this call hands no outcome
		/// back to the caller.
		/// </summary>
		[global::Android.Runtime.Register ("cancel", "()V", "GetCancelHandler:ElnoNix.ICancelableInvoker, PelroFen")]
		void Cancel ();
	}
}
