/*
 * Opaque managed peer for com/elnonix/job/JobInfo. No members are bound, so it serves only to pass
 * Java JobInfo references through managed code.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Job {
	[global::Android.Runtime.Register ("com/elnonix/job/JobInfo", DoNotGenerateAcw=true)]
	public class JobInfo : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/job/JobInfo", typeof (JobInfo));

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
		/// Wraps an existing Java reference; there is no public constructor.
		/// </summary>
		protected JobInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
