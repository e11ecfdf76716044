/*
 * Adds a one-time recovery step to push presentation. After a page is shown, if the persisted
 * cache flags a failed navigation, the saved app state is read and cleared, open popups and modals
 * are dismissed, and the app navigates again to the saved content. The flag is reset before any
 * await, so later presentations skip the recovery.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Services;
using Xamarin.Forms;
using ZendaLio.Portable.ViewModels.Content;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable;

namespace ZendaLio.Forms.Presentation
{
    public class PushFailedCatchNavigationPresenter : PushNavigationPresenter
    {
        INavigationService _navigationService;
        IMainThreadService _mainThreadService;
        IAppStateService _appStateService;
        ICacheContext _cacheContext;

        public PushFailedCatchNavigationPresenter(IBackgroundAudioService backgroundAudioService
            , INavigationService navigationService
            , IMainThreadService mainThreadService
            , IAppStateService appStateService
            , ICacheContext cacheContext)
            : base(backgroundAudioService)
        {
            _navigationService = navigationService;
            _mainThreadService = mainThreadService;
            _appStateService = appStateService;
            _cacheContext = cacheContext;
        }

        protected override async Task HandlePostPresent(Page page, INavigation navigation, ITabPopupNavigation popupNavigation)
        {
            await base.HandlePostPresent(page, navigation, popupNavigation);

            if (_cacheContext.PersistedCache.Get("HasFailedNavigation", false) == true)
            {
                _cacheContext.PersistedCache.Set("HasFailedNavigation", false);

                // The state is cleared right after it is read, so only this one attempt uses it,
                // even when it has no content URL.
                var cachedAppState = await _appStateService.RetrieveState();

                await _appStateService.ClearState();

                if (cachedAppState == null || string.IsNullOrEmpty(cachedAppState.ContentUrl)) return;

                // Popups and modals are dismissed on the main thread. The TaskCompletionSource
                // lets this method wait until that work finishes before it navigates.
                if (_navigationService.GetModalStackCount() > 0)
                {
                    var modalsCleared = new TaskCompletionSource<bool>();

                    _mainThreadService.BeginInvokeOnMainThread(async () =>
                    {
                        if (popupNavigation.PopupStackCount() > 0)
                        {
                            await popupNavigation.PopAllAsync(false);
                        }

                        // Modals are popped one at a time, without animation, until the stack is
                        // empty. If navigation is null, the null-conditional comparison is false
                        // and the loop never runs.
                        while (navigation?.ModalStack?.Count > 0)
                        {
                            await navigation.PopModalAsync(false);
                        }

                        modalsCleared.SetResult(true);
                    });

                    await modalsCleared.Task;
                }

                // With an empty app GUID only the content URL is used, and the details view opens.
                if (cachedAppState.AppGuid == Guid.Empty)
                {
                    await _navigationService.NavigateTo<AppDetailsViewModel, AppDetailsNavParams>(
                        new AppDetailsNavParams()
                        {
                            ContentUrl = cachedAppState.ContentUrl
                        });
                }
                else
                {
                    // The app view opens with the URL as a deep link when the main page isn't
                    // bound to an IAppViewModel or shows another app. For example, a saved GUID A
                    // while the tab view holds app B takes this branch, but a tab view already on
                    // app A falls through to the details view.
                    if (!(Application.Current.MainPage.BindingContext is IAppViewModel tabVm)
                        || (tabVm.App?.Guid != cachedAppState.AppGuid
                            && cachedAppState.AppGuid != Guid.Empty))
                    {
                        await _navigationService.NavigateTo<AppViewModel, AppNavParams>(
                        new AppNavParams()
                        {
                            AppGuid = cachedAppState.AppGuid,
                            DeepLinkUrl = cachedAppState.ContentUrl
                        });

                        return;
                    }

                    await _navigationService.NavigateTo<AppDetailsViewModel, AppDetailsNavParams>(
                        new AppDetailsNavParams()
                        {
                            ContentUrl = cachedAppState.ContentUrl
                        });
                }
            }
        }
    }
}
