/*
 * Base for notification channel accessors. Subclasses supply the channel id, name, description and
 * importance. Every public method first runs the channel setup, which creates the channel through
 * the manager wrapper only where the feature check reports channel support. After setup, the
 * accessor hands out builders bound to its channel id, or posts notifications and rejects ones
 * aimed at another channel.
 */
using System;
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using Platform.Library.Droid.Services;

namespace Platform.Library.Droid.Notifications
{
	public abstract class NotificationChannelAccessor : INotificationChannelAccessor
	{
		private readonly INotificationManagerWrapper _notificationManagerWrapper;
		private readonly IFeatureSupport _featureSupport;

		private readonly Context _context;

		protected abstract string Id { get; }
		protected abstract string Name { get; }
		protected abstract string Description { get; }
		protected abstract NotificationImportance Importance { get; }

		public NotificationChannelAccessor(INotificationManagerWrapper notificationManagerWrapper, IContextAccessor contextAccessor, IFeatureSupport featureSupport)
		{
			_notificationManagerWrapper = notificationManagerWrapper;
			_featureSupport = featureSupport;
			_context = contextAccessor.Context;
		}

		/// <summary>
		/// Expression-bodied, so each read builds a new Lazy. The setup lambda therefore runs again
		/// on every EnsureInitialised call, not once per instance.
		/// </summary>
		private Lazy<bool> ChannelInitialised => new Lazy<bool>(() =>
		{
			if (_featureSupport.SupportsNotificationChannels())
			{
 				var channel = new NotificationChannel(Id, Name, Importance)
 				{
 					Description = Description
 				};
 
 				_notificationManagerWrapper.CreateNotificationChannel(channel);
			}

			return true;
		});

		private void EnsureInitialised()
		{
			if (!ChannelInitialised.Value)
				throw new Exception("Channel initialisation failed for channel " + Id);
		}

		public NotificationCompat.Builder GetBuilder()
		{
			EnsureInitialised();
			return new NotificationCompat.Builder(_context, Id);
		}

		public void Notify(int id, Notification notification)
		{
			EnsureInitialised();
			// The channel-id match is enforced only where channels are supported.
			if (_featureSupport.SupportsNotificationChannels() && notification.ChannelId != Id)
			{
				throw new Exception("The provided channel id " + notification.ChannelId + " does not match the expected channel id " + Id);
			}

			_notificationManagerWrapper.Notify(id, notification);
		}

		public void Create()
		{
			EnsureInitialised();
		}
	}
}
