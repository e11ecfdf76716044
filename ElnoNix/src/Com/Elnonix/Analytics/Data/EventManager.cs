/*
 * Managed peer for the Java class com/elnonix/analytics/data/EventManager; it has no members of
 * its own and sits in its own Com.Elnonix namespace.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Elnonix.Analytics.Data {
	[global::Android.Runtime.Register ("com/elnonix/analytics/data/EventManager", DoNotGenerateAcw=true)]
	public class EventManager : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/analytics/data/EventManager", typeof (EventManager));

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
		/// Wraps an existing Java object; transfer decides whether this wrapper owns the reference.
		/// </summary>
		protected EventManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
