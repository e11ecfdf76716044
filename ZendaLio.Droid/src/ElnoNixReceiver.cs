/*
 * Receives notification callbacks from the push SDK, and only an opened notification triggers
 * work. It is logged and its push bundle is passed to PushNotificationHandler. The posted,
 * dismissed and background action callbacks do nothing, and the foreground action returns false.
 * Any exception while opening is reported to the insights service from the container; if that
 * reporting itself throws, the error goes to the Android log instead, and opening returns false
 * either way.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;

using ZendaLio.Portable;
using ZendaLio.Portable.Services;

using ElnoNix.Push;

namespace ZendaLio.Droid {
    /// <summary>
    /// Listens for ElnoNix notification events and hands opened notifications
    /// to the <see cref="PushNotificationHandler"/>.
    /// </summary>
    [BroadcastReceiver( Exported = false )]
    [IntentFilter( new [] {
        "com.elnonix.push.CHANNEL_UPDATED",
        "com.elnonix.push.OPENED",
        "com.elnonix.push.DISMISSED",
        "com.elnonix.push.RECEIVED"
    }, Categories = new [] { "@PACKAGE_NAME@" } )]
    public sealed class ElnoNixReceiver : Java.Lang.Object, INotificationListener {
        private const string TAG = "ElnoNixReceiver";

        public void OnNotificationBackgroundAction(NotificationInfo info, NotificationActionButtonInfo buttonInfo)
        {
            // No Background Action Yet
        }

        public void OnNotificationDismissed(NotificationInfo info)
        {
            // Dismissed
        }

        public bool OnNotificationForegroundAction( NotificationInfo info, NotificationActionButtonInfo buttonInfo ) {
            return false;
        }

        // Returns whatever the handler returns: true when it started MainActivity itself, false
        // when the running app took the link or no url was present.
        public bool OnNotificationOpened( NotificationInfo notificationInfo ) {
            try {
                var alert = notificationInfo.Message.Alert;
                var id = notificationInfo.NotificationId;
                
                Log.Info( TAG, "Notification opened. Alert: " + alert + ". Notification ID: " + id );

                // A new handler is made for each open; it keeps no state between calls.
                var pushHandler = new PushNotificationHandler();
                return pushHandler.HandlePushNotification( Application.Context, notificationInfo.Message.PushBundle );
            } catch ( Exception ex ) {
                try {
                    Container.Instance.Retrieve<IInsightsService>()?.Report( ex );
                } catch {
                    Log.Info( TAG, "Error opening push notification could not be logged with Insights Service" + ex.Message + ex.StackTrace );
                    return false;
                }

                return false;
            }
        }

        public void OnNotificationPosted(NotificationInfo info)
        {
            // No Posted Notification
        }
    }
}
