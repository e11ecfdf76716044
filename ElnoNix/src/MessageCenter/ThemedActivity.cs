/*
 * Binds the Java activity com/elnonix/messagecenter/ThemedActivity, a subclass of Android's
 * Activity, adding nothing beyond peer plumbing. Managed code sees it only through the inherited
 * Activity members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.MessageCenter {
	[global::Android.Runtime.Register ("com/elnonix/messagecenter/ThemedActivity", DoNotGenerateAcw=true)]
	public class ThemedActivity : global::Android.App.Activity {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/messagecenter/ThemedActivity", typeof (ThemedActivity));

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
		/// Used when the runtime wraps an activity that Java has already created.
		/// </summary>
		protected ThemedActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
