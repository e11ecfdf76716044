/*
 * Managed peer for the Java class com/elnonix/automation/ActionScheduleInfo; it declares no
 * members beyond what wrapping a Java handle needs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Automation {
	[global::Android.Runtime.Register ("com/elnonix/automation/ActionScheduleInfo", DoNotGenerateAcw=true)]
	public class ActionScheduleInfo : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/automation/ActionScheduleInfo", typeof (ActionScheduleInfo));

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
		/// Wraps an existing Java object; transfer decides whether this wrapper takes over the
		/// reference.
		/// </summary>
		protected ActionScheduleInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
