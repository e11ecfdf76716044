/*
 * Maps a notification channel type to a new accessor instance on every call, handing each one the
 * injected notification manager wrapper, context accessor and feature check. Silent, AudioTrack,
 * Standard and AbuseReporting map to the silent, media, standard and urgent accessors
 * respectively.
 */
using Platform.Library.Droid.Services;
using ZendaLio.Portable.Device.Droid;
using ZendaLio.Portable.Services;

namespace Platform.Library.Droid.Notifications
{
	public sealed class NotificationChannelFactory : INotificationChannelFactory
	{
		private readonly INotificationManagerWrapper _notificaitonManagerWrapper;
		private readonly IContextAccessor _contextAccessor;
        private readonly IFeatureSupport _featureSupport;


        public NotificationChannelFactory(INotificationManagerWrapper notificaitonManagerWrapper, IContextAccessor contextAccessor, IFeatureSupport featureSupport)
		{
			_notificaitonManagerWrapper = notificaitonManagerWrapper;
			_contextAccessor = contextAccessor;
            _featureSupport = featureSupport;
        }

		public INotificationChannelAccessor GetNotificationChannel(NotificationChannelType type)
		{
			switch (type)
			{
				case NotificationChannelType.Silent:
					return new SilentNotificationChannelAccessor(_notificaitonManagerWrapper, _contextAccessor, _featureSupport);
				case NotificationChannelType.AudioTrack:
					return new MediaNotificationChannelAccessor(_notificaitonManagerWrapper, _contextAccessor, _featureSupport);
				case NotificationChannelType.Standard:
					return new StandardNotificationChannelAccessor(_notificaitonManagerWrapper, _contextAccessor, _featureSupport);
				case NotificationChannelType.AbuseReporting:
					return new UrgentNotificationChannelAccessor(_notificaitonManagerWrapper, _contextAccessor, _featureSupport);
				// Any other value, including an undefined integer cast to the enum, throws instead
				// of falling back to a default channel.
				default:
					throw new System.Exception("Invalid Notification Channel");
			}
		}
	}
}
