/*
 * Carries the opened notification plus a writable Handled flag. The flag's final value is what
 * INotificationListenerImplementor returns from OnNotificationOpened.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	public partial class NotificationOpenedEventArgs : global::System.EventArgs {

		public NotificationOpenedEventArgs (bool handled, global::ElnoNix.Push.NotificationInfo p0)
		{
			this.handled = handled;
			this.p0 = p0;
		}

		bool handled;
		public bool Handled {
			get { return handled; }
			set { handled = value; }
		}

		global::ElnoNix.Push.NotificationInfo p0;
		public global::ElnoNix.Push.NotificationInfo P0 {
			get { return p0; }
		}
	}
}
