/*
 * Managed peer for the Java class com/elnonix/channel/TagGroupsEditor; it exposes only the
 * plumbing for wrapping Java instances.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Channel {
	[global::Android.Runtime.Register ("com/elnonix/channel/TagGroupsEditor", DoNotGenerateAcw=true)]
	public class TagGroupsEditor : global::Java.Lang.Object {
		/// <summary>
		/// Class and method lookups are cached once per class for all instances.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/channel/TagGroupsEditor", typeof (TagGroupsEditor));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected TagGroupsEditor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
