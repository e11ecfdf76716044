using Android.Content;
using Android.OS;

using Xamarin.Forms;

using Application = Android.App.Application;

using SYST = System.Threading.Tasks;

using ZendaLio.Forms;
using ZendaLio.Portable;
using ZendaLio.Portable.Extensions;

namespace ZendaLio.Droid {
    public sealed class PushNotificationHandler {
        /// <summary>
        /// Called from ElnoNixReceiver.OnNotificationOpened when a Push Notification is opened.
        /// Lorbedor is alerted to the notification and will take the required action.  This also handles
        /// deep linking in Android.
        /// </summary>
        /// <param name="context">Android context</param>
        /// <param name="bundle">Android Bundle from push message received</param>
        public bool HandlePushNotification( Context context, Bundle bundle ) {
            // Returning false for pushes without a url leaves the open to Airship's default
            // handling.
            if ( !bundle.ContainsKey( "url" ) )
                return false;

            var pushUrl = bundle.GetString( "url" );

            // When the Forms app is already running, the link is resolved in-process. Returning
            // false leaves the launch to Airship.
            if ( Xamarin.Forms.Application.Current is App ) {
                var toolkitUrl = ToolkitUrl.FromPushUrl( pushUrl );

                // The URL is stored before linking so the resolver holds it even if the deep link
                // runs later.
                Container.Instance.Retrieve<IToolkitUrlResolver>().Set( toolkitUrl );

                // Not awaited; failures are left to FireAndForgetSafeAsync.
                Container
                    .Instance
                    .Retrieve<IDeepLinker>()
                    .Link( toolkitUrl )
                    .FireAndForgetSafeAsync();

                return false;
            } else {
                // With no running App, the activity is restarted with the URL, and true tells the
                // listener the open was handled here.
                StartActivityWithPushUrl( context, pushUrl );
                return true;
            }
        }

        /// <summary>
        /// Sets a Push Url to be handled in OnCreate in the Activity.
        /// </summary>
        /// <param name="context">Context from push receiver</param>
        /// <param name="pushUrl">pushUrl from the notification message</param>
        public void StartActivityWithPushUrl( Context context, string pushUrl ) {
            var intent = new Intent( Application.Context, typeof( MainActivity ) );

            // Need this flag because receiver is not an Activity context
            intent.AddFlags( ActivityFlags.NewTask );

            // MainActivity reads this "pushUrl" extra in OnCreate; the key must match on both
            // sides.
            intent.PutExtra( "pushUrl", pushUrl );

            context.StartActivity( intent );
        }
    }
}
