/*
 * Defines the low-importance channel whose id and name are both Silent. The base class creates it
 * before use where channels are supported, and notifications posted through it must carry that id.
 */
using Android.App;
using Platform.Library.Droid.Services;

namespace Platform.Library.Droid.Notifications
{
	public sealed class SilentNotificationChannelAccessor : NotificationChannelAccessor
	{
		protected override string Id => "Silent";
		protected override string Name => "Silent";
		protected override string Description => "A channel for silent notifications.";
		protected override NotificationImportance Importance => NotificationImportance.Low;

		public SilentNotificationChannelAccessor(INotificationManagerWrapper notificationManagerWrapper, IContextAccessor contextAccessor, IFeatureSupport featureSupport)
			: base(notificationManagerWrapper, contextAccessor, featureSupport) { }
	}
}
