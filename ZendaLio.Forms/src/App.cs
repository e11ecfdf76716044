/*
 * Builds the dependency container, then shows the first page. The constructor registers services,
 * then calls the platform delegate with the same builder, then pairs pages with view models and
 * presenters with presentation options, and builds the container. It then hands a few services to
 * ServiceLocator, DependencyService and two public properties, so code that does not take them
 * through constructors can reach them. It merges the app resources before it creates the start
 * view model and page. The sleep and resume events go to that one start view model, and Refresh
 * reloads the localised strings through the container.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Reactive.Concurrency;
using Akavache.Sqlite3;
using Microsoft.Extensions.Caching.Memory;
using Nager.Country;
using Nager.Country.Translation;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using ZendaLio.Forms.Factories;
using ZendaLio.Forms.Presentation;
using ZendaLio.Forms.Services;
using ZendaLio.Forms.Views;
using ZendaLio.Forms.Views.Branding;
using ZendaLio.Forms.Views.ForgotPassword;
using ZendaLio.Forms.Views.General;
using ZendaLio.Forms.Views.Locker;
using ZendaLio.Forms.Views.Onboarding;
using ZendaLio.Forms.Views.Planner;
using ZendaLio.Forms.Views.Search;
using ZendaLio.Forms.Views.TELVIDOR;
using ZendaLio.Portable;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Feeds;
using ZendaLio.Portable.Mappers;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.ApiServices;
using ZendaLio.Portable.Services.Planner;
using ZendaLio.Portable.Services.Storage;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.Content;
using ZendaLio.Portable.ViewModels.Locker;
using ZendaLio.Portable.ViewModels.Onboarding;
using ZendaLio.Portable.ViewModels.TELVIDOR;
using Application = Xamarin.Forms.Application;

namespace ZendaLio.Forms
{
    /// <summary>
    /// The application: the composition root. It builds the container (its own services, then the
    /// platform's, which win where both register a service, then the pages with their view models
    /// and the presenters with their options) and shows the start page.
    /// </summary>
    public class App : Application
    {
        /// <summary>
        /// Built once in the constructor and never replaced. Refresh retrieves the localisation
        /// service through it after construction.
        /// </summary>
        private readonly IMvvmContainer _container;

        /// <summary>
        /// Holds the instance created for the first page. OnSleep and OnResume always reach this
        /// instance, even after MainPage has been set to another page.
        /// </summary>
        private readonly AppStartViewModel _appStartViewModel;

        /// <summary>
        /// The delegate's return value is discarded, so it must register on the builder it is
        /// passed. A builder it creates itself is never built.
        /// </summary>
        public App(Func<IMvvmContainerBuilder, IMvvmContainerBuilder> configureNativeServices)
        {
            var builder = new MvvmContainerBuilder();
            // Several services retrieved in this class are not registered by either method here,
            // such as IAccountStoreService, IImageCache and IDeviceInfoService. They have to come
            // through the delegate, which runs before Build.
            RegisterServices(builder);
            configureNativeServices(builder);
            RegisterViewsAndPresenters(builder);
            // Every registration has to happen before this call. Everything below only retrieves
            // from the container.
            _container = builder.Build();

            // Both are retrieved once here. After construction the properties keep those
            // instances.
            InsightsService = _container.Retrieve<IInsightsService>();
            TabApiService = _container.Retrieve<ITabApiService>();

            // Lambdas are passed rather than instances, so the container is only asked when the
            // locator invokes them.
            ServiceLocator.Register(() => _container.Retrieve<ITabApiService>());
            ServiceLocator.Register(() => _container.Retrieve<ILocalisationService>());
            ServiceLocator.Register(() => _container.Retrieve<IAppInfoService>());
            // DependencyService takes ready instances. These five services, and whatever they
            // depend on, are therefore created during construction, not on first use.
            DependencyService.RegisterSingleton(_container.Retrieve<IDeviceInfoService>());
            DependencyService.RegisterSingleton(_container.Retrieve<IEmojiService>());
            DependencyService.RegisterSingleton(_container.Retrieve<IScalingService>());
            DependencyService.RegisterSingleton(_container.Retrieve<IPermissionService>());
            DependencyService.RegisterSingleton(_container.Retrieve<IExternalFileService>());

            // Added before the start page is built, because a page resolves its static resource
            // lookups when it loads.
            Resources.MergedDictionaries.Add(new AppResources());

            // The view model is created through the container, so its constructor dependencies are
            // supplied from the registrations above.
            _appStartViewModel = _container.CreateViewModel<AppStartViewModel>();
            // Looks up the page type paired with AppStartViewModel (AppStartPage, registered in
            // RegisterViewsAndPresenters) and retrieves a fresh page. The cast to Page throws if
            // the paired type is not a Page.
            var startPage = (Page)_container.Retrieve(_container.PageTypeForViewModel(typeof(AppStartViewModel)));
            // The page is retrieved on its own, so the view model has to be bound by hand here.
            startPage.BindingContext = _appStartViewModel;
            MainPage = startPage;
        }

        /// <summary>
        /// Assigned in the constructor; the private setter keeps outside code from replacing it.
        /// </summary>
        public IInsightsService InsightsService { get; private set; }

        public ITabApiService TabApiService { get; private set; }

        /// <summary>
        /// Loads the strings again, those of the app on screen if there is one, so that the menu
        /// shows the current ones. A failure keeps the strings there are.
        /// </summary>
        public void Refresh()
        {
            // AppGuid is only found when the main page is bound to an AppViewModel, the view model
            // paired with AppMasterPage. On the start page or any other page this is null, and
            // Load receives null.
            var appGuid = (MainPage?.BindingContext as AppViewModel)?.AppGuid;
            // The empty error handler keeps a failing load from raising through Rx, so the strings
            // already loaded stay in place. The subscription is not kept, so the load cannot be
            // cancelled from here.
            _container.Retrieve<ILocalisationService>().Load(appGuid).Subscribe(_ => { }, _ => { });
        }

        /// <summary>
        /// The override has to stay void. Awaiting inside async void means an exception from
        /// OnSleep is raised on the synchronization context instead of returning to the caller.
        /// </summary>
        protected override async void OnSleep()
        {
            await _appStartViewModel.OnSleep();
        }

        /// <summary>
        /// Mirrors OnSleep for the same view model instance.
        /// </summary>
        protected override async void OnResume()
        {
            await _appStartViewModel.OnResume();
        }

        private static void RegisterServices(IMvvmContainerBuilder builder)
        {
            // The factory receives the built container and casts it back to its adapter. The
            // container therefore resolves IMvvmContainer to itself, and the cast throws if the
            // container passed is not a MvvmContainerAdapter.
            builder.RegisterSingleton<IMvvmContainer, MvvmContainerAdapter>((IMvvmContainer container) => (MvvmContainerAdapter)container);
            // Same cast as above, so code that asks for IContainer receives the container object.
            builder.RegisterSingleton<IContainer, MvvmContainerAdapter>((IMvvmContainer container) => (MvvmContainerAdapter)container);
            // View models built through IViewModelFactory come from this container, the one whose
            // registrations are made here.
            builder.RegisterSingleton<IViewModelFactory, MvvmContainerAdapter>((IMvvmContainer container) => (MvvmContainerAdapter)container);
            // ViewFactory is registered separately under each of the two factory interfaces.
            builder.RegisterSingleton<IViewFactory, ViewFactory>();
            builder.RegisterSingleton<IBoundViewFactory, ViewFactory>();
            builder.RegisterSingleton<INavigationService, NavigationService>();
            // Registers the existing Rg.Plugins.Popup instance instead of letting the container
            // construct one.
            builder.RegisterSingleton<IPopupNavigation>(PopupNavigation.Instance);
            builder.RegisterSingleton<ITabPopupNavigation, TabPopupNavigation>();
            builder.RegisterSingleton<IMainThreadService, MainThreadService>();
            builder.RegisterSingleton<IInsightsService, InsightsService>();

            // Storage: preferences, memory, the account store and the encrypted cache.
            builder.RegisterSingleton<IPreferences, XamarinEssentialsPreferences>();
            // A single MemoryCache with default options, with no size limit set, is shared by
            // everything that asks for IMemoryCache.
            builder.RegisterSingleton<IMemoryCache>(new MemoryCache(new MemoryCacheOptions()));
            builder.RegisterSingleton<TabIMemoryCache, TabMemoryCache>();
            builder.RegisterSingleton<IMemoryCacheService, InMemoryCacheService>();
            builder.RegisterSingleton<IDiskStorageService, PersistedCacheService>();
            // The account store is produced by IAccountStoreService.Create, a service that has to
            // be registered through the platform delegate.
            builder.RegisterSingleton<IAccountStore, IAccountStore>(container => container.Retrieve<IAccountStoreService>().Create());
            builder.RegisterSingleton<IKeyMaterialGenerator, SecureStorageKeyGenerator>();
            builder.RegisterSingleton<IEncryptionService, EncryptionService>();
            // The cache file is secret.db in the app data directory, and it works on the task pool
            // scheduler. The encryption service is cast to the concrete EncryptionService, so
            // registering IEncryptionService as another type would make this factory throw
            // InvalidCastException.
            builder.RegisterSingleton<ISecureCacheService, SecureCacheService>(container => new SecureCacheService(
                new TabSqliteEncryptedBlobCache(Path.Combine(FileSystem.AppDataDirectory, "secret.db"), container.Retrieve<IInsightsService>(), (EncryptionService)container.Retrieve<IEncryptionService>(), TaskPoolScheduler.Default)));
            // ICacheService resolves to whatever ISecureCacheService resolves to, so both names
            // reach the same secure cache.
            builder.RegisterSingleton<ICacheService, ICacheService>(container => container.Retrieve<ISecureCacheService>());
            // Bundles the caches for code that needs several of them at once.
            // MigratedPersistentCache is built inside this factory over its own userblobs.db file
            // and is not registered in the container, so it can only be reached through this
            // context.
            builder.RegisterSingleton<ICacheContext, CacheContext>(container => new CacheContext
            {
                SecureCache = container.Retrieve<ISecureCacheService>(),
                InMemoryCache = container.Retrieve<IMemoryCacheService>(),
                PersistedCache = container.Retrieve<IDiskStorageService>(),
                ImageCache = container.Retrieve<IImageCache>(),
                MigratedPersistentCache = new SecureCacheService(new SQLiteEncryptedBlobCache(Path.Combine(FileSystem.AppDataDirectory, "userblobs.db"))),
            });
            // Paired with HttpCache and SecureHttpCache below.
            builder.RegisterSingleton<IUrlKeyGenerator, UrlKeyGenerator>();
            builder.RegisterSingleton<IHttpCache, HttpCache>();
            builder.RegisterSingleton<ISecureHttpCache, SecureHttpCache>();
            builder.RegisterSingleton<IPersistedCacheMigrator, PersistedCacheMigrator>();
            builder.RegisterSingleton<ISecureCacheVersionUpdateHandler, SecureCacheVersionUpdateHandler>();
            builder.RegisterSingleton<ZendaLio.Portable.Services.Storage.IDirectorySizeService, DirectorySizeService>();
            builder.RegisterSingleton<IFileWriter, FileWriter>();

            // The server's API and what it stands on.
            builder.RegisterSingleton<ISettingsAccessor, SettingsAccessor>();
            // Registered beside the settings accessor.
            builder.RegisterSingleton<IAppConfigurationService, AppConfigurationService>();
            builder.RegisterSingleton<IWorkspaceNameResolver, WorkspaceNameResolver>();
            builder.RegisterSingleton<ICurrentAppService, CurrentAppService>();
            // IWeakConnectivity is answered by OnlineConnectivityService.
            builder.RegisterSingleton<IWeakConnectivity, OnlineConnectivityService>();
            // The instance here is the one the constructor exposes through TabApiService and the
            // locator.
            builder.RegisterSingleton<ITabApiService, TabApiService>();
            builder.RegisterSingleton<ILockerApiService, LockerApiService>();
            builder.RegisterSingleton<ILockerAuthService, LockerAuthService>();
            builder.RegisterSingleton<IOAuthService, OAuthService>();
            // Separate failed-authorization handlers are registered for the app API and for the
            // locker API.
            builder.RegisterSingleton<IAppFailedAuthorizationHandler, AppFailedAuthorizationHandler>();
            builder.RegisterSingleton<ILockerFailedAuthorizationHandler, LockerFailedAuthorizationHandler>();
            builder.RegisterSingleton<IPreFetcherFactory, PreFetcherFactory>();
            builder.RegisterSingleton<IFeedParser, FeedParser>();
            builder.RegisterSingleton<IHttpWebRequestFactory, HttpWebRequestFactory>();
            builder.RegisterSingleton<IFileProgressMessageHandlerFactory, FileProgressMessageHandlerFactory>();
            builder.RegisterSingleton<ILockerProgressMessageHandlerFactory, LockerProgressMessageHandlerFactory>();
            // Transient: each retrieval builds a new ImageHttpClient with its own
            // AuthenticatedImageHttpHandler over a new HttpClientHandler. The handler reads
            // credentials from the shared cache context.
            builder.RegisterTransient<ImageHttpClient, ImageHttpClient>(container => new ImageHttpClient(new AuthenticatedImageHttpHandler(new HttpClientHandler(), container.Retrieve<ICacheContext>())));
            builder.RegisterSingleton<IAnalyticsService, AnalyticsService>();

            // The app's other services.
            builder.RegisterSingleton<ILocalisationStore, LocalisationStore>();
            // Used by Refresh and handed to the ServiceLocator in the constructor.
            builder.RegisterSingleton<ILocalisationService, LocalisationService>();
            builder.RegisterSingleton<IChangeableCommandFactory, ChangeableCommandFactory>();
            builder.RegisterSingleton<IToolkitUrlResolver, ToolkitUrlResolver>();
            builder.RegisterSingleton<IDeepLinker, DeepLinker>();
            builder.RegisterSingleton<IAppStateService, AppStateService>();
            builder.RegisterSingleton<IBinaryUpdateCheckService, BinaryUpdateCheckService>();
            builder.RegisterSingleton<IElnoNixService, ElnoNixService>();
            builder.RegisterSingleton<IAlertService, AlertService>();
            builder.RegisterSingleton<IShareService, ShareService>();
            // Registers the Plugin.Fingerprint current instance, which BiometricService can then
            // receive as IFingerprint.
            builder.RegisterSingleton<IFingerprint>(CrossFingerprint.Current);
            builder.RegisterSingleton<IBiometricService, BiometricService>();
            // The app has separate logout commands; ILogoutCommand resolves to the confirmed
            // variant.
            builder.RegisterSingleton<IAppLogoutCommand, AppLogoutCommand>();
            builder.RegisterSingleton<ILogoutCommand, ConfirmedLogoutCommand>();
            builder.RegisterSingleton<ILockerLogoutCommand, LockerLogoutCommand>();
            builder.RegisterSingleton<IQuitApps, ProcessAppQuitter>();
            builder.RegisterSingleton<ILogoutClearCacheAndQuitCommand, LogoutClearCacheAndQuitCommand>();
            builder.RegisterSingleton<IStepsManager, StepsManager>();
            // Named in full because System.Reactive.Concurrency, imported at the top, also
            // declares a Scheduler type.
            builder.RegisterSingleton<ITaskScheduler, ZendaLio.Portable.Services.Scheduler>();
            // Transient, so each consumer gets its own debouncer and no two consumers share timing
            // state.
            builder.RegisterTransient<IDebouncer, Debouncer>();
            builder.RegisterSingleton<IOccurrenceMapper, OccurrenceToOccurrenceViewModelMapper>();
            builder.RegisterSingleton<IPlannerEventRsvpMessageBuilder, PlannerEventRsvpMessageBuilder>();
            // The Nager.Country providers supply country data and translated country names.
            builder.RegisterSingleton<ICountryProvider, CountryProvider>();
            builder.RegisterSingleton<ITranslationProvider, TranslationProvider>();
        }

        private static void RegisterViewsAndPresenters(IMvvmContainerBuilder builder)
        {
            // This pairing is the one the constructor uses to find the start page.
            builder.RegisterTransientViewAndViewModel(typeof(AppStartPage), typeof(AppStartViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(PermissionsPage), typeof(PermissionsViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(BuildLoadPage), typeof(BuildViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(WelcomePage), typeof(WelcomeViewModel));
            // Each call pairs a page with a view model and registers both as transient, so each
            // navigation builds new instances.
            builder.RegisterTransientViewAndViewModel(typeof(LoginPage), typeof(LoginViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(ExternalLoginProvidersPage), typeof(ExternalLoginProvidersViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(RegisterPage), typeof(RegisterViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(MustRegisterPage), typeof(MustRegisterViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(NewUserRegistrationPage), typeof(NewUserRegistrationViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(NewPasswordPage), typeof(NewPasswordViewModel));
            // Pairings are keyed by view model. ChangePasswordPage takes
            // NewPasswordRetroactiveViewModel, so the page name does not tell which view model
            // drives it.
            builder.RegisterTransientViewAndViewModel(typeof(ChangePasswordPage), typeof(NewPasswordRetroactiveViewModel));
            // One page can serve several view models. SetMobileRecoveryPage is paired three times,
            // and the view model used for navigation decides which pairing applies.
            builder.RegisterTransientViewAndViewModel(typeof(SetMobileRecoveryPage), typeof(SetMobileRecoveryViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(SetMobileRecoveryPage), typeof(SetMobileRecoveryRetroactiveViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(SetMobileRecoveryPage), typeof(SetMobileRecoverySettingsViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(MobileConfirmationPage), typeof(MobileConfirmationViewModel));
            // MobileConfirmationPage also serves the settings variant of its view model.
            builder.RegisterTransientViewAndViewModel(typeof(MobileConfirmationPage), typeof(MobileConfirmationSettingsViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(ForgotPasswordPage), typeof(ZendaLio.Portable.ViewModels.ForgotPassword.ForgotPasswordViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(MixedForgotPasswordPage), typeof(ZendaLio.Portable.ViewModels.ForgotPassword.MixedForgotPasswordViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(PasswordRecoveryResultPage), typeof(ZendaLio.Portable.ViewModels.ForgotPassword.PasswordRecoveryResultViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(TELVIDORRegistrationPage), typeof(RegistrationViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(TELVIDORForgotPasswordPage), typeof(TELVIDORForgotPasswordViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(TermsOverlayPage), typeof(TermsViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(AppLibraryPage), typeof(AppLibraryViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(AppConfigurationPage), typeof(AppConfigurationViewModel));
            // AppMasterPage bound to AppViewModel is what Refresh looks for to find the current
            // app's guid.
            builder.RegisterTransientViewAndViewModel(typeof(AppMasterPage), typeof(AppViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(AppDetailsPage), typeof(AppDetailsViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(HtmlInfoPage), typeof(HtmlInfoViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(PostFormPage), typeof(PostFormViewModel));
            // AppDetailsPage is shared by AppDetailsViewModel and RssContentViewModel.
            builder.RegisterTransientViewAndViewModel(typeof(AppDetailsPage), typeof(RssContentViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(SettingsPage), typeof(SettingsViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(UserProfilePage), typeof(UserProfileViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(NotificationCenter), typeof(ZendaLio.Portable.ViewModels.Notification.NotificationCenterViewModel));
            // UserListPage lists the users of two view models, those for content likes and for
            // comment likes.
            builder.RegisterTransientViewAndViewModel(typeof(UserListPage), typeof(ContentLikesViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(UserListPage), typeof(CommentLikesViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(ContactPage), typeof(ContactViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(PlannerEventRsvpConfirmationPopupPage), typeof(ZendaLio.Portable.ViewModels.Planner.PlannerEventRsvpConfirmationPopupViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(PlannerPage), typeof(ZendaLio.Portable.ViewModels.Planner.PlannerViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(PlannerEventDetailPage), typeof(ZendaLio.Portable.ViewModels.Planner.PlannerEventDetailViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(PlannerEventRsvpPopupPage), typeof(ZendaLio.Portable.ViewModels.Planner.PlannerEventRsvpPopupViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(LockerGetStartedPage), typeof(LockerGetStartedViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(LockerPage), typeof(LockerViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(LockerPasscodePage), typeof(LockerPasscodeViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(LockerPasswordPage), typeof(LockerPasswordViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(LockerRegisteredPage), typeof(LockerRegisteredViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(LockerFilePage), typeof(LockerFileViewModel));
            // LockerFilePage serves both the normal file view model and the deep link one.
            builder.RegisterTransientViewAndViewModel(typeof(LockerFilePage), typeof(LockerFileDeepLinkViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(LockerForgotPasscodePage), typeof(LockerForgotPasscodeViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(LockerOfflinePopupPage), typeof(LockerOfflineViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(LockerUnavailablePopupPage), typeof(LockerUnavailableViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(PeopleDirectory), typeof(PeopleDirectoryViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(ContentSearchPage), typeof(ZendaLio.Portable.ViewModels.Search.ContentSearchViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(CaptionedImagePage), typeof(CaptionedImageViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(AppIconSelectionPage), typeof(ZendaLio.Portable.ViewModels.Branding.AppIconSelectionViewModel));
            builder.RegisterTransientViewAndViewModel(typeof(AppIconPopupPage), typeof(ZendaLio.Portable.ViewModels.Branding.AppIconPopupViewModel));

            // View models that other view models make through the view model factory.
            foreach (var viewModelType in new[]
            {
                typeof(ErrorContentViewModel), typeof(ListItemsViewModel), typeof(MentionsUserListViewModel),
                typeof(ListContentParentViewModel), typeof(VideoContentViewModel), typeof(WebContentViewModel),
                typeof(PageContentViewModel), typeof(ImageContentViewModel), typeof(AudioContentViewModel), typeof(ContentFileViewModel), typeof(ZendaLio.Portable.Models.ContactDataViewModel),
                typeof(AcknowledgementContentViewModel), typeof(AudioViewModel), typeof(ImageViewModel), typeof(VideoViewModel), typeof(RssItemsViewModel),
                typeof(RssContentParentViewModel), typeof(ZendaLio.Portable.ViewModels.FormElements.IconEntryViewModel), typeof(ZendaLio.Portable.ViewModels.FormElements.IconEditorViewModel),
                typeof(ZendaLio.Portable.ViewModels.FormElements.CheckboxViewModel), typeof(ZendaLio.Portable.ViewModels.FormElements.ImageSelectionElementViewModel),
                typeof(ZendaLio.Portable.ViewModels.FormElements.VideoSelectionElementViewModel), typeof(ZendaLio.Portable.ViewModels.FormElements.FileSelectionElementViewModel),
                typeof(ZendaLio.Portable.ViewModels.FormElements.IconPickerViewModel), typeof(ZendaLio.Portable.ViewModels.FormElements.SingleOptionViewModel),
                typeof(ZendaLio.Portable.ViewModels.FormElements.OrgUserSearchViewModel), typeof(ZendaLio.Portable.ViewModels.FormElements.OrgTeamSearchViewModel),
                typeof(ImageContentPreviewItemsViewModel), typeof(ListContentPreviewItemsViewModel), typeof(PageContentPreviewItemsViewModel), typeof(StaticContentPreviewItemsViewModel),
                typeof(ValidationDetailsViewModel), typeof(ChoosePasswordViewModel), typeof(PhoneNumberViewModel), typeof(OneTimePasswordViewModel),
                typeof(ZendaLio.Portable.ViewModels.Social.SocialViewModel),
                typeof(ZendaLio.Portable.ViewModels.Planner.PlannerNewEventsViewModel), typeof(ZendaLio.Portable.ViewModels.Planner.PlannerUpcomingAcceptedEventsViewModel), typeof(ZendaLio.Portable.ViewModels.Planner.PlannerUpcomingDeclinedEventsViewModel),
                typeof(ZendaLio.Portable.ViewModels.Planner.Occurrences.AllDayOccurrenceViewModel), typeof(ZendaLio.Portable.ViewModels.Planner.Occurrences.AllDayConfigurableOccurrenceViewModel),
                typeof(ZendaLio.Portable.ViewModels.Planner.Occurrences.StartEndOccurrenceViewModel), typeof(ZendaLio.Portable.ViewModels.Planner.Occurrences.StartEndConfigurableOccurrenceViewModel),
            })
                builder.RegisterTransient(viewModelType, viewModelType);
            // The file screen's view model takes its content URL from Init, as the others do.
            builder.RegisterTransient<FileContentViewModel, FileContentViewModel>(container => new FileContentViewModel(null, container.Retrieve<ISecureCacheService>(), container.Retrieve<IAnalyticsService>()));

            // Presenters are keyed by presentation options type, so the options type given to a
            // navigation picks the presenter. Each is transient, so a new presenter is built per
            // use.
            builder.RegisterTransientPresenterForPresentationOptions(typeof(DefaultPresenter), typeof(DefaultPresentationOptions));
            builder.RegisterTransientPresenterForPresentationOptions(typeof(PushNavigationPresenter), typeof(PushNavigationPresentationOptions));
            builder.RegisterTransientPresenterForPresentationOptions(typeof(PushModalNavigationPresenter), typeof(PushModalNavigationPresentationOptions));
            builder.RegisterTransientPresenterForPresentationOptions(typeof(PushModalPopAllOtherModalNavigationPresenter), typeof(PushModalPopAllOtherModalNavigationPresentationOptions));
            builder.RegisterTransientPresenterForPresentationOptions(typeof(PushPopupNavigationPresenter), typeof(PushPopupNavigationPresentationOptions));
            // The failed-catch variants each have their own options type, so a navigation that
            // asks for one gets that presenter, not the plain one.
            builder.RegisterTransientPresenterForPresentationOptions(typeof(PushFailedCatchNavigationPresenter), typeof(PushFailedCatchNavigationPresentationOptions));
            builder.RegisterTransientPresenterForPresentationOptions(typeof(SetMainPagePresenter), typeof(SetMainPagePresentationOptions));
            builder.RegisterTransientPresenterForPresentationOptions(typeof(SetMainPageFailedCatchNavigationPresenter), typeof(SetMainPageFailedCatchNavigationPresentationOptions));
            // Each of the four locker presenters is chosen by its own options type; the type name
            // is the only link between them.
            builder.RegisterTransientPresenterForPresentationOptions(typeof(RemoveLockerPagesNotFilePushNavigationPresenter), typeof(RemoveLockerPagesNotFilePushNavigationPresentationOptions));
            builder.RegisterTransientPresenterForPresentationOptions(typeof(RemoveLockerPagesNotLockerPagePushNavigationPresenter), typeof(RemoveLockerPagesNotLockerPagePushNavigationPresentationOptions));
            builder.RegisterTransientPresenterForPresentationOptions(typeof(RemoveLockerPagesNotRegisteredPagePushNavigationPresenter), typeof(RemoveLockerPagesNotRegisteredPagePushNavigationPresentationOptions));
            builder.RegisterTransientPresenterForPresentationOptions(typeof(RemoveLockerPagesPushPopupNavigationPresenter), typeof(RemoveLockerPagesPushPopupNavigationPresentationOptions));
        }
    }
}
