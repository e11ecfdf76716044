/*
 * Managed peer for the Java class com/elnonix/channel/TagEditor; it has no members of its own.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Channel {
	[global::Android.Runtime.Register ("com/elnonix/channel/TagEditor", DoNotGenerateAcw=true)]
	public class TagEditor : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/channel/TagEditor", typeof (TagEditor));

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
		/// Wraps an existing Java handle; transfer sets ownership of the reference.
		/// </summary>
		protected TagEditor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
