using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	/// <summary>
	/// A push as it arrived: its bundle of extras. The managed peer keeps the bundle it was made
	/// from, so what the app reads from it is what the push carried.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/push/PushMessage", DoNotGenerateAcw=true)]
	public class PushMessage : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/push/PushMessage", typeof (PushMessage));

		readonly global::Android.OS.Bundle pushBundle;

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

		[global::Android.Runtime.Register (".ctor", "(Landroid/os/Bundle;)V", "")]
		public PushMessage (global::Android.OS.Bundle pushBundle) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			this.pushBundle = pushBundle;
		}

		/// <summary>
		/// The alert text, from the bundle's "com.elnonix.push.ALERT" extra.
		/// </summary>
		public virtual string Alert {
			[global::Android.Runtime.Register ("getAlert", "()Ljava/lang/String;", "")]
			get { return pushBundle?.GetString ("com.elnonix.push.ALERT"); }
		}

		public virtual global::Android.OS.Bundle PushBundle {
			[global::Android.Runtime.Register ("getPushBundle", "()Landroid/os/Bundle;", "")]
			get { return pushBundle; }
		}
	}
}
