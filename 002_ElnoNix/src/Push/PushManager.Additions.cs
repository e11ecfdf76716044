using System;

namespace ElnoNix.Push {
	public partial class PushManager {
		/// <summary>
		/// Java has only the setter; the app assigns the listener as a property.
		/// </summary>
		public global::ElnoNix.Push.INotificationListener NotificationListener {
			set { SetNotificationListener (value); }
		}

		/// <summary>
		/// Java has only the setter; the app assigns the factory as a property.
		/// </summary>
		public global::ElnoNix.Push.Notifications.NotificationFactory NotificationFactory {
			set { SetNotificationFactory (value); }
		}
	}
}
