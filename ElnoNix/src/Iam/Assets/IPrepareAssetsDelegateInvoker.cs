/*
 * Wraps a Java object that implements the asset-preparation interface, and lets Java call a
 * managed implementation of it, for two methods that each take a schedule, a message and assets.
 * The prepare method returns a Java int, and the schedule method returns nothing. For calls into
 * Java, each wrapper method looks up and caches its method ID against the wrapped object's
 * concrete class, packs the three arguments into JValues and makes the matching typed JNI call.
 * For calls from Java, a lazily built static delegate points at an n_ method that turns each
 * handle into its managed peer, passing null for null handles, and forwards to the interface. The
 * constructor validates the handle, then holds a global class reference that Dispose releases.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Iam.Assets {
	[global::Android.Runtime.Register ("com/elnonix/iam/assets/PrepareAssetsDelegate", DoNotGenerateAcw=true)]
	internal class IPrepareAssetsDelegateInvoker : global::Java.Lang.Object, global::ElnoNix.Iam.Assets.IPrepareAssetsDelegate {
		/// <summary>
		/// Keyed by the interface's Java name; only the instanceof check and the threshold type use
		/// it, not method lookup.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/elnonix/iam/assets/PrepareAssetsDelegate", typeof (IPrepareAssetsDelegateInvoker));

		/// <summary>
		/// A global reference to the concrete class, owned by this wrapper. Every method ID below
		/// is looked up against it, so it must stay valid until Dispose.
		/// </summary>
		IntPtr class_ref;

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the concrete class rather than the interface, which is the class the method IDs
		/// belong to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static new global::ElnoNix.Iam.Assets.IPrepareAssetsDelegate GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Assets.IPrepareAssetsDelegate> (handle, transfer);
		}

		/// <summary>
		/// Because this is called inside the base-constructor argument list, a wrong handle throws
		/// before the base class can take ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.elnonix.iam.assets.PrepareAssetsDelegate"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Checks for zero so a wrapper whose class reference is already released does not
			// delete it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		 public IPrepareAssetsDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Global reference made from the local one and the local freed at once, so the class
			// outlives this JNI frame without using up local slots.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The static delegate serves every instance; the method ID is per instance because
		/// different concrete classes can have different IDs.
		/// </summary>
		static Delegate? cb_onPrepare_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_;
		IntPtr id_onPrepare_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_;

		static Delegate GetOnPrepare_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_Handler ()
		{
			// Created once and then reused; keeping it in a static field keeps it reachable while
			// Java holds the native callback.
			if (cb_onPrepare_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_ == null)
				cb_onPrepare_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int>) n_OnPrepare_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_);
			return cb_onPrepare_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_;
		}

		/// <summary>
		/// Returns the managed OnPrepare result directly as the JNI int; each handle is wrapped
		/// with DoNotTransfer, so no Java reference is taken over.
		/// </summary>
		static int n_OnPrepare_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::ElnoNix.Iam.Assets.IPrepareAssetsDelegate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Assets.IPrepareAssetsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::ElnoNix.Iam.InAppMessageSchedule? p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.InAppMessageSchedule> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Iam.InAppMessage? p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.InAppMessage> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Iam.Assets.Assets? p2 = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Assets.Assets> (native_p2, JniHandleOwnership.DoNotTransfer);
			return __this.OnPrepare (p0, p1, p2);
		}

		public unsafe int OnPrepare (global::ElnoNix.Iam.InAppMessageSchedule? p0, global::ElnoNix.Iam.InAppMessage? p1, global::ElnoNix.Iam.Assets.Assets? p2)
		{
			// The signature ends in I, so the ID is valid only for an int-returning onPrepare with
			// these three parameter types in this order.
			if (id_onPrepare_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_ == IntPtr.Zero)
				id_onPrepare_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_ = JNIEnv.GetMethodID (class_ref, "onPrepare", "(Lcom/elnonix/iam/InAppMessageSchedule;Lcom/elnonix/iam/InAppMessage;Lcom/elnonix/iam/assets/Assets;)I");
			// Three slots, matching the three parameters in signature order; swapping them would
			// pass objects of the wrong type to Java.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			var __rm = JNIEnv.CallIntMethod (Handle, id_onPrepare_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_, __args);
			return __rm;
		}

		static Delegate? cb_onSchedule_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_;
		IntPtr id_onSchedule_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_;

		/// <summary>
		/// Uses Action rather than Func because the Java method returns void, so the native
		/// callback has no result to marshal.
		/// </summary>
		static Delegate GetOnSchedule_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_Handler ()
		{
			if (cb_onSchedule_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_ == null)
				cb_onSchedule_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnSchedule_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_);
			return cb_onSchedule_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_;
		}

		/// <summary>
		/// Converts each handle to its managed peer, so a null Java argument arrives as a null
		/// parameter, and forwards to OnSchedule.
		/// </summary>
		static void n_OnSchedule_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::ElnoNix.Iam.Assets.IPrepareAssetsDelegate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Assets.IPrepareAssetsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::ElnoNix.Iam.InAppMessageSchedule? p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.InAppMessageSchedule> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Iam.InAppMessage? p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.InAppMessage> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Iam.Assets.Assets? p2 = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Assets.Assets> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnSchedule (p0, p1, p2);
		}

		public unsafe void OnSchedule (global::ElnoNix.Iam.InAppMessageSchedule? p0, global::ElnoNix.Iam.InAppMessage? p1, global::ElnoNix.Iam.Assets.Assets? p2)
		{
			// Signature ends in V, matching the void return and the CallVoidMethod below.
			if (id_onSchedule_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_ == IntPtr.Zero)
				id_onSchedule_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_ = JNIEnv.GetMethodID (class_ref, "onSchedule", "(Lcom/elnonix/iam/InAppMessageSchedule;Lcom/elnonix/iam/InAppMessage;Lcom/elnonix/iam/assets/Assets;)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// Any result is discarded because the Java method is declared void.
			JNIEnv.CallVoidMethod (Handle, id_onSchedule_Lcom_elnonix_iam_InAppMessageSchedule_Lcom_elnonix_iam_InAppMessage_Lcom_elnonix_iam_assets_Assets_, __args);
		}

	}
}
