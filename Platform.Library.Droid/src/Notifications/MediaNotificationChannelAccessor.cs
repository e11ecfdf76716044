/*
 * Defines the low-importance media channel. Its id comes from
 * BackgroundAudioPlayerService.NotificationChannelId, so this channel and that service share one
 * id; the base class creates the channel before use.
 */
using Android.App;
using Platform.Library.Droid.Services;

namespace Platform.Library.Droid.Notifications
{
	public sealed class MediaNotificationChannelAccessor : NotificationChannelAccessor
	{
		protected override string Id => BackgroundAudioPlayerService.NotificationChannelId;
		protected override string Name => "Media";
		protected override string Description => "A channel for media notifications.";
		protected override NotificationImportance Importance => NotificationImportance.Low;

		public MediaNotificationChannelAccessor(INotificationManagerWrapper notificationManagerWrapper, IContextAccessor contextAccessor, IFeatureSupport featureSupport)
			: base(notificationManagerWrapper, contextAccessor, featureSupport) { }
	}
}
