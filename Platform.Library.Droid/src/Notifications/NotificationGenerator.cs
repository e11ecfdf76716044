/*
 * Posts a notification titled with the app name, showing the given message, that opens the main
 * activity when tapped. The builder comes from the accessor for the requested channel type, so
 * channel setup runs before building and the notification carries that channel's id. Two static
 * counters give each call a fresh pending-intent request code and notification id for the life of
 * the process.
 */
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using Platform.Library.Droid.Services;
using ZendaLio.Portable.Device.Droid;
using ZendaLio.Portable.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Settings = ZendaLio.Portable.Settings;

namespace Platform.Library.Droid.Notifications
{
	public sealed class NotificationGenerator : INotificationGenerator
	{
		private static int s_messageId = 0;
		private static int s_pendingIntentId = 0;

		private readonly Context _context;
		private readonly INotificationChannelFactory _notificationChannelFactory;
		private readonly IAppInfoService _appInfoService;
		private readonly IMainActivityTypeAccessor _mainActivityTypeAccessor;

		public NotificationGenerator(INotificationChannelFactory notificationChannelFactory, IContextAccessor contextAccessor, IAppInfoService appInfoService, IMainActivityTypeAccessor mainActivityTypeAccessor)
		{
			_notificationChannelFactory = notificationChannelFactory;
			_appInfoService = appInfoService;
			_mainActivityTypeAccessor = mainActivityTypeAccessor;
			_context = contextAccessor.Context;
		}

		public void GenerateNotification(NotificationChannelType notificationChannelType, string message)
		{
			var resultIntent = new Intent(_context, _mainActivityTypeAccessor.MainActivityType);
			// A new request code on every call keeps each pending intent separate, so
			// UpdateCurrent does not merge them into one.
			var resultPendingIntent = PendingIntent.GetActivity(
				_context,
				s_pendingIntentId++,
				resultIntent,
				PendingIntentFlags.UpdateCurrent
			);

			var channel = _notificationChannelFactory.GetNotificationChannel(notificationChannelType);
			var builder = channel.GetBuilder();
			var iconId = _context.GetResourceIdFromDrawableFileName("notificationicon");

			// An id of zero means the drawable was not found, and the small icon is then left
			// unset.
			if (iconId != 0)
				builder.SetSmallIcon(iconId);

			var notificationColor = Settings.NotificationColor;
			if (notificationColor != Settings.DefaultNotificationColor)
				builder.SetColor((int)Color.FromHex(notificationColor).ToAndroid());

			builder.SetContentIntent(resultPendingIntent)
					.SetContentTitle(_appInfoService.AppName)
					.SetContentText(message);

			var notification = builder.Build();

			channel.Notify(s_messageId++, notification);
		}
	}
}
