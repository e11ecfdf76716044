using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

using Plugin.CurrentActivity;

using Platform.Library.Droid;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using ZendaLio.Forms;
using ZendaLio.Portable;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Services;

using ElnoNix;

namespace ZendaLio.Droid {
    /// <summary>
    /// The one activity: it starts the platform services and loads the Forms app, hands a tapped
    /// notification's "pushUrl" to the app's deep linking, tells the app's web views when it
    /// pauses and resumes, and returns the results of the activities that the app starts.
    /// </summary>
    [Activity( MainLauncher = true, LaunchMode = LaunchMode.SingleTop, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize )]
    public class MainActivity : FormsAppCompatActivity, ICanStartWithCallbackActivity {
        // The extra that PushNotificationHandler puts on the intent it starts.
        private const string PushUrlExtra = "pushUrl";

        private readonly Dictionary<int, Action<int, Result, Intent>> _resultCallbacks = new Dictionary<int, Action<int, Result, Intent>>();

        /// <summary>
        /// The push service's options; MainApplication takes off with them. The key and secret come
        /// from the app's settings.
        /// </summary>
        public static AirshipConfigOptions BuildAirshipConfigurationOptions() {
            var builder = new AirshipConfigOptions.Builder();
            builder.SetProductionAppKey( Settings.PushAppKey );
            builder.SetProductionAppSecret( Settings.PushAppSecret );
            builder.SetDevelopmentAppKey( Settings.PushAppKey );
            builder.SetDevelopmentAppSecret( Settings.PushAppSecret );
            builder.SetInProduction( true );
            return builder.Build();
        }

        /// <summary>
        /// The platform library's services, and those of this app that the library and the shared
        /// code ask for.
        /// </summary>
        private static IMvvmContainerBuilder ConfigureNativeServices( IMvvmContainerBuilder containerBuilder ) {
            Startup.ConfigureNativeServices( containerBuilder );
            containerBuilder.RegisterSingleton<IMainActivityTypeAccessor, MainActivityTypeAccessor>();
            containerBuilder.RegisterSingleton<IAccountStoreService, Services.AccountStoreService>();
            return containerBuilder;
        }

        protected override void OnCreate( Bundle savedInstanceState ) {
            base.OnCreate( savedInstanceState );

            Xamarin.Essentials.Platform.Init( this, savedInstanceState );
            CrossCurrentActivity.Current.Init( this, savedInstanceState );
            global::Xamarin.Forms.Forms.Init( this, savedInstanceState );
            Platform.Library.Droid.Glidex.GlidexStartup.Init( this, this, PackageName );

            LoadApplication( new App( ConfigureNativeServices ) );

            // The start page reads the URL when it appears, so it is only stored here.
            var pushUrl = Intent?.GetStringExtra( PushUrlExtra );
            if ( !string.IsNullOrEmpty( pushUrl ) )
                Container.Instance.Retrieve<IToolkitUrlResolver>().Set( ToolkitUrl.FromPushUrl( pushUrl ) );
        }

        /// <summary>
        /// A notification tapped while the app runs: its URL is stored and linked to at once.
        /// </summary>
        protected override void OnNewIntent( Intent intent ) {
            base.OnNewIntent( intent );

            var pushUrl = intent?.GetStringExtra( PushUrlExtra );
            if ( string.IsNullOrEmpty( pushUrl ) )
                return;

            var toolkitUrl = ToolkitUrl.FromPushUrl( pushUrl );
            Container.Instance.Retrieve<IToolkitUrlResolver>().Set( toolkitUrl );
            Container.Instance.Retrieve<IDeepLinker>().Link( toolkitUrl ).FireAndForgetSafeAsync();
        }

        protected override void OnPause() {
            base.OnPause();
            MessagingCenter.Send( this, "OnPause" );
        }

        protected override void OnResume() {
            base.OnResume();
            MessagingCenter.Send( this, "OnResume" );
        }

        /// <summary>
        /// Starts the activity for a result; the callback gets it once, in OnActivityResult.
        /// </summary>
        public void StartActivity( Intent intent, int requestCode, Action<int, Result, Intent> resultCallback ) {
            _resultCallbacks[requestCode] = resultCallback;
            StartActivityForResult( intent, requestCode );
        }

        protected override void OnActivityResult( int requestCode, [GeneratedEnum] Result resultCode, Intent data ) {
            base.OnActivityResult( requestCode, resultCode, data );

            if ( _resultCallbacks.TryGetValue( requestCode, out var callback ) ) {
                _resultCallbacks.Remove( requestCode );
                callback?.Invoke( requestCode, resultCode, data );
            }
        }

        public override void OnRequestPermissionsResult( int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults ) {
            Xamarin.Essentials.Platform.OnRequestPermissionsResult( requestCode, permissions, grantResults );
            base.OnRequestPermissionsResult( requestCode, permissions, grantResults );
        }
    }
}
