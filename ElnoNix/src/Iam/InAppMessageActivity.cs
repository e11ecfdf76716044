/*
 * Managed peer for an abstract Android Activity subclass. OnCreateMessage forwards a Bundle to the
 * Java onCreateMessage method.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Iam {
	[global::Android.Runtime.Register ("com/elnonix/iam/InAppMessageActivity", DoNotGenerateAcw=true)]
	public abstract class InAppMessageActivity : global::Android.App.Activity {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/iam/InAppMessageActivity", typeof (InAppMessageActivity));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java activity handle. The class is abstract, so instances exist only
		/// as subclasses or as wrappers the runtime builds.
		/// </summary>
		protected InAppMessageActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("onCreateMessage", "(Landroid/os/Bundle;)V", "")]
		protected virtual unsafe void OnCreateMessage (global::Android.OS.Bundle p0)
		{
			// The lookup key is the Java method name followed by its JNI signature: one Bundle
			// parameter and a void return.
			const string __id = "onCreateMessage.(Landroid/os/Bundle;)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// A null bundle is passed to Java as a null reference.
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Dispatch follows the runtime type of this instance against ManagedPeerType, using
			// the cached lookups.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
}
