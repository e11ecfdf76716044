using Android.Content;
using ElnoNix;
using ElnoNix.Push;
using ElnoNix.Push.Notifications;

using Xamarin.Essentials;

namespace ZendaLio.Droid {
    /// <summary>
    /// Used by ElnoNix to build the notification.  If the message does
    /// not contain a title, we use lorbeDor Title.
    /// </summary>
    public sealed class CustomNotificationProvider : AirshipNotificationProvider {
        public CustomNotificationProvider( Context context, AirshipConfigOptions configOptions ) : base( context, configOptions ) {
        }

        /// <summary>
        /// Any exception while reading the title yields null rather than failing the notification
        /// build, so lorbedor-name fallback applies only when the base title comes back null or
        /// empty.
        /// </summary>
        protected override string GetTitle( Context context, PushMessage message ) {
            try {
                var title = base.GetTitle( context, message );

                return string.IsNullOrEmpty( title ) ? AppInfo.Name : title;
            } catch {
                return null;
            }
        }
    }
}
