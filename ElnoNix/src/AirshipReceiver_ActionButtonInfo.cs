/*
 * Binds the Java nested class AirshipReceiver$ActionButtonInfo and exposes three read-only
 * properties. Each getter calls the matching Java getter through the shared _members table.
 * Managed code gets instances only from Java, such as the third argument of the three-argument
 * OnNotificationOpened, because the only constructor wraps an existing handle. Each property also
 * has a cached delegate and an n_ callback, so a managed subclass's getter can answer when Java
 * calls it.
 */
using System;
using System.Text;
using Android.Runtime;

namespace ElnoNix
{
	public partial class AirshipReceiver {
		// Metadata.xml XPath class reference: path="/]/class[@name="AirshipReceiver"]/class[@name="ActionButtonInfo"]"
		[global::Android.Runtime.Register ("com/elnonix/AirshipReceiver$ActionButtonInfo", DoNotGenerateAcw=true)]
		public partial class ActionButtonInfo : global::Java.Lang.Object {
			/// <summary>
			/// Peer metadata for the nested class, keyed by its $ name; all three getters resolve
			/// their Java methods through it.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/elnonix/AirshipReceiver$ActionButtonInfo", typeof (ActionButtonInfo));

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
			/// The only constructor, so a wrapper always stands for an object created on the Java
			/// side.
			/// </summary>
			protected ActionButtonInfo (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Cached delegate for getButtonId, created lazily by the getter below.
			/// </summary>
			static Delegate cb_getButtonId;
			static Delegate GetGetButtonIdHandler ()
			{
				if (cb_getButtonId == null)
					cb_getButtonId = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetButtonId);
				return cb_getButtonId;
			}

			/// <summary>
			/// Java-to-managed path: reads the managed ButtonId property and returns it to Java.
			/// </summary>
			static IntPtr n_GetButtonId (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver.ActionButtonInfo> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				// NewString makes a new local reference that becomes Java's return value, so it is
				// not freed here.
				return global::Android.Runtime.JNIEnv.NewString (__this.ButtonId);
			}

			// Metadata.xml XPath method reference: path="/]/class[@name="AirshipReceiver"]/class[@name="ActionButtonInfo"]/method[@name="getButtonId" and count(parameter)=0]"
			public virtual unsafe string ButtonId {
				[global::Android.Runtime.Register ("getButtonId", "()Ljava/lang/String;", "GetGetButtonIdHandler")]
				get {
					// The result comes back as a local reference owned by this getter.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getButtonId.()Ljava/lang/String;", this, null);
					// TransferLocalRef makes GetString release that local reference after
					// converting it to a managed string.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_isForeground;
			static Delegate GetIsForegroundHandler ()
			{
				if (cb_isForeground == null)
					cb_isForeground = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsForeground);
				return cb_isForeground;
			}

			static bool n_IsForeground (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver.ActionButtonInfo> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				return __this.IsForeground;
			}

			// Metadata.xml XPath method reference: path="/]/class[@name="AirshipReceiver"]/class[@name="ActionButtonInfo"]/method[@name="isForeground" and count(parameter)=0]"
			public virtual unsafe bool IsForeground {
				[global::Android.Runtime.Register ("isForeground", "()Z", "GetIsForegroundHandler")]
				get {
					// The boolean result is returned by value, so no reference handling is needed.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isForeground.()Z", this, null);
				}
			}

			static Delegate cb_getRemoteInput;
			static Delegate GetGetRemoteInputHandler ()
			{
				if (cb_getRemoteInput == null)
					cb_getRemoteInput = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRemoteInput);
				return cb_getRemoteInput;
			}

			static IntPtr n_GetRemoteInput (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver.ActionButtonInfo> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				// ToLocalJniHandle turns the managed Bundle into a local reference that Java
				// receives as the return value.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.RemoteInput);
			}

			// Metadata.xml XPath method reference: path="/]/class[@name="AirshipReceiver"]/class[@name="ActionButtonInfo"]/method[@name="getRemoteInput" and count(parameter)=0]"
			public virtual unsafe global::Android.OS.Bundle RemoteInput {
				[global::Android.Runtime.Register ("getRemoteInput", "()Landroid/os/Bundle;", "GetGetRemoteInputHandler")]
				get {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getRemoteInput.()Landroid/os/Bundle;", this, null);
					// The Bundle wrapper takes over the returned local reference instead of
					// leaving it to leak.
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
