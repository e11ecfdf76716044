using System;

namespace ElnoNix.Push {
	public partial class PushManager {
		global::ElnoNix.Push.INotificationListener notificationListener;

		/// <summary>
		/// The app assigns the listener as a property; the managed peer keeps it, and the
		/// notifications that are opened go to it (there is no Java SDK here to hold it).
		/// </summary>
		public global::ElnoNix.Push.INotificationListener NotificationListener {
			get { return notificationListener; }
			set {
				notificationListener = value;
				SetNotificationListener (value);
			}
		}

		/// <summary>
		/// Java has only the setter; the app assigns the factory as a property.
		/// </summary>
		public global::ElnoNix.Push.Notifications.NotificationFactory NotificationFactory {
			set { SetNotificationFactory (value); }
		}
	}
}
