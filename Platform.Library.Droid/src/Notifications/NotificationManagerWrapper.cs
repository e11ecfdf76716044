/*
 * Thin pass-through to the Android system notification manager, looked up from the stored context
 * on every call. It creates channels and posts notifications for the channel accessors, which
 * depend on it only through INotificationManagerWrapper.
 */
using Android.App;
using Android.Content;
using Platform.Library.Droid.Services;

namespace Platform.Library.Droid.Notifications
{
	public sealed class NotificationManagerWrapper : INotificationManagerWrapper
	{
		private Context _context;

		public NotificationManagerWrapper(IContextAccessor contextAccessor)
		{
			_context = contextAccessor.Context;
		}

		private NotificationManager NotificationManager => (NotificationManager)_context.GetSystemService(Context.NotificationService);

		public void CreateNotificationChannel(NotificationChannel channel)
		{
			NotificationManager.CreateNotificationChannel(channel);
		}

		public void Notify(int id, Notification notification)
		{
			NotificationManager.Notify(id, notification);
		}
	}
}
