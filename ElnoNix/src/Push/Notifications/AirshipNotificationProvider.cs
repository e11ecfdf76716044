/*
 * Binds a Java notification provider and implements INotificationProvider by forwarding every call
 * over JNI. The parameter and return types chain together: a context and PushMessage yield
 * NotificationArguments, those arguments yield a NotificationResult, and the created Android
 * Notification is reported back along with the same arguments. Each method packs its arguments
 * into a stack buffer of JNI values, mapping null to a zero handle. It then calls the Java method
 * by name and signature through the shared _members table, and wraps object results as managed
 * peers that take over the returned local reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push.Notifications {
	[global::Android.Runtime.Register ("com/elnonix/push/notifications/AirshipNotificationProvider", DoNotGenerateAcw=true)]
	public class AirshipNotificationProvider : global::Java.Lang.Object, global::ElnoNix.Push.Notifications.INotificationProvider {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/push/notifications/AirshipNotificationProvider", typeof (AirshipNotificationProvider));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected AirshipNotificationProvider (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creates the Java provider from a context and config options through the two-argument
		/// Java constructor.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lcom/elnonix/AirshipConfigOptions;)V", "")]
		public unsafe AirshipNotificationProvider (global::Android.Content.Context p0, global::ElnoNix.AirshipConfigOptions p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already attached, so the constructor never
			// creates a second one.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/content/Context;Lcom/elnonix/AirshipConfigOptions;)V";
			// The stack buffer lives only for this call, which is all the JNI invocation needs.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			// A null context or null options become a null Java reference rather than throwing
			// here.
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			// Takes over the local reference from StartCreateInstance before FinishCreateInstance,
			// which receives this object and needs its handle set.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		/// <summary>
		/// A subclass may override this method. The base version invokes the Java getTitle
		/// virtually and converts the returned string.
		/// </summary>
		[global::Android.Runtime.Register ("getTitle", "(Landroid/content/Context;Lcom/elnonix/push/PushMessage;)Ljava/lang/String;", "")]
		protected virtual unsafe string GetTitle (global::Android.Content.Context p0, global::ElnoNix.Push.PushMessage p1)
		{
			const string __id = "getTitle.(Landroid/content/Context;Lcom/elnonix/push/PushMessage;)Ljava/lang/String;";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// GetString converts the returned local reference to a managed string and releases it,
			// because ownership is transferred. A null Java string gives null.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Turns prepared NotificationArguments into a NotificationResult by calling the Java
		/// onCreateNotification.
		/// </summary>
		[global::Android.Runtime.Register ("onCreateNotification", "(Landroid/content/Context;Lcom/elnonix/push/notifications/NotificationArguments;)Lcom/elnonix/push/notifications/NotificationResult;", "")]
		public virtual unsafe global::ElnoNix.Push.Notifications.NotificationResult OnCreateNotification (global::Android.Content.Context p0, global::ElnoNix.Push.Notifications.NotificationArguments p1)
		{
			const string __id = "onCreateNotification.(Landroid/content/Context;Lcom/elnonix/push/notifications/NotificationArguments;)Lcom/elnonix/push/notifications/NotificationResult;";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// GetObject wraps the returned reference in a managed NotificationResult peer and
			// takes ownership of the local reference; a null result maps to null.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.NotificationResult> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Produces, from a context and a PushMessage, the NotificationArguments that
		/// OnCreateNotification and OnNotificationCreated take.
		/// </summary>
		[global::Android.Runtime.Register ("onCreateNotificationArguments", "(Landroid/content/Context;Lcom/elnonix/push/PushMessage;)Lcom/elnonix/push/notifications/NotificationArguments;", "")]
		public virtual unsafe global::ElnoNix.Push.Notifications.NotificationArguments OnCreateNotificationArguments (global::Android.Content.Context p0, global::ElnoNix.Push.PushMessage p1)
		{
			const string __id = "onCreateNotificationArguments.(Landroid/content/Context;Lcom/elnonix/push/PushMessage;)Lcom/elnonix/push/notifications/NotificationArguments;";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.NotificationArguments> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Passes the built Android Notification and the arguments it came from to the Java
		/// onNotificationCreated; nothing is returned.
		/// </summary>
		[global::Android.Runtime.Register ("onNotificationCreated", "(Landroid/content/Context;Landroid/app/Notification;Lcom/elnonix/push/notifications/NotificationArguments;)V", "")]
		public virtual unsafe void OnNotificationCreated (global::Android.Content.Context p0, global::Android.App.Notification p1, global::ElnoNix.Push.Notifications.NotificationArguments p2)
		{
			const string __id = "onNotificationCreated.(Landroid/content/Context;Landroid/app/Notification;Lcom/elnonix/push/notifications/NotificationArguments;)V";
			// There are three slots, one per parameter, filled in the order of the JNI signature
			// string above; a mismatch would pass the wrong object to Java.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [3];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new global::Java.Interop.JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
}
