/*
 * Managed peer bound by name to a Java tag group registrar class. It exposes no operations, only
 * what a JNI peer needs to wrap an existing Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	[global::Android.Runtime.Register ("com/elnonix/push/TagGroupRegistrar", DoNotGenerateAcw=true)]
	public class TagGroupRegistrar : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/push/TagGroupRegistrar", typeof (TagGroupRegistrar));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected TagGroupRegistrar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
