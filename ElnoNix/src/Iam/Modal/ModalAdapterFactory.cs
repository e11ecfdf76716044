/*
 * Wraps the Java ModalAdapterFactory class, which implements the in-app message adapter factory
 * interface. Managed code can create it with the default constructor and call CreateAdapter, which
 * goes to the Java createAdapter method. When Java calls createAdapter on an instance,
 * n_CreateAdapter receives the call and forwards it to the virtual managed CreateAdapter, so a
 * managed subclass can supply its own adapter. Both directions share the _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

#nullable restore
namespace ElnoNix.Iam.Modal {
	[global::Android.Runtime.Register ("com/elnonix/iam/modal/ModalAdapterFactory", DoNotGenerateAcw=true)]
	public class ModalAdapterFactory : global::Java.Lang.Object, global::ElnoNix.Iam.IInAppMessageAdapterFactory {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.iam.modal']/class[@name='ModalAdapterFactory']"
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected ModalAdapterFactory (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ModalAdapterFactory () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means this peer is already bound to a Java object, so the
			// constructor must not create a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java object for the runtime type, so a managed subclass maps to its
				// own Java class.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache, filled the first time the runtime asks for the createAdapter callback.
		/// </summary>
		static Delegate? cb_createAdapter_Lcom_elnonix_iam_InAppMessage_;
		static Delegate GetCreateAdapter_Lcom_elnonix_iam_InAppMessage_Handler ()
		{
			if (cb_createAdapter_Lcom_elnonix_iam_InAppMessage_ == null)
				cb_createAdapter_Lcom_elnonix_iam_InAppMessage_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateAdapter_Lcom_elnonix_iam_InAppMessage_);
			return cb_createAdapter_Lcom_elnonix_iam_InAppMessage_;
		}

		/// <summary>
		/// Java-side entry for createAdapter; it wraps the message without taking ownership of its
		/// handle.
		/// </summary>
		static IntPtr n_CreateAdapter_Lcom_elnonix_iam_InAppMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Iam.Modal.ModalAdapterFactory __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Modal.ModalAdapterFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Iam.InAppMessage? p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.InAppMessage> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands Java a new local reference to the managed result's Java
			// object.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateAdapter (p0));
			return __ret;
		}

		/// <summary>
		/// Returns the interface type, so callers see only IInAppMessageAdapter even though Java
		/// may return any implementation.
		/// </summary>
		[global::Android.Runtime.Register ("createAdapter", "(Lcom/elnonix/iam/InAppMessage;)Lcom/elnonix/iam/InAppMessageAdapter;", "GetCreateAdapter_Lcom_elnonix_iam_InAppMessage_Handler")]
		public virtual unsafe global::ElnoNix.Iam.IInAppMessageAdapter CreateAdapter (global::ElnoNix.Iam.InAppMessage? p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createAdapter.(Lcom/elnonix/iam/InAppMessage;)Lcom/elnonix/iam/InAppMessageAdapter;", this, __args);
			// TransferLocalRef lets the wrapper take over the returned reference instead of
			// leaving it for the JNI frame to release.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.IInAppMessageAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/iam/modal/ModalAdapterFactory", typeof (ModalAdapterFactory));
	}
}
