/*
 * Wraps a Java notification extender so that managed code can create one and use it to extend a
 * NotificationCompat.Builder. Java can also call back into a managed override of Extend. The
 * constructor creates the Java peer and stores its handle. class_ref and the static method-ID
 * fields locate the Java class and its members lazily, on first use. Extend forwards calls to
 * Java. The handler and n_Extend carry Java-side calls on a managed subclass back to the managed
 * override. Comparing the runtime type with ThresholdType decides which Java call Extend makes.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.App;

namespace ElnoNix.Push.Notifications
{
	[global::Android.Runtime.Register ("com/elnonix/push/notifications/ActionsNotificationExtender", DoNotGenerateAcw=true)]
	public class ActionsNotificationExtender : global::Java.Lang.Object, global::Android.Support.V4.App.NotificationCompat.IExtender
	{
		/// <summary>
		/// Method ID of the three-argument Java constructor. It is looked up on the first direct
		/// construction and reused after that.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Lcom_elnonix_push_PushMessage_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='ActionsNotificationExtender']/constructor[@name='ActionsNotificationExtender' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.elnonix.push.PushMessage'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lcom/elnonix/push/PushMessage;I)V", "")]
		public unsafe ActionsNotificationExtender (global::Android.Content.Context p0, global::ElnoNix.Push.PushMessage p1, int p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java peer is already attached, so no second Java object is created. Only a zero
			// handle leads on to creation.
			if (Handle != IntPtr.Zero)
				return;

			// The arguments are packed on the stack in the order the constructor signature lists
			// them: context, message, then the int.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// For a managed subclass of ActionsNotificationExtender, the instance is created from
			// the runtime type. That makes the Java object the subclass's own Java peer rather
			// than the base Java class. The cached base-class constructor ID is not used on this
			// path.
			if (((object) this).GetType () != typeof (ActionsNotificationExtender)) {
				// TransferLocalRef gives the new local reference to this object, which owns it
				// from then on.
				SetHandle (
						JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;Lcom/elnonix/push/PushMessage;I)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Lcom/elnonix/push/PushMessage;I)V", __args);
				return;
			}

			if (id_ctor_Landroid_content_Context_Lcom_elnonix_push_PushMessage_I == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Lcom_elnonix_push_PushMessage_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Lcom/elnonix/push/PushMessage;I)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Lcom_elnonix_push_PushMessage_I, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_elnonix_push_PushMessage_I, __args);
		}

		/// <summary>
		/// Filled by JNIEnv.FindClass the first time class_ref is read, and reused on later reads.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elnonix/push/notifications/ActionsNotificationExtender", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType identify this bound Java class and managed type. Extend
		/// checks the runtime type against ThresholdType to choose its call path.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ActionsNotificationExtender); }
		}

		/// <summary>
		/// Wraps an existing Java reference. The transfer value states whether this object takes
		/// ownership of that reference.
		/// </summary>
		protected ActionsNotificationExtender (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_extend_Landroid_support_v4_app_NotificationCompat_Builder_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on Extend. It builds the delegate over
		/// n_Extend once, caches it, and returns the cached copy on later calls.
		/// </summary>
		static Delegate GetExtend_Landroid_support_v4_app_NotificationCompat_Builder_Handler ()
		{
			if (cb_extend_Landroid_support_v4_app_NotificationCompat_Builder_ == null)
				cb_extend_Landroid_support_v4_app_NotificationCompat_Builder_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Extend_Landroid_support_v4_app_NotificationCompat_Builder_);
			return cb_extend_Landroid_support_v4_app_NotificationCompat_Builder_;
		}

		static IntPtr n_Extend_Landroid_support_v4_app_NotificationCompat_Builder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both incoming references stay owned by the Java caller, hence DoNotTransfer. The
			// Builder that Extend returns is turned into a new local handle for Java.
			ElnoNix.Push.Notifications.ActionsNotificationExtender __this = global::Java.Lang.Object.GetObject<ElnoNix.Push.Notifications.ActionsNotificationExtender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Support.V4.App.NotificationCompat.Builder p0 = global::Java.Lang.Object.GetObject<global::Android.Support.V4.App.NotificationCompat.Builder> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Extend (p0));
		}
#pragma warning restore 0169

		static IntPtr id_extend_Landroid_support_v4_app_NotificationCompat_Builder_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='ActionsNotificationExtender']/method[@name='extend' and count(parameter)=1 and parameter[1][@type='android.support.v4.app.NotificationCompat.Builder']]"
		[global::Android.Runtime.Register ("extend", "(Landroid/support/v4/app/NotificationCompat$Builder;)Landroid/support/v4/app/NotificationCompat$Builder;", "GetExtend_Landroid_support_v4_app_NotificationCompat_Builder_Handler")]
		public virtual unsafe global::Android.Support.V4.App.NotificationCompat.Builder Extend (global::Android.Support.V4.App.NotificationCompat.Builder p0)
		{
			if (id_extend_Landroid_support_v4_app_NotificationCompat_Builder_ == IntPtr.Zero)
				id_extend_Landroid_support_v4_app_NotificationCompat_Builder_ = JNIEnv.GetMethodID (class_ref, "extend", "(Landroid/support/v4/app/NotificationCompat$Builder;)Landroid/support/v4/app/NotificationCompat$Builder;");
			global::Android.Support.V4.App.NotificationCompat.Builder __ret;
			// For an object of exactly this type, a normal virtual Java call is made. For a
			// subclass, the Java class's own extend is called non-virtually. This stops Java
			// dispatch from routing back into the managed override and recursing. The method ID on
			// that path is looked up on every call.
			if (((object) this).GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Android.Support.V4.App.NotificationCompat.Builder> (JNIEnv.CallObjectMethod  (Handle, id_extend_Landroid_support_v4_app_NotificationCompat_Builder_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Android.Support.V4.App.NotificationCompat.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "extend", "(Landroid/support/v4/app/NotificationCompat$Builder;)Landroid/support/v4/app/NotificationCompat$Builder;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

	}
}
