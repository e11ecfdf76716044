/*
 * Managed peer of a Java class for a group of notification action buttons, bound by name through
 * the static member table. It carries no callable members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push.Notifications {
	[global::Android.Runtime.Register ("com/elnonix/push/notifications/NotificationActionButtonGroup", DoNotGenerateAcw=true)]
	public class NotificationActionButtonGroup : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/push/notifications/NotificationActionButtonGroup", typeof (NotificationActionButtonGroup));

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
		/// Runs when Java hands an existing object to managed code. Ownership of the reference
		/// follows the transfer flag passed in.
		/// </summary>
		protected NotificationActionButtonGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
