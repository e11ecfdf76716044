/*
 * Managed peer of a Java rich push message class. It has no members of its own, so it can only be
 * held and passed, never queried.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.RichPush {
	[global::Android.Runtime.Register ("com/elnonix/richpush/RichPushMessage", DoNotGenerateAcw=true)]
	public class RichPushMessage : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/richpush/RichPushMessage", typeof (RichPushMessage));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected RichPushMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
