/*
 * Receives token updates from the Java PushTokenListener and forwards each token string to the
 * managed Handler as PushTokenEventArgs. The call is dropped when nobody is subscribed.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	[global::Android.Runtime.Register ("mono/com/elnonix/push/PushTokenListenerImplementor")]
	internal sealed class IPushTokenListenerImplementor : global::Java.Lang.Object, global::ElnoNix.Push.IPushTokenListener {

		object sender;

		/// <summary>
		/// Creates the Java peer, then records the sender that every later event reports.
		/// </summary>
		public IPushTokenListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/elnonix/push/PushTokenListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		public EventHandler<PushTokenEventArgs> Handler;

		public void OnPushTokenUpdated (string p0)
		{
			var __h = Handler;
			if (__h != null)
				__h (sender, new PushTokenEventArgs (p0));
		}

		internal static bool __IsEmpty (IPushTokenListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
