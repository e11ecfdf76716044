/*
 * Implements the Java PushListener. Each received push message and its accompanying bool are
 * raised as a PushEventArgs on the managed Handler, using the stored sender.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	[global::Android.Runtime.Register ("mono/com/elnonix/push/PushListenerImplementor")]
	internal sealed class IPushListenerImplementor : global::Java.Lang.Object, global::ElnoNix.Push.IPushListener {

		object sender;

		public IPushListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/elnonix/push/PushListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		public EventHandler<PushEventArgs> Handler;

		public void OnPushReceived (global::ElnoNix.Push.PushMessage p0, bool p1)
		{
			// The local copy avoids a race with unsubscribing.
			var __h = Handler;
			if (__h != null)
				__h (sender, new PushEventArgs (p0, p1));
		}

		/// <summary>
		/// True once Handler has no subscribers left.
		/// </summary>
		internal static bool __IsEmpty (IPushListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
