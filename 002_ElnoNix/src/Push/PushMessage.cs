using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	[global::Android.Runtime.Register ("com/elnonix/push/PushMessage", DoNotGenerateAcw=true)]
	public class PushMessage : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/push/PushMessage", typeof (PushMessage));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected PushMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual unsafe string Alert {
			[global::Android.Runtime.Register ("getAlert", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getAlert.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe global::Android.OS.Bundle PushBundle {
			[global::Android.Runtime.Register ("getPushBundle", "()Landroid/os/Bundle;", "")]
			get {
				const string __id = "getPushBundle.()Landroid/os/Bundle;";
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
