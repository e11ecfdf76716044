/*
 * Managed peer for the Java class com/elnonix/iam/assets/Assets; IPrepareAssetsDelegate receives
 * it as its third argument.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Iam.Assets {
	[global::Android.Runtime.Register ("com/elnonix/iam/assets/Assets", DoNotGenerateAcw=true)]
	public class Assets : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/iam/assets/Assets", typeof (Assets));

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
		/// Wraps an existing Java handle with the given ownership.
		/// </summary>
		protected Assets (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
