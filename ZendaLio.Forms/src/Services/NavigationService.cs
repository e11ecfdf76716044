/*
 * Maps view keys to page types and drives Xamarin.Forms navigation for them. Public entry points
 * build a page through the view factory on the main thread, then replace the application's main
 * page, push onto the current stack, push a modal, or push a Rg popup. Each UI step is marshalled
 * with Device.BeginInvokeOnMainThread and bridged back through a TaskCompletionSource, so awaiting
 * a method waits for the UI work. The static Navigation property picks the stack to act on from
 * whatever the main page currently is. Open popups are counted in _overlayModalCount, which
 * GetModalStackCount adds to the Forms modal count and the deep-link path uses to decide whether
 * overlays must be cleared.
 */
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ZendaLio.Forms.Factories;
using ZendaLio.Forms.Views;
using ZendaLio.Forms.Views.ForgotPassword;
using ZendaLio.Forms.Views.Onboarding;
using ZendaLio.Forms.Views.TELVIDOR;
using ZendaLio.Portable;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;

namespace ZendaLio.Forms.Services
{
    public partial class NavigationService : INavigationService
    {
        private IViewFactory _viewFactory;
        private IInsightsService _insightsService;
        private ICacheService _cacheService;
        private IAppStateService _appStateService;
        private ICacheContext _cacheContext;
        private IPopupNavigation _popupNavigation;
        private readonly IBackgroundAudioService _backgroundAudioService;

        /// <summary>
        /// Lookup from ViewKey to the concrete page type used by CreatePage; a key with no entry
        /// here, such as ViewKey.None, makes the indexer throw KeyNotFoundException to the caller.
        /// </summary>
        private static readonly Dictionary<ViewKey, Type> pages;
        private static INavigation _internalNavigation;

        /// <summary>
        /// Number of popup overlays opened through this service: set to 1 on every push because a
        /// push first clears existing popups, decremented but kept at 0 or above on pop, and reset
        /// to 0 when deep-link navigation clears overlays.
        /// </summary>
        private volatile int _overlayModalCount;

        /// <summary>
        /// Used only as the animate flag when pushing popups; Forms pushes and pops use the library
        /// defaults or explicit false.
        /// </summary>
        public bool ShouldAnimate { get; set; }

        /// <summary>
        /// Every navigation call goes through this getter, so it is re-evaluated each time and
        /// follows the page the user is currently on.
        /// </summary>
        public static INavigation Navigation
        {
            get
            {
                var mainPage = Application.Current.MainPage;

                // the navigation stack gets new pages pushed on top or even places that instance, when the user
                // selects (on Android the 3 dots on top right of the screen) the first layer. So we need to get the current stack
                if (mainPage is MasterDetailPage page1)
                    return page1.Detail.Navigation;
                // A NavigationPage whose current page is a MasterDetailPage yields the detail's
                // navigation, which is null when Detail is null.
                if (mainPage is NavigationPage { CurrentPage: MasterDetailPage page2 })
                    return page2.Detail?.Navigation;
                // Any other main page uses its own Navigation.
                return mainPage.Navigation;
            }
            set
            {
                _internalNavigation = value;
            }
        }

