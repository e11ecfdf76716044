/*
 * Lets .NET call a Java object that implements the cache policy interface, and supplies the static
 * entry points Java uses to call a managed implementation of it. Going from Java to .NET, a cached
 * delegate points at an n_ method, which finds the managed peer and the schedule argument and
 * forwards the call to the interface method. Going from .NET to Java, each instance method looks
 * up the Java method ID once against the object's concrete class, then calls it and returns its
 * boolean. Validate runs before the base constructor takes the handle, and the class reference
 * made in the constructor is released in Dispose.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Iam.Assets {
	[global::Android.Runtime.Register ("com/elnonix/iam/assets/CachePolicyDelegate", DoNotGenerateAcw=true)]
	internal class ICachePolicyDelegateInvoker : global::Java.Lang.Object, global::ElnoNix.Iam.Assets.ICachePolicyDelegate {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/elnonix/iam/assets/CachePolicyDelegate", typeof (ICachePolicyDelegateInvoker));

		/// <summary>
		/// A global reference to the wrapped object's concrete class rather than the interface.
		/// This instance owns it, and method IDs are resolved against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The interface's class handle, used only by Validate for the instanceof check.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed peer for a handle, reusing one that exists or creating one; `new`
		/// hides the non-generic base GetObject.
		/// </summary>
		public static new global::ElnoNix.Iam.Assets.ICachePolicyDelegate GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Assets.ICachePolicyDelegate> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base-constructor argument, so a handle whose object does not implement the
		/// interface throws InvalidCastException before this wrapper takes the reference.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.elnonix.iam.assets.CachePolicyDelegate"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete means a second Dispose skips the delete instead of freeing
			// the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		 public ICachePolicyDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a local reference that is only valid in the current JNI frame,
			// so it is promoted to a global one and the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The callback delegate is static and shared by all instances; the method ID below is per
		/// instance because it comes from that instance's own class.
		/// </summary>
		static Delegate? cb_shouldCacheOnSchedule_Lcom_elnonix_iam_InAppMessageSchedule_;
		IntPtr id_shouldCacheOnSchedule_Lcom_elnonix_iam_InAppMessageSchedule_;

		/// <summary>
		/// Creates the delegate on first request and stores it in the static field, so later
		/// requests reuse it and it is not collected while native code holds it.
		/// </summary>
		static Delegate GetShouldCacheOnSchedule_Lcom_elnonix_iam_InAppMessageSchedule_Handler ()
		{
			if (cb_shouldCacheOnSchedule_Lcom_elnonix_iam_InAppMessageSchedule_ == null)
				cb_shouldCacheOnSchedule_Lcom_elnonix_iam_InAppMessageSchedule_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_ShouldCacheOnSchedule_Lcom_elnonix_iam_InAppMessageSchedule_);
			return cb_shouldCacheOnSchedule_Lcom_elnonix_iam_InAppMessageSchedule_;
		}

		/// <summary>
		/// Entry point for Java calls: a null native_p0 gives a null p0, and the managed result
		/// becomes the JNI boolean.
		/// </summary>
		static bool n_ShouldCacheOnSchedule_Lcom_elnonix_iam_InAppMessageSchedule_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Iam.Assets.ICachePolicyDelegate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Assets.ICachePolicyDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::ElnoNix.Iam.InAppMessageSchedule? p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.InAppMessageSchedule> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.ShouldCacheOnSchedule (p0);
		}

		public unsafe bool ShouldCacheOnSchedule (global::ElnoNix.Iam.InAppMessageSchedule? p0)
		{
			// The ID is looked up once per instance and cached, since it stays valid for that
			// class.
			if (id_shouldCacheOnSchedule_Lcom_elnonix_iam_InAppMessageSchedule_ == IntPtr.Zero)
				id_shouldCacheOnSchedule_Lcom_elnonix_iam_InAppMessageSchedule_ = JNIEnv.GetMethodID (class_ref, "shouldCacheOnSchedule", "(Lcom/elnonix/iam/InAppMessageSchedule;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The boolean is read straight from the Java method's return value.
			var __rm = JNIEnv.CallBooleanMethod (Handle, id_shouldCacheOnSchedule_Lcom_elnonix_iam_InAppMessageSchedule_, __args);
			return __rm;
		}

		/// <summary>
		/// Same pattern as the cache-on-schedule pair: a shared static delegate and a per-instance
		/// method ID.
		/// </summary>
		static Delegate? cb_shouldPersistCacheAfterDisplay_Lcom_elnonix_iam_InAppMessageSchedule_;
		IntPtr id_shouldPersistCacheAfterDisplay_Lcom_elnonix_iam_InAppMessageSchedule_;

		static Delegate GetShouldPersistCacheAfterDisplay_Lcom_elnonix_iam_InAppMessageSchedule_Handler ()
		{
			if (cb_shouldPersistCacheAfterDisplay_Lcom_elnonix_iam_InAppMessageSchedule_ == null)
				cb_shouldPersistCacheAfterDisplay_Lcom_elnonix_iam_InAppMessageSchedule_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_ShouldPersistCacheAfterDisplay_Lcom_elnonix_iam_InAppMessageSchedule_);
			return cb_shouldPersistCacheAfterDisplay_Lcom_elnonix_iam_InAppMessageSchedule_;
		}

		/// <summary>
		/// Mirrors the cache-on-schedule callback but forwards to the persist-after-display method
		/// instead.
		/// </summary>
		static bool n_ShouldPersistCacheAfterDisplay_Lcom_elnonix_iam_InAppMessageSchedule_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Iam.Assets.ICachePolicyDelegate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Assets.ICachePolicyDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::ElnoNix.Iam.InAppMessageSchedule? p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.InAppMessageSchedule> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.ShouldPersistCacheAfterDisplay (p0);
		}

		public unsafe bool ShouldPersistCacheAfterDisplay (global::ElnoNix.Iam.InAppMessageSchedule? p0)
		{
			// Resolved by name and signature, so a Java method with a different signature would
			// fail here and not at construction.
			if (id_shouldPersistCacheAfterDisplay_Lcom_elnonix_iam_InAppMessageSchedule_ == IntPtr.Zero)
				id_shouldPersistCacheAfterDisplay_Lcom_elnonix_iam_InAppMessageSchedule_ = JNIEnv.GetMethodID (class_ref, "shouldPersistCacheAfterDisplay", "(Lcom/elnonix/iam/InAppMessageSchedule;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			var __rm = JNIEnv.CallBooleanMethod (Handle, id_shouldPersistCacheAfterDisplay_Lcom_elnonix_iam_InAppMessageSchedule_, __args);
			return __rm;
		}

	}
}
