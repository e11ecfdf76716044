/*
 * Wraps a handle to a Java object that implements the Banner interface, so managed code can call
 * it through IBanner. The constructor checks the object against the Banner class, then keeps a
 * global reference to the object's own runtime class. Each setter finds its Java method ID against
 * that class on first use, stores the ID on the instance, and invokes it with the argument packed
 * into a JValue. Each setter also has a static callback pair for the opposite direction: it finds
 * the managed IBanner for a Java handle and calls the matching setter on it. Dispose releases the
 * class reference.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Content.PM;

namespace ElnoNix.Push.InApp.View
{
	/// <summary>
	/// Forwards IBanner calls to a Java object that implements com.elnonix.push.iam.view.Banner.
	/// </summary>
	[Register ("com/elnonix/push/iam/view/Banner", DoNotGenerateAcw=true)]
	internal class IBannerInvoker : Java.Lang.Object, global::ElnoNix.Push.InApp.View.IBanner {

		/// <summary>
		/// Resolved once, when the type is initialized, and used only by Validate for the
		/// instance-of check.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/elnonix/push/iam/view/Banner");

		/// <summary>
		/// This is the object's actual runtime class, which may be a subclass of Banner. Method IDs
		/// are looked up against it, so this field must be set before any setter runs.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The base Java.Lang.Object treats this as the wrapper's own Java class, which is the
		/// runtime class captured in the constructor.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBannerInvoker); }
		}

		/// <summary>
		/// Gets the managed IBanner for a handle, reusing a wrapper if one exists. The transfer
		/// value says whether ownership of the handle passes to that wrapper.
		/// </summary>
		public static new ElnoNix.Push.InApp.View.IBanner GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<ElnoNix.Push.InApp.View.IBanner> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A handle whose object is not a Banner fails here with the Java class name in the
			// message. The handle is never wrapped.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.elnonix.push.iam.view.Banner"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The reference is zeroed after deletion, so a second Dispose skips the delete instead
			// of freeing the same global reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs as the base constructor's argument, so a wrong handle throws before the
		/// base takes ownership of it.
		/// </summary>
		public IBannerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr c = JNIEnv.GetObjectClass (Handle);
			// GetObjectClass returns a local reference, which is only valid until the current JNI
			// call returns. The global copy lasts as long as the wrapper, and the local one is
			// freed at once.
			class_ref = JNIEnv.NewGlobalRef (c);
			JNIEnv.DeleteLocalRef (c);
		}

#pragma warning disable 0169
		/// <summary>
		/// Created lazily by the handler method below and shared by all instances.
		/// </summary>
		static Delegate cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;

		/// <summary>
		/// Builds the Java-to-managed delegate on first request and returns the same one on each
		/// later request.
		/// </summary>
		static Delegate GetSetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_Handler ()
		{
			if (cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ == null)
				cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_);
			return cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
		}

		static void n_SetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both handles are borrowed from the calling frame, so neither managed wrapper takes
			// ownership of them.
			global::ElnoNix.Push.InApp.View.IBanner __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.IBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Push.Notifications.NotificationActionButtonGroup p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.NotificationActionButtonGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetNotificationActionButtonGroup (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until the first call. After that it holds the ID of
		/// setNotificationActionButtonGroup in class_ref, so the lookup by name and signature
		/// happens once per instance.
		/// </summary>
		IntPtr id_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
		public unsafe void SetNotificationActionButtonGroup (global::ElnoNix.Push.Notifications.NotificationActionButtonGroup p0)
		{
			if (id_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ == IntPtr.Zero)
				id_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ = JNIEnv.GetMethodID (class_ref, "setNotificationActionButtonGroup", "(Lcom/elnonix/push/notifications/NotificationActionButtonGroup;)V");
			// A one-element argument array on the stack. It lives only for this call, which is all
			// CallVoidMethod needs.
			JValue* __args = stackalloc JValue [1];
			// An object argument goes across as the Java object's handle.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Same pattern as the action-button callback above, for the action click listener.
		/// </summary>
		static Delegate cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_;

		static Delegate GetSetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_Handler ()
		{
			if (cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ == null)
				cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_);
			return cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_;
		}

		static void n_SetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Push.InApp.View.IBanner __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.IBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener handle is wrapped as the managed listener interface before it is passed
			// on.
			global::ElnoNix.Push.InApp.View.IBannerOnActionClickListener p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.IBannerOnActionClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnActionClickListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature names the nested Java type Banner$OnActionClickListener. If it does not
		/// match the Java method exactly, GetMethodID finds nothing.
		/// </summary>
		IntPtr id_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_;
		public unsafe void SetOnActionClickListener (global::ElnoNix.Push.InApp.View.IBannerOnActionClickListener p0)
		{
			if (id_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ == IntPtr.Zero)
				id_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnActionClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnActionClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Same pattern again, for the dismiss click listener.
		/// </summary>
		static Delegate cb_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_;

		static Delegate GetSetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_Handler ()
		{
			if (cb_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ == null)
				cb_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_);
			return cb_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_;
		}

		static void n_SetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Push.InApp.View.IBanner __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.IBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnDismissClickListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached per instance like the other method IDs and resolved against the nested
		/// Banner$OnDismissClickListener type.
		/// </summary>
		IntPtr id_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_;
		public unsafe void SetOnDismissClickListener (global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener p0)
		{
			if (id_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ == IntPtr.Zero)
				id_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnDismissClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnDismissClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// The int-argument variant: the delegate takes the raw int in place of a third handle.
		/// </summary>
		static Delegate cb_setPrimaryColor_I;

		static Delegate GetSetPrimaryColor_IHandler ()
		{
			if (cb_setPrimaryColor_I == null)
				cb_setPrimaryColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetPrimaryColor_I);
			return cb_setPrimaryColor_I;
		}

		/// <summary>
		/// An int argument needs no wrapping; only the Banner handle is turned into a managed
		/// object.
		/// </summary>
		static void n_SetPrimaryColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::ElnoNix.Push.InApp.View.IBanner __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.IBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPrimaryColor (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature "(I)V" means one int parameter and a void return.
		/// </summary>
		IntPtr id_setPrimaryColor_I;
		public unsafe void SetPrimaryColor (int p0)
		{
			if (id_setPrimaryColor_I == IntPtr.Zero)
				id_setPrimaryColor_I = JNIEnv.GetMethodID (class_ref, "setPrimaryColor", "(I)V");
			// The int is copied into the JValue by value, so no references are created or freed
			// here.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setPrimaryColor_I, __args);
		}

#pragma warning disable 0169
		static Delegate cb_setSecondaryColor_I;

		static Delegate GetSetSecondaryColor_IHandler ()
		{
			if (cb_setSecondaryColor_I == null)
				cb_setSecondaryColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSecondaryColor_I);
			return cb_setSecondaryColor_I;
		}

		static void n_SetSecondaryColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::ElnoNix.Push.InApp.View.IBanner __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.IBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSecondaryColor (p0);
		}
#pragma warning restore 0169

		IntPtr id_setSecondaryColor_I;
		/// <summary>
		/// Works like SetPrimaryColor but resolves setSecondaryColor. The two IDs are cached
		/// separately.
		/// </summary>
		public unsafe void SetSecondaryColor (int p0)
		{
			if (id_setSecondaryColor_I == IntPtr.Zero)
				id_setSecondaryColor_I = JNIEnv.GetMethodID (class_ref, "setSecondaryColor", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setSecondaryColor_I, __args);
		}

#pragma warning disable 0169
		static Delegate cb_setText_Ljava_lang_CharSequence_;

		static Delegate GetSetText_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setText_Ljava_lang_CharSequence_ == null)
				cb_setText_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetText_Ljava_lang_CharSequence_);
			return cb_setText_Ljava_lang_CharSequence_;
		}

		/// <summary>
		/// The CharSequence handle is wrapped as ICharSequence without taking ownership before
		/// SetText is called.
		/// </summary>
		static void n_SetText_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Push.InApp.View.IBanner __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.IBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetText (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Unlike the other setters, this one creates a JNI reference of its own for the argument
		/// and has to free it.
		/// </summary>
		IntPtr id_setText_Ljava_lang_CharSequence_;
		public unsafe void SetText (global::Java.Lang.ICharSequence p0)
		{
			if (id_setText_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setText_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setText", "(Ljava/lang/CharSequence;)V");
			// Converts the managed char sequence into a new local JNI reference that this method
			// owns. The JValue is then built from that raw handle, not from p0.
			IntPtr native_p0 = global::Android.Runtime.CharSequence.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_setText_Ljava_lang_CharSequence_, __args);
			// Frees that local reference right after the call. Without this it would stay alive
			// until the surrounding JNI frame ends, and repeated calls would pile up references.
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}

}
