/*
 * Managed type for com/elnonix/push/NotificationInfo that keeps a push message, notification id
 * and tag in read-only fields. The public constructor stores these values directly. The three
 * getters are registered under the Java getter names but return those fields without making any
 * JNI call.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	/// <summary>
	/// A posted notification: the push it shows, its id and tag. The managed peer keeps what it
	/// was made with.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/push/NotificationInfo", DoNotGenerateAcw=true)]
	public class NotificationInfo : global::Java.Lang.Object {
		/// <summary>
		/// Used only by the JNI plumbing overrides; the getters below do not read through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/push/NotificationInfo", typeof (NotificationInfo));

		readonly global::ElnoNix.Push.PushMessage message;
		readonly int notificationId;
		readonly string notificationTag;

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
		/// An instance made from a Java reference through this constructor leaves the three fields
		/// at their defaults: a null message, id 0 and a null tag.
		/// </summary>
		protected NotificationInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Lcom/elnonix/push/PushMessage;ILjava/lang/String;)V", "")]
		public NotificationInfo (global::ElnoNix.Push.PushMessage message, int notificationId, string notificationTag) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			this.message = message;
			this.notificationId = notificationId;
			this.notificationTag = notificationTag;
		}

		public virtual global::ElnoNix.Push.PushMessage Message {
			[global::Android.Runtime.Register ("getMessage", "()Lcom/elnonix/push/PushMessage;", "")]
			get { return message; }
		}

		public virtual int NotificationId {
			[global::Android.Runtime.Register ("getNotificationId", "()I", "")]
			get { return notificationId; }
		}

		public virtual string NotificationTag {
			[global::Android.Runtime.Register ("getNotificationTag", "()Ljava/lang/String;", "")]
			get { return notificationTag; }
		}
	}
}
