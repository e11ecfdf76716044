/*
 * After the main page is replaced, resumes a navigation that an earlier run marked as failed. The
 * persisted flag HasFailedNavigation gates the work, and the saved app state supplies the content
 * URL and app guid. Open popups and modals are cleared on the main thread first. The content then
 * opens either directly in app details or through the app view model, depending on the current
 * main page.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Portable;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Storage;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.Forms;

namespace ZendaLio.Forms.Presentation
{
    public class SetMainPageFailedCatchNavigationPresenter : SetMainPagePresenter
    {
        private readonly INavigationService _navigationService;
        private readonly IMainThreadService _mainThreadService;
        private readonly IAppStateService _appStateService;
        private readonly ICacheContext _cacheContext;

        public SetMainPageFailedCatchNavigationPresenter(
            IBackgroundAudioService backgroundAudioService, 
            INavigationService navigationService, 
            IMainThreadService mainThreadService, 
            IAppStateService appStateService, 
            ICacheContext cacheContext) : base(backgroundAudioService)
        {
            _navigationService = navigationService;
            _mainThreadService = mainThreadService;
            _appStateService = appStateService;
            _cacheContext = cacheContext;
        }

        protected override async Task HandlePostPresent(Page page, INavigation navigation, ITabPopupNavigation popupNavigation)
        {
            await base.HandlePostPresent(page, navigation, popupNavigation);

            if (_cacheContext.PersistedCache.Get("HasFailedNavigation", false))
            {
                // The flag is cleared before anything else, so the recovery runs once even if a
                // later step throws.
                _cacheContext.PersistedCache.Set("HasFailedNavigation", false);

                AppState appState = await _appStateService.RetrieveState();
                // The state is read and then cleared, so it is used once; a null state or an empty
                // ContentUrl ends the recovery here.
                await _appStateService.ClearState();

                if (appState != null && !string.IsNullOrEmpty(appState.ContentUrl))
                {
                    // Clearing happens on the main thread, and the completion source lets this
                    // method wait until the popups and every modal are popped, without animation,
                    // before navigating.
                    if (_navigationService.GetModalStackCount() > 0)
                    {
                        var modalsCleared = new TaskCompletionSource<bool>();

                        _mainThreadService.BeginInvokeOnMainThread(async () =>
                        {
                            if (popupNavigation.PopupStackCount() > 0)
                            {
                                await popupNavigation.PopAllAsync(false);
                            }

                            // The null-conditional checks stop the loop when navigation or its
                            // modal stack is missing, because a null Count compares false.
                            while (navigation?.ModalStack?.Count > 0)
                            {
                                await navigation.PopModalAsync(false);
                            }

                            modalsCleared.SetResult(true);
                        });

                        await modalsCleared.Task;
                    }

                    // With an empty app guid, the details page opens directly with the content
                    // URL.
                    if (appState.AppGuid == Guid.Empty)
                    {
                        await _navigationService.NavigateTo<AppDetailsViewModel, AppDetailsNavParams>(new AppDetailsNavParams() { ContentUrl = appState.ContentUrl });
                    }
                    else
                    {
                        // Lorbedor page is opened first when the main page isn't an app view model
                        // or shows a different app. Otherwise the details open within the current
                        // app.
                        if (!(Xamarin.Forms.Application.Current.MainPage.BindingContext is IAppViewModel appVm) || (appVm?.App?.Guid != appState.AppGuid && appState.AppGuid != Guid.Empty))
                        {
                            // The app guid and the content URL go to the app view model as a deep
                            // link.
                            await _navigationService.NavigateTo<AppViewModel, AppNavParams>(new AppNavParams() { AppGuid = appState.AppGuid, DeepLinkUrl = appState.ContentUrl });
                        }
                        else
                        {
                            await _navigationService.NavigateTo<AppDetailsViewModel, AppDetailsNavParams>(new AppDetailsNavParams() { ContentUrl = appState.ContentUrl });
                        }
                    }
                }
            }
        }
    }
}
