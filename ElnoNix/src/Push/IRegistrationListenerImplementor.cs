/*
 * Bridges the Java RegistrationListener to three managed handlers: channel created, channel
 * updated and push token updated. Each callback wraps its string in the matching event-args type
 * and raises its own handler with the stored sender. A callback does nothing when its handler is
 * null.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	[global::Android.Runtime.Register ("mono/com/elnonix/push/RegistrationListenerImplementor")]
	internal sealed class IRegistrationListenerImplementor : global::Java.Lang.Object, global::ElnoNix.Push.IRegistrationListener {

		object sender;

		public IRegistrationListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/elnonix/push/RegistrationListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		public EventHandler<ChannelCreatedEventArgs> OnChannelCreatedHandler;

		public void OnChannelCreated (string p0)
		{
			var __h = OnChannelCreatedHandler;
			if (__h != null)
				__h (sender, new ChannelCreatedEventArgs (p0));
		}

		public EventHandler<ChannelUpdatedEventArgs> OnChannelUpdatedHandler;

		public void OnChannelUpdated (string p0)
		{
			var __h = OnChannelUpdatedHandler;
			if (__h != null)
				__h (sender, new ChannelUpdatedEventArgs (p0));
		}

		public EventHandler<PushTokenUpdatedEventArgs> OnPushTokenUpdatedHandler;

		/// <summary>
		/// Token updates here use PushTokenUpdatedEventArgs, which is separate from the
		/// PushTokenEventArgs that IPushTokenListenerImplementor raises.
		/// </summary>
		public void OnPushTokenUpdated (string p0)
		{
			var __h = OnPushTokenUpdatedHandler;
			if (__h != null)
				__h (sender, new PushTokenUpdatedEventArgs (p0));
		}

		/// <summary>
		/// Empty only when none of the three handlers has subscribers.
		/// </summary>
		internal static bool __IsEmpty (IRegistrationListenerImplementor value)
		{
			return value.OnChannelCreatedHandler == null && value.OnChannelUpdatedHandler == null && value.OnPushTokenUpdatedHandler == null;
		}
	}
}
