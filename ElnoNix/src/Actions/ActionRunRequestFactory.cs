/*
 * Managed peer for the Java class com/elnonix/actions/ActionRunRequestFactory; it declares only
 * the wiring needed to wrap Java instances, with no public constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Actions {
	[global::Android.Runtime.Register ("com/elnonix/actions/ActionRunRequestFactory", DoNotGenerateAcw=true)]
	public class ActionRunRequestFactory : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/actions/ActionRunRequestFactory", typeof (ActionRunRequestFactory));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This is the only constructor, so instances come from existing Java handles rather than
		/// from managed construction.
		/// </summary>
		protected ActionRunRequestFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
