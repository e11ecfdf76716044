/*
 * Binds a Java notification factory that turns a PushMessage and an int into an Android
 * Notification. It also exposes two overridable hooks: one receives the NotificationCompat.Builder
 * and the other a RemoteViews. CreateNotification always forwards straight to Java. ExtendBuilder
 * and OnBindContentView each have a connector and an n_ callback, so when Java invokes them on a
 * managed subclass, the managed override runs. Method IDs and the Java class reference are looked
 * up lazily and cached in static fields. The two hooks compare the runtime type with ThresholdType
 * to choose between a virtual and a non-virtual Java call.
 */
using System;
using Android.Runtime;
using Android.Content;
using Android.App;
using Android.Support.V4.App;

namespace ElnoNix.Push.Notifications
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='CustomLayoutNotificationFactory']"
	[global::Android.Runtime.Register ("com/elnonix/push/notifications/CustomLayoutNotificationFactory", DoNotGenerateAcw=true)]
	public class CustomLayoutNotificationFactory : global::ElnoNix.Push.Notifications.NotificationFactory
	{
		/// <summary>
		/// Method ID of the (Context, int) Java constructor. It is looked up once on the first
		/// direct construction.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='CustomLayoutNotificationFactory']/constructor[@name='CustomLayoutNotificationFactory' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;I)V", "")]
		public unsafe CustomLayoutNotificationFactory (global::Android.Content.Context p0, int p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java peer is already attached, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			// Two arguments, context then int, in the order the constructor signature gives them.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// A managed subclass is created from its runtime type so that its own Java peer class
			// is instantiated. The cached base constructor ID applies only to the
			// direct-construction path below.
			if (((object) this).GetType () != typeof (CustomLayoutNotificationFactory)) {
				SetHandle (
						JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;I)V", __args),
						JniHandleOwnership.TransferLocalRef);
				// The handle is set before FinishCreateInstance runs the Java constructor with the
				// same arguments.
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;I)V", __args);
				return;
			}

			if (id_ctor_Landroid_content_Context_I == IntPtr.Zero)
				id_ctor_Landroid_content_Context_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;I)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_I, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_I, __args);
		}

		/// <summary>
		/// Filled by JNIEnv.FindClass on the first read of class_ref.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elnonix/push/notifications/CustomLayoutNotificationFactory", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let ExtendBuilder and OnBindContentView tell a direct
		/// instance apart from a managed subclass.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CustomLayoutNotificationFactory); }
		}

		/// <summary>
		/// Wraps an existing Java reference. The transfer value says whether this object takes
		/// ownership of it.
		/// </summary>
		protected CustomLayoutNotificationFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_createNotification_Lcom_elnonix_push_PushMessage_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='CustomLayoutNotificationFactory']/method[@name='createNotification' and count(parameter)=2 and parameter[1][@type='com.elnonix.push.PushMessage'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("createNotification", "(Lcom/elnonix/push/PushMessage;I)Landroid/app/Notification;", "")]
		public sealed override unsafe global::Android.App.Notification CreateNotification (global::ElnoNix.Push.PushMessage p0, int p1)
		{
			// CreateNotification is sealed and registered with an empty connector, so no managed
			// override can answer a Java call to it. It therefore always calls createNotification
			// virtually in Java. The returned Notification is wrapped, and the wrapper takes over
			// its local reference.
			if (id_createNotification_Lcom_elnonix_push_PushMessage_I == IntPtr.Zero)
				id_createNotification_Lcom_elnonix_push_PushMessage_I = JNIEnv.GetMethodID (class_ref, "createNotification", "(Lcom/elnonix/push/PushMessage;I)Landroid/app/Notification;");
			return global::Java.Lang.Object.GetObject<global::Android.App.Notification> (JNIEnv.CallObjectMethod  (Handle, id_createNotification_Lcom_elnonix_push_PushMessage_I, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_extendBuilder_Landroid_support_v4_app_NotificationCompat_Builder_Lcom_elnonix_push_PushMessage_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for ExtendBuilder. It creates the delegate over the n_ callback on first
		/// request and caches it.
		/// </summary>
		static Delegate GetExtendBuilder_Landroid_support_v4_app_NotificationCompat_Builder_Lcom_elnonix_push_PushMessage_IHandler ()
		{
			if (cb_extendBuilder_Landroid_support_v4_app_NotificationCompat_Builder_Lcom_elnonix_push_PushMessage_I == null)
				cb_extendBuilder_Landroid_support_v4_app_NotificationCompat_Builder_Lcom_elnonix_push_PushMessage_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, IntPtr>) n_ExtendBuilder_Landroid_support_v4_app_NotificationCompat_Builder_Lcom_elnonix_push_PushMessage_I);
			return cb_extendBuilder_Landroid_support_v4_app_NotificationCompat_Builder_Lcom_elnonix_push_PushMessage_I;
		}

		/// <summary>
		/// The builder and message references stay owned by Java. The int arrives as a plain value:
		/// 7 from Java reaches ExtendBuilder as 7. The builder the override returns becomes a new
		/// local handle for Java.
		/// </summary>
		static IntPtr n_ExtendBuilder_Landroid_support_v4_app_NotificationCompat_Builder_Lcom_elnonix_push_PushMessage_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			ElnoNix.Push.Notifications.CustomLayoutNotificationFactory __this = global::Java.Lang.Object.GetObject<ElnoNix.Push.Notifications.CustomLayoutNotificationFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Support.V4.App.NotificationCompat.Builder p0 = global::Java.Lang.Object.GetObject<global::Android.Support.V4.App.NotificationCompat.Builder> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Push.PushMessage p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushMessage> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ExtendBuilder (p0, p1, p2));
		}
