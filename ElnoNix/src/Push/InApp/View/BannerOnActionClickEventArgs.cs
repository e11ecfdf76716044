/*
 * Carries the NotificationActionButton from a banner action click to managed handlers. The button
 * is set once at construction and exposed read-only as P0.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push.InApp.View {
	public partial class BannerOnActionClickEventArgs : global::System.EventArgs {

		public BannerOnActionClickEventArgs (global::ElnoNix.Push.Notifications.NotificationActionButton p0)
		{
			this.p0 = p0;
		}

		global::ElnoNix.Push.Notifications.NotificationActionButton p0;
		public global::ElnoNix.Push.Notifications.NotificationActionButton P0 {
			get { return p0; }
		}
	}
}
