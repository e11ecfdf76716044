/*
 * Binds the Java nested class AirshipReceiver$NotificationInfo, exposing three read-only
 * properties: the push message, the notification's integer id and its tag. Each getter calls the
 * Java getter through the shared _members table and converts the result to a managed value.
 * Instances come only from Java, for example as an argument to the dismissed, opened and posted
 * callbacks of AirshipReceiver, since the sole constructor wraps an existing handle. Cached
 * delegates and n_ callbacks let a managed subclass answer these getters when Java calls them.
 */
using System;
using System.Text;
using Android.Runtime;

namespace ElnoNix
{
	public partial class AirshipReceiver {
		// Metadata.xml XPath class reference: path="/]/class[@name="AirshipReceiver"]/class[@name="NotificationInfo"]"
		[global::Android.Runtime.Register ("com/elnonix/AirshipReceiver$NotificationInfo", DoNotGenerateAcw=true)]
		public partial class NotificationInfo : global::Java.Lang.Object {
			/// <summary>
			/// Peer metadata for the nested class; its $ name must match the one used in the outer
			/// class's callback signatures.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/elnonix/AirshipReceiver$NotificationInfo", typeof (NotificationInfo));

			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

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
			/// Wraps a Java-side object; with no public constructor, managed code cannot create a
			/// NotificationInfo directly.
			/// </summary>
			protected NotificationInfo (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Cached delegate for getMessage, built once on first request.
			/// </summary>
			static Delegate cb_getMessage;
			static Delegate GetGetMessageHandler ()
			{
				if (cb_getMessage == null)
					cb_getMessage = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMessage);
				return cb_getMessage;
			}

			static IntPtr n_GetMessage (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver.NotificationInfo> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				// Hands the managed PushMessage back to Java as a new local reference, which
				// becomes the Java return value.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Message);
			}

			// Metadata.xml XPath method reference: path="/]/class[@name="AirshipReceiver"]/class[@name="NotificationInfo"]/method[@name="getMessage" and count(parameter)=0]"
			public virtual unsafe global::ElnoNix.Push.PushMessage Message {
				[global::Android.Runtime.Register ("getMessage", "()Lcom/elnonix/push/PushMessage;", "GetGetMessageHandler")]
				get {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getMessage.()Lcom/elnonix/push/PushMessage;", this, null);
					// The PushMessage wrapper takes over the local reference returned by
					// getMessage.
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushMessage> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached delegate for getNotificationId; its Func returns int because the Java return
			/// type is I.
			/// </summary>
			static Delegate cb_getNotificationId;
			static Delegate GetGetNotificationIdHandler ()
			{
				if (cb_getNotificationId == null)
					cb_getNotificationId = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNotificationId);
				return cb_getNotificationId;
			}

			static int n_GetNotificationId (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver.NotificationInfo> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				// An int crosses JNI by value, so no reference conversion is needed in this
				// direction.
				return __this.NotificationId;
			}

			// Metadata.xml XPath method reference: path="/]/class[@name="AirshipReceiver"]/class[@name="NotificationInfo"]/method[@name="getNotificationId" and count(parameter)=0]"
			public virtual unsafe int NotificationId {
				[global::Android.Runtime.Register ("getNotificationId", "()I", "GetGetNotificationIdHandler")]
				get {
					// Reads the Java int directly; no reference is created or released.
					return _members.InstanceMethods.InvokeVirtualInt32Method ("getNotificationId.()I", this, null);
				}
			}

			static Delegate cb_getNotificationTag;
			static Delegate GetGetNotificationTagHandler ()
			{
				if (cb_getNotificationTag == null)
					cb_getNotificationTag = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNotificationTag);
				return cb_getNotificationTag;
			}

			static IntPtr n_GetNotificationTag (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver.NotificationInfo> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				// Creates a local reference holding the managed tag, handed to Java as the return
				// value.
				return global::Android.Runtime.JNIEnv.NewString (__this.NotificationTag);
			}

			// Metadata.xml XPath method reference: path="/]/class[@name="AirshipReceiver"]/class[@name="NotificationInfo"]/method[@name="getNotificationTag" and count(parameter)=0]"
			public virtual unsafe string NotificationTag {
				[global::Android.Runtime.Register ("getNotificationTag", "()Ljava/lang/String;", "GetGetNotificationTagHandler")]
				get {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getNotificationTag.()Ljava/lang/String;", this, null);
					// TransferLocalRef lets GetString release the returned local reference once
					// the managed string is built.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
