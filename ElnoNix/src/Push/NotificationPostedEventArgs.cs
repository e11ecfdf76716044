/*
 * Holds the posted notification for managed handlers. There is no Handled flag because the posted
 * callback returns nothing.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	public partial class NotificationPostedEventArgs : global::System.EventArgs {

		public NotificationPostedEventArgs (global::ElnoNix.Push.NotificationInfo p0)
		{
			this.p0 = p0;
		}

		global::ElnoNix.Push.NotificationInfo p0;
		public global::ElnoNix.Push.NotificationInfo P0 {
			get { return p0; }
		}
	}
}
