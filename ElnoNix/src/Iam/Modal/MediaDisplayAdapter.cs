/*
 * Wraps the abstract Java class com/elnonix/iam/MediaDisplayAdapter for managed code. It has only
 * the handle-taking constructor, so an instance exists only when the runtime wraps a Java object
 * that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Iam.Modal {
	[global::Android.Runtime.Register ("com/elnonix/iam/MediaDisplayAdapter", DoNotGenerateAcw=true)]
	public abstract class MediaDisplayAdapter : global::Java.Lang.Object {
		/// <summary>
		/// Built once for the type and shared by every instance; all three overrides below read
		/// from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/iam/MediaDisplayAdapter", typeof (MediaDisplayAdapter));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected MediaDisplayAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
