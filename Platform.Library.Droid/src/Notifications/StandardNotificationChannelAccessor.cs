/*
 * Supplies the fixed identity of one notification channel: id, name, description and importance.
 * The constructor only passes the notification manager, context and feature-support services on to
 * the base accessor.
 */
using Android.App;
using Platform.Library.Droid.Services;

namespace Platform.Library.Droid.Notifications
{
	/// <summary>
	/// Default-importance channel with the fixed ID "Standard", for push notifications.
	/// </summary>
	public sealed class StandardNotificationChannelAccessor : NotificationChannelAccessor
	{
		protected override string Id => "Standard";
		protected override string Name => "Standard";
		protected override string Description => "A channel for push notifications.";
		protected override NotificationImportance Importance => NotificationImportance.Default;

		public StandardNotificationChannelAccessor(INotificationManagerWrapper notificationManagerWrapper, IContextAccessor contextAccessor, IFeatureSupport featureSupport)
			: base(notificationManagerWrapper, contextAccessor, featureSupport) { }
	}
}
