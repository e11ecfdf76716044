/*
 * Adapts the Java NotificationListener callbacks to five managed EventHandler fields, one per
 * callback. The void callbacks raise their handler only if it is set. The two bool callbacks
 * report back to Java whether the event was handled. With no handler they return false; otherwise
 * Handled starts at true and they return whatever value the handlers leave it at. __IsEmpty is
 * true only while all five handlers are null.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	[global::Android.Runtime.Register ("mono/com/elnonix/push/NotificationListenerImplementor")]
	internal sealed class INotificationListenerImplementor : global::Java.Lang.Object, global::ElnoNix.Push.INotificationListener {

		object sender;

		/// <summary>
		/// Creates the Java object first and stores the sender after it; every event raised later
		/// uses this sender.
		/// </summary>
		public INotificationListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/elnonix/push/NotificationListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		public EventHandler<NotificationBackgroundActionEventArgs> OnNotificationBackgroundActionHandler;

		public void OnNotificationBackgroundAction (global::ElnoNix.Push.NotificationInfo p0, global::ElnoNix.Push.NotificationActionButtonInfo p1)
		{
			var __h = OnNotificationBackgroundActionHandler;
			if (__h != null)
				__h (sender, new NotificationBackgroundActionEventArgs (p0, p1));
		}

		public EventHandler<NotificationDismissedEventArgs> OnNotificationDismissedHandler;

		public void OnNotificationDismissed (global::ElnoNix.Push.NotificationInfo p0)
		{
			var __h = OnNotificationDismissedHandler;
			if (__h != null)
				__h (sender, new NotificationDismissedEventArgs (p0));
		}

		public EventHandler<NotificationForegroundActionEventArgs> OnNotificationForegroundActionHandler;

		public bool OnNotificationForegroundAction (global::ElnoNix.Push.NotificationInfo p0, global::ElnoNix.Push.NotificationActionButtonInfo p1)
		{
			var __h = OnNotificationForegroundActionHandler;
			// With no subscriber, nothing handled the action, so false goes back to Java.
			if (__h == null)
				return false;
			// Handled starts true, so a handler that ignores the flag still counts the action as
			// handled. For example, if one handler sets Handled to false, this method returns
			// false.
			var __e = new NotificationForegroundActionEventArgs (true, p0, p1);
			__h (sender, __e);
			return __e.Handled;
		}

		public EventHandler<NotificationOpenedEventArgs> OnNotificationOpenedHandler;

		public bool OnNotificationOpened (global::ElnoNix.Push.NotificationInfo p0)
		{
			var __h = OnNotificationOpenedHandler;
			if (__h == null)
				return false;
			var __e = new NotificationOpenedEventArgs (true, p0);
			__h (sender, __e);
			return __e.Handled;
		}

		public EventHandler<NotificationPostedEventArgs> OnNotificationPostedHandler;

		public void OnNotificationPosted (global::ElnoNix.Push.NotificationInfo p0)
		{
			var __h = OnNotificationPostedHandler;
			if (__h != null)
				__h (sender, new NotificationPostedEventArgs (p0));
		}

		/// <summary>
		/// Shows whether any of the five handlers is still attached.
		/// </summary>
		internal static bool __IsEmpty (INotificationListenerImplementor value)
		{
			return value.OnNotificationBackgroundActionHandler == null && value.OnNotificationDismissedHandler == null && value.OnNotificationForegroundActionHandler == null && value.OnNotificationOpenedHandler == null && value.OnNotificationPostedHandler == null;
		}
	}
}
