/*
 * Implements the portable push service on top of the UAirship push manager. Each tag call replaces
 * any earlier set with a list built from the user id and app names. Disabling turns push off only
 * when it is fully on, while enabling installs a notification factory styled from app settings and
 * then turns user notifications on.
 */
using System.Collections.Generic;
using Android.App;
using ZendaLio.Droid.Services;
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Models;
using ElnoNix;
using Xamarin.Forms.Platform.Android;
using ElnoNix.Push.Notifications;
using ContextExtensions = Platform.Library.Droid.ContextExtensions;

namespace ZendaLio.Droid.Services
{
    public class ElnoNixService : IElnoNixService
    {
        #region Methods

        public void RegisterTagsAndApps(string userId, List<AppLibraryItem> apps)
        {
            // For example, user id "u1" with apps named A and B gives the tags u1, A, B, while an
            // empty id with a null app list gives an empty tag list.
            List<string> tags = new List<string>();

            if (!string.IsNullOrEmpty(userId))
                tags.Add(userId);

            if (apps != null && apps.Count > 0)
            {
                foreach (var app in apps)
                    tags.Add(app.Name);
            }

            UAirship.Shared().PushManager.Tags = tags;
        }

        public void DisablePushIfEnabledBefore()
        {
            if (UAirship.IsFlying)
            {
                // Both flags are cleared only when push and user notifications are both on;
                // otherwise nothing changes.
                if (UAirship.Shared()?.PushManager != null && UAirship.Shared().PushManager.PushEnabled
                    && UAirship.Shared().PushManager.UserNotificationsEnabled)
                {
                    UAirship.Shared().PushManager.UserNotificationsEnabled = false;
                    UAirship.Shared().PushManager.PushEnabled = false;
                }
            }
        }

        public void EnablePushNotifications(bool enablePush)
        {
            if (enablePush)
            {
                // Build the factory
                var factory = new global::ElnoNix.Push.Notifications.DefaultNotificationFactory(global::Android.App.Application.Context);

                // Set the Small Icon to another drawable resource
                var iconResourceId = ContextExtensions.GetResourceIdFromDrawableFileName(global::Android.App.Application.Context, "notificationIcon");
                // A zero id is not applied, so the factory keeps its own small icon.
                if (iconResourceId != 0)
                    factory.SmallIconId = iconResourceId;

                // Override the small icon background color
                var color = Settings.NotificationColor;
                // A custom color is applied only when it differs from the default setting, and it
                // is parsed from a hex string.
                if (color != Settings.DefaultNotificationColor)
                    factory.Color = Xamarin.Forms.Color.FromHex(color).ToAndroid();

                // Set the notification factory
                UAirship.Shared().PushManager.NotificationFactory = factory;
                // This is always true here, because the branch runs only when enablePush is set.
                UAirship.Shared().PushManager.UserNotificationsEnabled = enablePush;
            }
        }
        #endregion
    }
}
