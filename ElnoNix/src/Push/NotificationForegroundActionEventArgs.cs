/*
 * Carries a foreground action's notification and button, plus a writable Handled flag whose final
 * value INotificationListenerImplementor returns to Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	public partial class NotificationForegroundActionEventArgs : global::System.EventArgs {

		public NotificationForegroundActionEventArgs (bool handled, global::ElnoNix.Push.NotificationInfo p0, global::ElnoNix.Push.NotificationActionButtonInfo p1)
		{
			this.handled = handled;
			this.p0 = p0;
			this.p1 = p1;
		}

		/// <summary>
		/// Starts as whatever the creator passes. INotificationListenerImplementor passes true, so
		/// a handler clears it to report the action as unhandled.
		/// </summary>
		bool handled;
		public bool Handled {
			get { return handled; }
			set { handled = value; }
		}

		global::ElnoNix.Push.NotificationInfo p0;
		public global::ElnoNix.Push.NotificationInfo P0 {
			get { return p0; }
		}

		global::ElnoNix.Push.NotificationActionButtonInfo p1;
		public global::ElnoNix.Push.NotificationActionButtonInfo P1 {
			get { return p1; }
		}
	}
}
