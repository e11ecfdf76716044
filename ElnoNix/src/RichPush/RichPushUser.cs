/*
 * Binds a Java rich push user class to a managed peer that wraps existing Java references. It
 * exposes no methods.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.RichPush {
	[global::Android.Runtime.Register ("com/elnonix/richpush/RichPushUser", DoNotGenerateAcw=true)]
	public class RichPushUser : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/richpush/RichPushUser", typeof (RichPushUser));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected RichPushUser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
