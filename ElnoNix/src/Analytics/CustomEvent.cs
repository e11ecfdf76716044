/*
 * Managed peer for the Java class com/elnonix/analytics/CustomEvent; CustomEventAddedEventArgs
 * carries it to .NET handlers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Analytics {
	[global::Android.Runtime.Register ("com/elnonix/analytics/CustomEvent", DoNotGenerateAcw=true)]
	public class CustomEvent : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/analytics/CustomEvent", typeof (CustomEvent));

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
		/// Wraps an existing Java handle; transfer says whether this wrapper owns the reference.
		/// </summary>
		protected CustomEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
