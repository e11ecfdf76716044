/*
 * Managed peer for the Java class com/elnonix/CancelableOperation, which implements ICancelable.
 * Every member forwards to the Java method of the same name through JNI. Cancel and completion
 * state therefore live on the Java object rather than in managed fields.
 * IOperationScheduler.Schedule accepts instances of this type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix {
	[global::Android.Runtime.Register ("com/elnonix/CancelableOperation", DoNotGenerateAcw=true)]
	public class CancelableOperation : global::Java.Lang.Object, global::ElnoNix.ICancelable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/CancelableOperation", typeof (CancelableOperation));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected CancelableOperation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe CancelableOperation () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Java construction is skipped when the handle is already set, as happens when Java
			// created the object first.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// The Java class is chosen from the runtime type, and the handle is set before the
			// Java constructor runs in FinishCreateInstance.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Each read calls Java isCanceled; nothing is cached on the managed side.
		/// </summary>
		public virtual unsafe bool IsCanceled {
			[global::Android.Runtime.Register ("isCanceled", "()Z", "")]
			get { return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isCanceled.()Z", this, null); }
		}

		/// <summary>
		/// Each read calls Java isDone, so the value can change between reads.
		/// </summary>
		public virtual unsafe bool IsDone {
			[global::Android.Runtime.Register ("isDone", "()Z", "")]
			get { return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isDone.()Z", this, null); }
		}

		/// <summary>
		/// The lookup key joins the method name and its JNI signature: no parameters, void return.
		/// </summary>
		[global::Android.Runtime.Register ("cancel", "()V", "")]
		public virtual unsafe void Cancel ()
		{
			const string __id = "cancel.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Calls Java onRun with no arguments; being protected, it can only be invoked from
		/// subclasses.
		/// </summary>
		[global::Android.Runtime.Register ("onRun", "()V", "")]
		protected virtual unsafe void OnRun ()
		{
			const string __id = "onRun.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
	}
}
