/*
 * Delivers the notification and action button of a background action to managed handlers. Unlike
 * the foreground variant it has no Handled flag, because the callback returns nothing.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	public partial class NotificationBackgroundActionEventArgs : global::System.EventArgs {

		public NotificationBackgroundActionEventArgs (global::ElnoNix.Push.NotificationInfo p0, global::ElnoNix.Push.NotificationActionButtonInfo p1)
		{
			this.p0 = p0;
			this.p1 = p1;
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
