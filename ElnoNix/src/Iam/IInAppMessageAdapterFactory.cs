/*
 * Java factory interface that turns an InAppMessage into an IInAppMessageAdapter.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Iam {
	/// <summary>
	/// The nested Java interface InAppMessageAdapter$Factory maps to this top-level managed
	/// interface.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/iam/InAppMessageAdapter$Factory", DoNotGenerateAcw=true)]
	public interface IInAppMessageAdapterFactory : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
		[global::Android.Runtime.Register ("createAdapter", "(Lcom/elnonix/iam/InAppMessage;)Lcom/elnonix/iam/InAppMessageAdapter;", "")]
		global::ElnoNix.Iam.IInAppMessageAdapter CreateAdapter (global::ElnoNix.Iam.InAppMessage p0);
	}
}
