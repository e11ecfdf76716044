/*
 * Managed peer for the Java channel class named in its Register attribute; it declares no members
 * beyond handle wrapping.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Channel {
	[global::Android.Runtime.Register ("com/elnonix/channel/AirshipChannel", DoNotGenerateAcw=true)]
	public class AirshipChannel : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/channel/AirshipChannel", typeof (AirshipChannel));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The Java class reference for this type, read from the cached peer members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected AirshipChannel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
