/*
 * Managed peer of a Java wallet pass class. It is created only by wrapping a Java reference and
 * offers no methods.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Wallet {
	[global::Android.Runtime.Register ("com/elnonix/wallet/Pass", DoNotGenerateAcw=true)]
	public class Pass : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/wallet/Pass", typeof (Pass));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected Pass (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
