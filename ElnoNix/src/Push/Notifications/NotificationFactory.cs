/*
 * Managed peer of the Java notification factory that other factories, DefaultNotificationFactory
 * among them, derive from. The public constructor creates the Java object from an Android context.
 * CreateNotification passes a push message and an int to the Java method and wraps the
 * notification it returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push.Notifications {
	[global::Android.Runtime.Register ("com/elnonix/push/notifications/NotificationFactory", DoNotGenerateAcw=true)]
	public class NotificationFactory : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/push/notifications/NotificationFactory", typeof (NotificationFactory));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected NotificationFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe NotificationFactory (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Nothing is created when a handle is already present. This is the case for a
			// Java-side construction or a subclass that has already set one.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/content/Context;)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completing creation after SetHandle lets the Java constructor run against the object
			// this peer already owns.
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		[global::Android.Runtime.Register ("createNotification", "(Lcom/elnonix/push/PushMessage;I)Landroid/app/Notification;", "")]
		public virtual unsafe global::Android.App.Notification CreateNotification (global::ElnoNix.Push.PushMessage p0, int p1)
		{
			// The id joins the Java method name with its JNI signature: a PushMessage and an int
			// in, a Notification out. It must match the Java method exactly for the lookup to
			// succeed.
			const string __id = "createNotification.(Lcom/elnonix/push/PushMessage;I)Landroid/app/Notification;";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue (p1);
			// The call is virtual, so a Java override is reached. The returned local reference is
			// handed to GetObject, which takes ownership of it and returns the managed
			// Notification peer.
			return global::Java.Lang.Object.GetObject<global::Android.App.Notification> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
