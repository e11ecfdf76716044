/*
 * Managed peer for com/elnonix/location/LocationRequestOptions with no option accessors bound.
 * Instances exist only by wrapping Java objects, so options can be neither built nor read through
 * this type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Location {
	[global::Android.Runtime.Register ("com/elnonix/location/LocationRequestOptions", DoNotGenerateAcw=true)]
	public class LocationRequestOptions : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/location/LocationRequestOptions", typeof (LocationRequestOptions));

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
		/// Runtime-facing constructor for an existing reference.
		/// </summary>
		protected LocationRequestOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
