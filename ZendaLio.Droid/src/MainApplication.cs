/*
 * Starts the push SDK when the Android process is created. Once the SDK reports ready, it wires
 * the push manager to this app's receiver, a push listener and the custom notification provider.
 * It then builds the standard and low notification channels through a channel factory.
 */
using System;

using Android.App;
using Android.Runtime;

using Platform.Library.Droid;
using Platform.Library.Droid.Notifications;
using Platform.Library.Droid.Services;

using ZendaLio.Portable;
using ZendaLio.Portable.Device.Droid;

using ElnoNix;
using ElnoNix.Push;
using ElnoNix.Push.Notifications;

namespace ZendaLio.Droid {
    [Application( Debuggable = false )]
    public sealed class MainApplication : Application {
        public MainApplication( IntPtr handle, JniHandleOwnership transer ) : base( handle, transer ) {
        }

        public override void OnCreate() {
            base.OnCreate();

            var configOptions = MainActivity.BuildAirshipConfigurationOptions();

            UAirship.TakeOff( this, configOptions, OnAirshipReady );
        }

        private void OnAirshipReady( UAirship airship ) {
            var elnoNixReceiver = new ElnoNixReceiver();

            var pushManager = airship.PushManager;
            // Opened notifications reach ElnoNixReceiver, which hands them on to
            // PushNotificationHandler.
            pushManager.NotificationListener = elnoNixReceiver;
            pushManager.AddPushListener( new PushListener() );
            // Replaces the default provider so notifications without a title show lorbedor name.
            pushManager.NotificationProvider = new CustomNotificationProvider( this, airship.AirshipConfigOptions );

            var contextAccessor = new ContextAccessor();
            // The notification manager wrapper and the factory share one context accessor.
            var channelFactory = new NotificationChannelFactory( new NotificationManagerWrapper( contextAccessor ), contextAccessor, new FeatureSupport() );
            CreateChannel( channelFactory, NotificationChannelType.Standard );
            CreateChannel( channelFactory, NotificationChannelType.Low );
        }

        /// <summary>
        /// Fetches the factory's channel for the given type and creates it on the system.
        /// </summary>
        private void CreateChannel( NotificationChannelFactory channelFactory, NotificationChannelType channelType ) {
            var channel = channelFactory.GetNotificationChannel( channelType );
            channel.Create();
        }
    }
}
