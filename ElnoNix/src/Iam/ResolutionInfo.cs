/*
 * Exposes com/elnonix/iam/ResolutionInfo to managed code as an opaque peer. It has no fields,
 * methods or public constructors, only the binding members every peer needs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Iam {
	[global::Android.Runtime.Register ("com/elnonix/iam/ResolutionInfo", DoNotGenerateAcw=true)]
	public class ResolutionInfo : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/iam/ResolutionInfo", typeof (ResolutionInfo));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			// Returns the JNI class handle that _members resolved for the Java type.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected ResolutionInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
