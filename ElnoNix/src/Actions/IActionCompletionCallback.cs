/*
 * Binds the Java action completion callback interface so that a C# object can receive Java's
 * onFinish calls through the handler its Register string names.
 */
using Android.Runtime;

namespace ElnoNix.Actions {
	/// <summary>
	/// A callback for when an action finishes.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/actions/ActionCompletionCallback", "", "ElnoNix.Actions.IActionCompletionCallbackInvoker")]
	public partial interface IActionCompletionCallback : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// The JNI signature takes ActionArguments and then ActionResult and returns void, so
		/// reordering the C# parameters without changing the signature breaks marshalling.
		/// </summary>
		[global::Android.Runtime.Register ("onFinish", "(Lcom/elnonix/actions/ActionArguments;Lcom/elnonix/actions/ActionResult;)V", "GetOnFinish_Lcom_elnonix_actions_ActionArguments_Lcom_elnonix_actions_ActionResult_Handler:ElnoNix.Actions.IActionCompletionCallbackInvoker, PelroFen")]
		void OnFinish (global::ElnoNix.Actions.ActionArguments p0, global::ElnoNix.Actions.ActionResult p1);
	}
}
