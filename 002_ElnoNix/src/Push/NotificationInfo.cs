using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	[global::Android.Runtime.Register ("com/elnonix/push/NotificationInfo", DoNotGenerateAcw=true)]
	public class NotificationInfo : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/push/NotificationInfo", typeof (NotificationInfo));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected NotificationInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual unsafe global::ElnoNix.Push.PushMessage Message {
			[global::Android.Runtime.Register ("getMessage", "()Lcom/elnonix/push/PushMessage;", "")]
			get {
				const string __id = "getMessage.()Lcom/elnonix/push/PushMessage;";
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushMessage> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe int NotificationId {
			[global::Android.Runtime.Register ("getNotificationId", "()I", "")]
			get {
				const string __id = "getNotificationId.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		public virtual unsafe string NotificationTag {
			[global::Android.Runtime.Register ("getNotificationTag", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getNotificationTag.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