        /// <summary>
        /// Runs once per process before first use, so the map is shared by every instance; each key
        /// appears once, so a duplicate added here would throw at type initialisation.
        /// </summary>
        static NavigationService()
        {
            pages = new Dictionary<ViewKey, Type>
            {
                { ViewKey.Login, typeof(LoginPage) },
                { ViewKey.AppLibrary, typeof(AppLibraryPage) },
                { ViewKey.AppMaster, typeof(AppMasterPage) },
                { ViewKey.AppDetails, typeof(AppDetailsPage) },
                { ViewKey.Settings, typeof(SettingsPage) },
                { ViewKey.ForgotPassword, typeof(ForgotPasswordPage) },
                { ViewKey.ChangePassword, typeof(ChangePasswordPage) },
                { ViewKey.UserProfile, typeof(UserProfilePage) },
                { ViewKey.Register, typeof(RegisterPage) },
                { ViewKey.PostForm, typeof(PostFormPage) },
                { ViewKey.BuildLoad, typeof(BuildLoadPage) },
                { ViewKey.ExternalLoginProviders, typeof(ExternalLoginProvidersPage) },
                { ViewKey.TELVIDORRegistration, typeof(TELVIDORRegistrationPage) },
                { ViewKey.TELVIDORForgotPassword, typeof(TELVIDORForgotPasswordPage) },
                { ViewKey.TELVIDORForgotPasswordConfirmation, typeof(TELVIDORForgotPasswordConfirmationPage) },
                { ViewKey.HtmlInfo, typeof(HtmlInfoPage) },
                { ViewKey.TermsOverlay, typeof(TermsOverlayPage) },
                { ViewKey.UserList, typeof(UserListPage) },
                { ViewKey.NotificationCenter, typeof(NotificationCenter) },
                { ViewKey.PeopleDirectory, typeof(PeopleDirectory) },
                { ViewKey.Contact, typeof(ContactPage) },
                { ViewKey.Welcome, typeof(WelcomePage) },
                { ViewKey.NewUserRegistration, typeof(NewUserRegistrationPage) },
                { ViewKey.NewPassword, typeof(NewPasswordPage) },
                { ViewKey.SetMobileRecovery, typeof(SetMobileRecoveryPage) },
                { ViewKey.OnboardingSuccess, typeof(OnboardingSuccessPage) },
                { ViewKey.MobileConfirmation, typeof(MobileConfirmationPage) },
                { ViewKey.MixedForgotPassword, typeof(MixedForgotPasswordPage) },
                { ViewKey.PasswordRecoveryResult, typeof(PasswordRecoveryResultPage) },
                { ViewKey.Permissions, typeof(PermissionsPage) },
            };
        }

        /// <summary>
        /// Pages are constructed on the main thread and handed back through the completion source;
        /// the parameters are forwarded unchanged to the view factory, which receives the mapped
        /// page type.
        /// </summary>
        private async Task<Page> CreatePage(ViewKey pageKey, params object[] parameter)
        {
            var pageCreated = new TaskCompletionSource<Page>();

            Device.BeginInvokeOnMainThread(() =>
            {
                var page = (Page)_viewFactory.CreateView(pages[pageKey], parameter);
                pageCreated.SetResult(page);
            });

            return await pageCreated.Task;
        }

