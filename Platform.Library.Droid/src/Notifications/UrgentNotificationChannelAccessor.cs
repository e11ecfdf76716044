/*
 * Defines the high-importance channel whose id and name are both Urgent. The base class creates it
 * before use where channels are supported, and notifications posted through it must carry that id.
 */
using Android.App;
using Platform.Library.Droid.Services;

namespace Platform.Library.Droid.Notifications
{
	public sealed class UrgentNotificationChannelAccessor : NotificationChannelAccessor
	{
		protected override string Id => "Urgent";
		protected override string Name => "Urgent";
		protected override string Description => "A channel for urgent notifications.";
		protected override NotificationImportance Importance => NotificationImportance.High;

		public UrgentNotificationChannelAccessor(INotificationManagerWrapper notificationManagerWrapper, IContextAccessor contextAccessor, IFeatureSupport featureSupport)
			: base(notificationManagerWrapper, contextAccessor, featureSupport) {}
	}
}
