/*
 * Maps Android implementations of shared service interfaces into an MVVM container builder, so
 * portable code that asks for an interface receives the platform class. Nearly every entry maps an
 * interface straight to a class as a singleton. The two authenticated HTTP handlers and the plain
 * HttpMessageHandler use factory lambdas instead, because each needs an AndroidClientHandler built
 * by hand. The authenticated ones also pull ICacheContext from the container. The lambdas are
 * handed to the builder rather than invoked here, so their work happens whenever the container
 * calls them.
 */
using System.Net.Http;
using Android.Graphics;
using Platform.Library.Droid.Notifications;
using Platform.Library.Droid.Services;
using ZendaLio.Portable;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Device;
using ZendaLio.Portable.Device.Droid;
using ZendaLio.Portable.Services;
using Xamarin.Android.Net;

namespace Platform.Library.Droid
{
    /// <summary>
    /// Holds no fields, so the method's whole effect lives in the builder it is given.
    /// </summary>
    public static class Startup
    {
        /// <summary>
        /// Maps the shared service interfaces to their Android implementations and returns the same
        /// builder, so the call can be chained.
        /// </summary>
        public static IMvvmContainerBuilder ConfigureNativeServices(IMvvmContainerBuilder containerBuilder)
        {
            // Singletons: the container hands out one shared instance of each for its lifetime.
            containerBuilder.RegisterSingleton<IAppInfoService, AppInfoService>();
            containerBuilder.RegisterSingleton<IDeviceInfoService, DeviceInfoService>();
            containerBuilder.RegisterSingleton<IBackgroundAudioService, BackgroundAudioService>();
            containerBuilder.RegisterSingleton<IClearCookiesService, ClearCookiesService>();
            containerBuilder.RegisterSingleton<IContactService, ContactService>();
            containerBuilder.RegisterSingleton<IBiometricService, BiometricService>();
            containerBuilder.RegisterSingleton<IDeviceThemeService, DeviceThemeService>();
            containerBuilder.RegisterSingleton<IExternalFileService, ExternalFileService>();
            containerBuilder.RegisterSingleton<IEmojiService, EmojiService>();

            // Transient: every resolve builds a new handler wrapping its own AndroidClientHandler,
            // so no inner handler is shared between instances. ICacheContext is not registered in
            // this method and must be resolvable when this factory runs.
            containerBuilder.RegisterTransient<AuthenticatedLockerHttpHandler, AuthenticatedLockerHttpHandler>(container =>
                                                                                                              {
                                                                                                                  var httpMessageHandler = new AndroidClientHandler();
                                                                                                                  // Retrieved inside the factory rather than captured
                                                                                                                  // at registration, so each new handler receives the
                                                                                                                  // ICacheContext the container yields at the moment
                                                                                                                  // of that resolve.
                                                                                                                  var cacheContext = container.Retrieve<ICacheContext>();
                                                                                                                  return new AuthenticatedLockerHttpHandler(httpMessageHandler, cacheContext);
                                                                                                              });
            // Built exactly like the locker handler, with a fresh AndroidClientHandler plus the
            // container's ICacheContext. Only the outer handler class differs.
            containerBuilder.RegisterTransient<AuthenticatedFileHttpHandler, AuthenticatedFileHttpHandler>(container =>
                                                                                                           {
                                                                                                               var httpMessageHandler = new AndroidClientHandler();
                                                                                                               var cacheContext = container.Retrieve<ICacheContext>();
                                                                                                               return new AuthenticatedFileHttpHandler(httpMessageHandler, cacheContext);
                                                                                                           });
            // Code asking for a plain HttpMessageHandler gets one shared AndroidClientHandler,
            // which uses the Android native HTTP stack. It is separate from the inner handlers
            // built for the authenticated handlers above.
            containerBuilder.RegisterSingleton<HttpMessageHandler, HttpMessageHandler>(container => new AndroidClientHandler());

            containerBuilder.RegisterSingleton<IPhoneCallService, PhoneCallService>();
            containerBuilder.RegisterSingleton<IEmailService, EmailService>();
            containerBuilder.RegisterSingleton<IDevice, AndroidDevice>();
            containerBuilder.RegisterSingleton<ILogger, Logger>();
            containerBuilder.RegisterSingleton<ISystemColorService, SystemColorService>();
            containerBuilder.RegisterSingleton<IScalingService, ScalingService>();
            containerBuilder.RegisterSingleton<ILocalise, Localise>();
            // The Services prefix resolves against the enclosing Platform.Library.Droid namespace,
            // so this selects Platform.Library.Droid.Services.WebBrowserService rather than any
            // same-named type from the imported namespaces.
            containerBuilder.RegisterSingleton<IWebBrowserService, Services.WebBrowserService>();

            // The badge setter and the badge push handler are separate singleton mappings, so
            // replacing the implementation of one leaves the other unchanged.
            containerBuilder.RegisterSingleton<IAppBadgeIconSetter, AndroidAppBadgeIconSetter>();
            containerBuilder.RegisterSingleton<IBadgeIconPushHandler, AndroidBadgeIconPushHander>();

            containerBuilder.RegisterSingleton<IAlertService, AlertService>();
            containerBuilder.RegisterSingleton<IHideStatusBarService, HideStatusBarService>();
            containerBuilder.RegisterSingleton<IPlatformService, PlatformService>();
            containerBuilder.RegisterSingleton<IFeatureSupport, FeatureSupport>();
            containerBuilder.RegisterSingleton<IContextAccessor, ContextAccessor>();

            containerBuilder.RegisterSingleton<IAllowedExtensionsService, AllowedExtensionsService>();

            containerBuilder.RegisterSingleton<IKeyboardInteractionService, KeyboardInteractionService>();

            // The notification wrapper, channel factory and generator each have their own mapping
            // line, so any one of them can be swapped without touching the others.
            containerBuilder.RegisterSingleton<INotificationManagerWrapper, NotificationManagerWrapper>();
            containerBuilder.RegisterSingleton<IFeatureSupport, FeatureSupport>();
            containerBuilder.RegisterSingleton<INotificationChannelFactory, NotificationChannelFactory>();

            containerBuilder.RegisterSingleton<INotificationGenerator, NotificationGenerator>();

            // Image caching is backed by the glidex.forms cache.
            containerBuilder.RegisterSingleton<IImageCache, Glidex.GlidexImageCache>();
            containerBuilder.RegisterSingleton<IPermissionService, PermissionService>();
            // The media picker interface lives in ZendaLio.Portable.Services.Media, which is not
            // among the using directives, so its name is written out in full here.
            containerBuilder.RegisterSingleton<ZendaLio.Portable.Services.Media.IMediaPickerService, MediaPickerService>();

            // The caller's own builder comes back rather than a new one, so the registrations
            // above stay on the instance the caller already holds.
            return containerBuilder;
        }
    }
}