        /// <summary>
        /// Pops levels pages in total: levels - 1 pages just below the top are removed first, then
        /// the top is popped so only one transition is animated. With stack A,B,C,D and levels 3, C
        /// then B are removed at index Count - 2, leaving A,D, and the pop shows A. A levels value
        /// of 1 or less removes nothing and pops once.
        /// </summary>
        public Task GoBack(bool ensureRefresh = false, int levels = 1)
        {
            var navigationCompleted = new TaskCompletionSource<bool>();

            _backgroundAudioService.Stop();

            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    int removesCount = levels - 1;

                    for (int i = 0; i < removesCount; i++)
                        Navigation.RemovePage(Navigation.NavigationStack.ElementAt(Navigation.NavigationStack.Count - 2));

                    await Navigation.PopAsync();
                }
                finally
                {
                    // Completing in finally means an awaiting caller resumes even when a removal
                    // or the pop throws.
                    navigationCompleted.SetResult(true);
                }
            });

            // The refresh runs after navigation completes and only calls HandleAppearing when the
            // main page is an AppMasterPage whose Detail is a NavigationPage currently showing an
            // AppDetailsPage; any other shape does nothing. The returned task does not wait for
            // this refresh.
            if (ensureRefresh)
            {
                navigationCompleted.Task.ContinueWith(boolTask =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        (((Application.Current?.MainPage as AppMasterPage)
                            ?.Detail as NavigationPage)
                            ?.CurrentPage as AppDetailsPage)
                            ?.HandleAppearing();
                    });
                });
            }

            return navigationCompleted.Task;
        }

        /// <summary>
        /// Decides per key whether the new page replaces Application.Current.MainPage, possibly
        /// wrapped in a TabNavigationPage, is pushed as a modal, or is pushed onto the current
        /// stack.
        /// </summary>
        private async Task NavigateTo(ViewKey pageKey, Page page, params object[] parameter)
        {
            var navigationCompleted = new TaskCompletionSource<bool>();

            _backgroundAudioService.Stop();

            Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        //we will set the MainPage to avoid showing bars for pages that don't have to, this could be fixed by changing a lot of flag inside each view similar to
                        //what we did on login page with IsLoggingPage

                        switch (pageKey)
                        {
                            case ViewKey.AppMaster:
                                // Lorbedor master page becomes the main page directly, without a
                                // wrapping navigation page.
                                Application.Current.MainPage = page;
                                break;
                            case ViewKey.TELVIDORRegistration:
                                Application.Current.MainPage = new TabNavigationPage(page);
                                break;
                            case ViewKey.HtmlInfo:
                                await Navigation.PushModalAsync(new CustomNavigationPage(page));
                                break;
                            case ViewKey.NewPassword:
                            case ViewKey.SetMobileRecovery:
                                // These two keys require the first parameter to be an
                                // OnboardingViewType; the Onboarding value starts a fresh root,
                                // any other value pushes onto the existing flow.
                                if ((OnboardingViewType)parameter[0] == OnboardingViewType.Onboarding)
                                {
                                    Application.Current.MainPage = new TabNavigationPage(page);
                                }
                                else
                                {
                                    await Navigation.PushAsync(page);
                                }
                                break;
                            case ViewKey.AppLibrary:
                            case ViewKey.BuildLoad:
                                Application.Current.MainPage = new TabNavigationPage(page);
                                break;
                            case ViewKey.Login:
                                var isLoggedOutCall = false;
                                // Only a second parameter equal to ForcePush pushes
                                // the login page onto the existing stack; every other call makes
                                // login the new main page.
                                if (parameter.Length > 1 && parameter[1] is NavigationOverride navigationOverride && navigationOverride == NavigationOverride.ForcePush)
                                {
                                    isLoggedOutCall = true;
                                }

                                if (isLoggedOutCall)
                                {
                                    await Navigation.PushAsync(page);
                                }
                                else
                                {
                                    Application.Current.MainPage = new TabNavigationPage(page);
                                }
                                break;
                            default:
                                await Navigation.PushAsync(page);
                                break;
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // When a push is refused with InvalidOperationException, the page becomes
                        // the main page instead; other exceptions are not caught here.
                        Application.Current.MainPage = page;
                    }
                    finally
                    {
                        // Completing in finally releases the awaiting caller whatever branch ran.
                        navigationCompleted.SetResult(true);
                    }

                });

            await navigationCompleted.Task;
        }

        /// <summary>
        /// Public entry: ViewKey.None is ignored, and for the three app-related keys a pending
        /// failed-navigation restore may replace the requested page before one is created.
        /// </summary>
        public async Task NavigateTo(ViewKey pageKey, params object[] parameter)
        {
            if (pageKey == ViewKey.None) return;

            if (pageKey == ViewKey.AppDetails || pageKey == ViewKey.AppMaster || pageKey == ViewKey.AppLibrary)
            {
                try
                {
                    // check if we have to restore an app before any navigation happens
                    if (await _cacheService.GetObject<bool>("HasFailedNavigation"))
                    {
                        // The flag is reset and the saved state cleared before navigating, so a
                        // restore is attempted at most once per stored failure.
                        await _cacheService.InsertObject<bool>("HasFailedNavigation", false);
                        AppState appState = await _appStateService.RetrieveState();
                        await _appStateService.ClearState();

                        // The saved content wins only for calls with fewer than two parameters:
                        // NavigateTo(AppDetails, url) is redirected to the saved content, while
                        // NavigateToComment's NavigateTo(AppDetails, url, comment) keeps its own
                        // target.
                        if (parameter.Length < 2 && appState != null && !string.IsNullOrEmpty(appState.ContentUrl))
                        {
                            await NavigateToContentInApp(appState.AppGuid, appState.ContentUrl);
                            return;
                        }
                    }
                }
                catch (KeyNotFoundException)
                {
                }
            }

            // A KeyNotFoundException from the cache lookup above means no flag has been stored and
            // is treated as nothing to restore; page creation happens outside that try, so an
            // unmapped key still throws.
            var page = await CreatePage(pageKey, parameter);


            await NavigateTo(pageKey, page, parameter);
        }

        /// <summary>
        /// Pushes a single modal: any modals already open are popped first, then the new page is
        /// pushed, and the call returns once the push completes. Navigated is not raised here.
        /// </summary>
        public async Task PushModal(ViewKey pageKey, params object[] parameter)
        {
            var page = await CreatePage(pageKey, parameter);

            //we need to encapsulate in a navigation page so the navigation ToolBar works
            if (pageKey == ViewKey.UserList || pageKey == ViewKey.Contact)
            {
                page = new TabNavigationPage(page);
            }

            var navigationCompleted = new TaskCompletionSource<bool>();

            Device.BeginInvokeOnMainThread(async () =>
            {
                // Popping first makes the new modal replace what was open instead of stacking on
                // top of it.
                await PopAllModals();

                await Navigation.PushModalAsync(page);
                navigationCompleted.SetResult(true);
            });

            await navigationCompleted.Task;
        }

        /// <summary>
        /// Does nothing on an empty modal stack; Navigated is raised only after a modal was
        /// actually popped.
        /// </summary>
        public async Task CloseModal()
        {
            if (Navigation.ModalStack.Count > 0)
            {
                await Navigation.PopModalAsync();
                OnNavigated(new NavigatedEventArgs());
            }
        }

        /// <summary>
        /// The counter is decremented and clamped at 0 before the pop, and Navigated is raised
        /// before the popup closes; any exception from the pop is swallowed, leaving the counter
        /// already decremented.
        /// </summary>
        public async Task PopPopupAsync()
        {
            try
            {
                _overlayModalCount--;
                _overlayModalCount = Math.Max(0, _overlayModalCount);
                OnNavigated(new NavigatedEventArgs());
                await _popupNavigation.PopAsync(true);
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// The page is built before switching to the main thread; existing popups are removed
        /// without animation so only one overlay is open, and the counter is set to 1 accordingly.
        /// </summary>
        public async Task PushPopupAsync(ViewKey pageKey, params object[] parameter)
        {
            var navigationCompleted = new TaskCompletionSource<bool>();

            var page = await CreatePage(pageKey, parameter);

            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    if (_overlayModalCount > 0)
                    {
                        await _popupNavigation.PopAllAsync(false);
                    }
                    _overlayModalCount = 1;
                    // A page that is not a PopupPage becomes null here, and the resulting failure
                    // is handled by the catch below.
                    var popupPage = page as PopupPage;
                    await _popupNavigation.PushAsync(popupPage, ShouldAnimate);
                    navigationCompleted.SetResult(true);
                }
                catch
                {
                    // A failure only ends the wait: the returned Task completes normally, so
                    // callers cannot tell it from success.
                    navigationCompleted.SetResult(false);
                }
            });
            
            await navigationCompleted.Task;
        }

        public int GetModalStackCount()
        {
            // Counts Forms modals plus tracked popups; one modal page with one open popup gives 2.
            return Navigation.ModalStack.Count + _overlayModalCount;
        }

        public event EventHandler<NavigatedEventArgs> Navigated;

        /// <summary>
        /// CloseModal and PopPopupAsync raise this after closing a modal or while closing a popup.
        /// </summary>
        protected void OnNavigated(NavigatedEventArgs e) => Navigated?.Invoke(this, e);


        /// <summary>
        /// Clears every overlay first, without animation, so deep-linked content is not hidden
        /// behind a popup or modal, then chooses the target from appGuid and contentUrl.
        /// </summary>
        private async Task NavigateToContentInApp(Guid? appGuid, string contentUrl)
        {
            var modalsCleared = new TaskCompletionSource<bool>();

            if (GetModalStackCount() > 0)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    if (_overlayModalCount > 0)
                    {
                        await _popupNavigation.PopAllAsync(false);
                        _overlayModalCount = 0;
                    }

                    // Modals are popped one at a time until the stack is empty, each pop awaited
                    // before the next.
                    while (Navigation.ModalStack.Count > 0)
                    {
                        await Navigation.PopModalAsync(false);
                    }

                    modalsCleared.SetResult(true);
                });

                await modalsCleared.Task;

            }

            if (string.IsNullOrEmpty(contentUrl))
            {
                // A null or empty GUID with no content URL leads nowhere, so nothing is navigated.
                if (appGuid != Guid.Empty && appGuid != null)
                {
                    await NavigateTo<AppViewModel, AppNavParams>(new AppNavParams { AppGuid = appGuid.Value });
                }
            }
            else
            {
                if (appGuid != Guid.Empty && appGuid != null)
                {
                    // The current app is read from the main page's binding context; a main page
                    // bound to anything other than an AppViewModel counts as no current app.
                    var currentAppViewModel = Application.Current.MainPage.BindingContext as AppViewModel;

                    // A different or unknown current app means loading lorbedor master with the
                    // content URL; the same app only needs its details page.
                    if (currentAppViewModel == null || (currentAppViewModel.App?.Guid != appGuid))
                    {
                        await NavigateTo<AppViewModel, AppNavParams>(new AppNavParams { AppGuid = appGuid.Value, DeepLinkUrl = contentUrl });
                    }
                    else
                    {
                        await NavigateTo(ViewKey.AppDetails, contentUrl);
                    }
                }
                else
                {
                    // Content without an app GUID opens directly in the details page of whatever
                    // app is current.
                    await NavigateTo(ViewKey.AppDetails, contentUrl);
                }
            }
        }


        /// <summary>
        /// Runs on a pool thread and then marshals to the main thread; the returned task completes
        /// once the chosen navigation finishes or fails, and never faults on navigation errors. A
        /// null URL completes immediately.
        /// </summary>
        public Task DeepLinkNavigateToContent(ToolkitUrl toolkitUrl)
        {
            return Task.Run(async () =>
            {
                var completionSource = new TaskCompletionSource<bool>();

                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        if (toolkitUrl == null)
                        {
                            completionSource.TrySetResult(true);
                            return;
                        }

                        // if there's no login, lorbedor is not loaded, so we have to login/signup first
                        if (_cacheContext.InMemoryCache.Get("Token") == null)
                        {
                            // Without a Token entry in the in-memory cache, the build flow is
                            // entered with the URL carried in its nav params so it can be resumed
                            // after sign-in.
                            await NavigateTo<BuildViewModel, BuildNavParams>(new BuildNavParams { ToolkitUrl = toolkitUrl }).ConfigureAwait(false);
                            completionSource.TrySetResult(true);
                            return;
                        }

                        // no content id given, so we just go to lorbedor
                        if (toolkitUrl.ContentId == null)
                        {
                            await NavigateToContentInApp(toolkitUrl.AppGuid, null);
                            completionSource.TrySetResult(true);
                            return;
                        }

                        // we have a content id, so we should load the content in lorbedor
                        await NavigateToContentInApp(toolkitUrl.AppGuid, toolkitUrl.ToApiUrlRelative());
                        completionSource.TrySetResult(true);
                    }
                    catch
                    {
                        //lorbedor was possibly on a deep linked content already, so deep linking does not work as expected
                        completionSource.TrySetResult(false);
                    }
                });

                await completionSource.Task;
            });
        }

        public Task PopToRoot()
        {
            // Acts on whichever stack the Navigation getter resolves at the moment of the call.
            return Navigation.PopToRootAsync();
        }

        public bool IsOnRootPage()
        {
            // A stack with zero or one page counts as the root.
            return Navigation.NavigationStack.Count <= 1;
        }

        public void NavigateToAppHome()
        {
            // Only an AppMasterPage main page can go home; with any other main page this does
            // nothing.
            if (Application.Current.MainPage is AppMasterPage page) page.ViewModel.GoHomeCommand.Execute(null);
        }

        public void HandleNewContent()
        {
            // New content only stops background audio, as going back and forward navigation do
            // before they start.
            _backgroundAudioService.Stop();
        }

        public async Task NavigateToComment(ToolkitUrl toolkitUrl, Task<SocialComment> focusCommentTask)
        {
            // The API base URL and the toolkit path are joined to form the content address for the
            // details page, with one slash between them.
            var appUrl = Flurl.Url.Combine(Settings.TabApiUrl, toolkitUrl.ToApiUrlRelative());

            // The comment is awaited before navigating, so the details page receives the comment
            // itself; one that the server doesn't have leaves the link to open its content.
            var commentToFocus = await focusCommentTask;
            // A null comment falls back to the normal deep-link path for the same URL instead of
            // opening the details page with nothing to focus.
            if (commentToFocus == null)
            {
                await DeepLinkNavigateToContent(toolkitUrl);
                return;
            }

            // Passing the URL and the comment as two parameters also keeps a pending
            // failed-navigation restore from overriding this target.
            await NavigateTo(ViewKey.AppDetails, appUrl, commentToFocus);
        }

        /// <summary>
        /// Snapshots the modal stack with ToList and starts one PopModalAsync per modal without
        /// awaiting each, then waits for them all; it touches Forms navigation, so PushModal calls
        /// it on the main thread.
        /// </summary>
        private Task PopAllModals()
        {
            var popTasks = new List<Task>();
            Navigation.ModalStack.ToList().ForEach(m => popTasks.Add(Navigation.PopModalAsync()));
            return Task.WhenAll(popTasks);
        }
    }
}
