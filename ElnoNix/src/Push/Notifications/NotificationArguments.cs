/*
 * Peer type for a Java notification arguments object, tied to its Java class through the static
 * member table. It adds no methods of its own.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push.Notifications {
	[global::Android.Runtime.Register ("com/elnonix/push/notifications/NotificationArguments", DoNotGenerateAcw=true)]
	public class NotificationArguments : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/push/notifications/NotificationArguments", typeof (NotificationArguments));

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
		/// The only constructor wraps a reference the runtime already holds, so managed code cannot
		/// create one directly.
		/// </summary>
		protected NotificationArguments (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
