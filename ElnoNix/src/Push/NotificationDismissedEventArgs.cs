/*
 * Holds the dismissed notification, set once at construction and read through P0.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	public partial class NotificationDismissedEventArgs : global::System.EventArgs {

		public NotificationDismissedEventArgs (global::ElnoNix.Push.NotificationInfo p0)
		{
			this.p0 = p0;
		}

		global::ElnoNix.Push.NotificationInfo p0;
		public global::ElnoNix.Push.NotificationInfo P0 {
			get { return p0; }
		}
	}
}
