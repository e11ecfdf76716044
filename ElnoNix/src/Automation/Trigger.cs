/*
 * Managed peer for the Java class com/elnonix/automation/Trigger; it adds no members of its own.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Automation {
	[global::Android.Runtime.Register ("com/elnonix/automation/Trigger", DoNotGenerateAcw=true)]
	public class Trigger : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/automation/Trigger", typeof (Trigger));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The Java class reference for this type, taken from the shared peer members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected Trigger (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
