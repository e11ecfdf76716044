/*
 * Managed peer for the Java class com/elnonix/iam/banner/BannerDisplayContent; it declares no
 * members beyond handle wrapping.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Iam.Banner {
	[global::Android.Runtime.Register ("com/elnonix/iam/banner/BannerDisplayContent", DoNotGenerateAcw=true)]
	public class BannerDisplayContent : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/iam/banner/BannerDisplayContent", typeof (BannerDisplayContent));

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
		/// Wraps an existing Java object; transfer says whether the reference is taken over.
		/// </summary>
		protected BannerDisplayContent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
