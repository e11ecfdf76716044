/*
 * Gives managed code a peer of a Java notification factory whose calls all go through JNI. The
 * static member table ties this type to its Java class, the public constructor creates the Java
 * instance, and SmallIconId and Color call the Java getter or setter on each access. Nothing is
 * cached on the managed side. CreateNotification is inherited from NotificationFactory.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push.Notifications {
	[global::Android.Runtime.Register ("com/elnonix/push/notifications/DefaultNotificationFactory", DoNotGenerateAcw=true)]
	public class DefaultNotificationFactory : global::ElnoNix.Push.Notifications.NotificationFactory {
		/// <summary>
		/// Shared by every instance, this table binds the Java class by name and looks up methods
		/// by name plus JNI signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/push/notifications/DefaultNotificationFactory", typeof (DefaultNotificationFactory));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected DefaultNotificationFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe DefaultNotificationFactory (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when the Java side created this object first, so a second
			// Java instance must not be made.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/content/Context;)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// A null context is passed to Java as a null reference.
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The order is fixed: the Java object is created for the runtime type, its local
			// reference becomes this peer's handle, and only then is the constructor call
			// completed.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		public virtual unsafe int SmallIconId {
			[global::Android.Runtime.Register ("getSmallIconId", "()I", "")]
			get {
				const string __id = "getSmallIconId.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[global::Android.Runtime.Register ("setSmallIconId", "(I)V", "")]
			set {
				const string __id = "setSmallIconId.(I)V";
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		public virtual unsafe int Color {
			[global::Android.Runtime.Register ("getColor", "()I", "")]
			get {
				const string __id = "getColor.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[global::Android.Runtime.Register ("setColor", "(I)V", "")]
			set {
				const string __id = "setColor.(I)V";
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}
	}
}
