/*
 * Peer for a Java subscription class in the reactive package. The static member table and the
 * wrapping constructor are its whole content; no methods are bound.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Reactive {
	[global::Android.Runtime.Register ("com/elnonix/reactive/Subscription", DoNotGenerateAcw=true)]
	public class Subscription : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/reactive/Subscription", typeof (Subscription));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected Subscription (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