#pragma warning restore 0169

		static IntPtr id_extendBuilder_Landroid_support_v4_app_NotificationCompat_Builder_Lcom_elnonix_push_PushMessage_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='CustomLayoutNotificationFactory']/method[@name='extendBuilder' and count(parameter)=3 and parameter[1][@type='android.support.v4.app.NotificationCompat.Builder'] and parameter[2][@type='com.elnonix.push.PushMessage'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("extendBuilder", "(Landroid/support/v4/app/NotificationCompat$Builder;Lcom/elnonix/push/PushMessage;I)Landroid/support/v4/app/NotificationCompat$Builder;", "GetExtendBuilder_Landroid_support_v4_app_NotificationCompat_Builder_Lcom_elnonix_push_PushMessage_IHandler")]
		public virtual unsafe global::Android.Support.V4.App.NotificationCompat.Builder ExtendBuilder (global::Android.Support.V4.App.NotificationCompat.Builder p0, global::ElnoNix.Push.PushMessage p1, int p2)
		{
			// The arguments are passed in signature order: builder, message, int.
			if (id_extendBuilder_Landroid_support_v4_app_NotificationCompat_Builder_Lcom_elnonix_push_PushMessage_I == IntPtr.Zero)
				id_extendBuilder_Landroid_support_v4_app_NotificationCompat_Builder_Lcom_elnonix_push_PushMessage_I = JNIEnv.GetMethodID (class_ref, "extendBuilder", "(Landroid/support/v4/app/NotificationCompat$Builder;Lcom/elnonix/push/PushMessage;I)Landroid/support/v4/app/NotificationCompat$Builder;");
			global::Android.Support.V4.App.NotificationCompat.Builder __ret;
			// For an object of exactly this type, a virtual Java call is made. For a subclass,
			// extendBuilder is called non-virtually on ThresholdClass, so a managed override that
			// calls base does not loop back into itself. The non-virtual path looks up its method
			// ID on every call.
			if (((object) this).GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Android.Support.V4.App.NotificationCompat.Builder> (JNIEnv.CallObjectMethod  (Handle, id_extendBuilder_Landroid_support_v4_app_NotificationCompat_Builder_Lcom_elnonix_push_PushMessage_I, new JValue (p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Android.Support.V4.App.NotificationCompat.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "extendBuilder", "(Landroid/support/v4/app/NotificationCompat$Builder;Lcom/elnonix/push/PushMessage;I)Landroid/support/v4/app/NotificationCompat$Builder;"), new JValue (p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate cb_onBindContentView_Landroid_widget_RemoteViews_Lcom_elnonix_push_PushMessage_I;
#pragma warning disable 0169
		/// <summary>
		/// The delegate type is an Action because onBindContentView returns void. It is built once
		/// and cached.
		/// </summary>
		static Delegate GetOnBindContentView_Landroid_widget_RemoteViews_Lcom_elnonix_push_PushMessage_IHandler ()
		{
			if (cb_onBindContentView_Landroid_widget_RemoteViews_Lcom_elnonix_push_PushMessage_I == null)
				cb_onBindContentView_Landroid_widget_RemoteViews_Lcom_elnonix_push_PushMessage_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_OnBindContentView_Landroid_widget_RemoteViews_Lcom_elnonix_push_PushMessage_I);
			return cb_onBindContentView_Landroid_widget_RemoteViews_Lcom_elnonix_push_PushMessage_I;
		}

		/// <summary>
		/// Wraps the RemoteViews and message without taking ownership, then runs the managed
		/// OnBindContentView. Nothing is returned to Java.
		/// </summary>
		static void n_OnBindContentView_Landroid_widget_RemoteViews_Lcom_elnonix_push_PushMessage_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			ElnoNix.Push.Notifications.CustomLayoutNotificationFactory __this = global::Java.Lang.Object.GetObject<ElnoNix.Push.Notifications.CustomLayoutNotificationFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.RemoteViews p0 = global::Java.Lang.Object.GetObject<global::Android.Widget.RemoteViews> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Push.PushMessage p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushMessage> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnBindContentView (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_onBindContentView_Landroid_widget_RemoteViews_Lcom_elnonix_push_PushMessage_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='CustomLayoutNotificationFactory']/method[@name='onBindContentView' and count(parameter)=3 and parameter[1][@type='android.widget.RemoteViews'] and parameter[2][@type='com.elnonix.push.PushMessage'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("onBindContentView", "(Landroid/widget/RemoteViews;Lcom/elnonix/push/PushMessage;I)V", "GetOnBindContentView_Landroid_widget_RemoteViews_Lcom_elnonix_push_PushMessage_IHandler")]
		public virtual unsafe void OnBindContentView (global::Android.Widget.RemoteViews p0, global::ElnoNix.Push.PushMessage p1, int p2)
		{
			if (id_onBindContentView_Landroid_widget_RemoteViews_Lcom_elnonix_push_PushMessage_I == IntPtr.Zero)
				id_onBindContentView_Landroid_widget_RemoteViews_Lcom_elnonix_push_PushMessage_I = JNIEnv.GetMethodID (class_ref, "onBindContentView", "(Landroid/widget/RemoteViews;Lcom/elnonix/push/PushMessage;I)V");
			// Uses the same threshold choice as ExtendBuilder, but with the void call variants
			// because nothing is returned.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onBindContentView_Landroid_widget_RemoteViews_Lcom_elnonix_push_PushMessage_I, new JValue (p0), new JValue (p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onBindContentView", "(Landroid/widget/RemoteViews;Lcom/elnonix/push/PushMessage;I)V"), new JValue (p0), new JValue (p1), new JValue (p2));
		}

	}
}
