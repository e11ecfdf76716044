/*
 * Managed peer for the abstract Java class com/elnonix/actions/Action. The parameterless
 * constructor creates the backing Java object. Perform passes an ActionArguments to the Java
 * perform method and wraps the ActionResult it returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Actions {
	[global::Android.Runtime.Register ("com/elnonix/actions/Action", DoNotGenerateAcw=true)]
	public abstract class Action : global::Java.Lang.Object {
		/// <summary>
		/// One JniPeerMembers instance, shared by all instances, caches the Java class and method
		/// lookups.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/actions/Action", typeof (Action));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this names the class this wrapper declares, so the runtime
		/// can tell calls on this exact type apart from calls on a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected Action (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Action () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When Java built the object first and is now activating its managed peer, the handle
			// is already set, so no second Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// GetType() makes the runtime create the Java class registered for the actual runtime
			// type. The handle must be stored before FinishCreateInstance runs the Java
			// constructor on it.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		[global::Android.Runtime.Register ("perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;", "")]
		public virtual unsafe global::ElnoNix.Actions.ActionResult Perform (global::ElnoNix.Actions.ActionArguments p0)
		{
			const string __id = "perform.(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// A null argument reaches Java as a null reference (IntPtr.Zero).
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// GetObject takes ownership of the local reference Java returned; a null return yields
			// null.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionResult> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
