/*
 * Java-visible object that implements InternalNotificationListener. It forwards each
 * onNotificationResponse call to a managed EventHandler and tags the call with the sender given at
 * construction.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	[global::Android.Runtime.Register ("mono/com/elnonix/push/InternalNotificationListenerImplementor")]
	internal sealed class IInternalNotificationListenerImplementor : global::Java.Lang.Object, global::ElnoNix.Push.IInternalNotificationListener {

		object sender;

		/// <summary>
		/// Creates the Java side through its no-argument constructor, then stores the sender.
		/// </summary>
		public IInternalNotificationListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/elnonix/push/InternalNotificationListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		public EventHandler<InternalNotificationEventArgs> Handler;

		public void OnNotificationResponse (global::ElnoNix.Push.NotificationInfo p0, global::ElnoNix.Push.NotificationActionButtonInfo p1)
		{
			// Copying the delegate first keeps a concurrent unsubscribe from nulling it between
			// the check and the call.
			var __h = Handler;
			if (__h != null)
				__h (sender, new InternalNotificationEventArgs (p0, p1));
		}

		internal static bool __IsEmpty (IInternalNotificationListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
