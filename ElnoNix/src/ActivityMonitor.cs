/*
 * Managed peer for the Java class com/elnonix/ActivityMonitor, with no members of its own; it is a
 * separate type from the IActivityMonitor interface.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix {
	[global::Android.Runtime.Register ("com/elnonix/ActivityMonitor", DoNotGenerateAcw=true)]
	public class ActivityMonitor : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/ActivityMonitor", typeof (ActivityMonitor));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The Java class reference for this type, read from the cached peer members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected ActivityMonitor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
