/*
 * Loads one app by its Guid, then fills the title and menu and swaps in a content view model for
 * the chosen URL. Init must run first: it supplies the Guid, the restored URL and any pending
 * link. LoadApp is the single loading path, reached by GetApp, GetAppCommand, the error view's
 * retry, and GoHome when nothing has loaded yet. Content is always replaced through ShowContent,
 * which cleans up the outgoing view model. NavigateToDeepLinkIfSet is separate from loading and
 * clears the pending link before acting on it.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Content;
using ZendaLio.Portable.ViewModels.Notification;
using ZendaLio.Portable.ViewModels.Planner;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// The shell of one app: its menu and the content shown beside it. GetApp loads the app and
    /// shows the content the shell was opened with (a restored page or a link), else the app's
    /// home; a link is followed once that content is on screen.
    /// </summary>
    public class AppViewModel : BaseViewModel, IAppViewModel, IBaseViewModel<AppNavParams>
    {
        private readonly ITabApiService _apiService;
        private readonly INavigationService _navigationService;
        private readonly IViewModelFactory _viewModelFactory;
        private readonly ILocalisationService _localisationService;
        private readonly ILockerAuthService _lockerAuthService;
        private readonly IInsightsService _insightsService;

        /// <summary>
        /// Set only by Init. Until Init runs it stays Guid.Empty, and that is what LoadApp
        /// requests.
        /// </summary>
        private Guid _appGuid;
        private App _app;
        private string _appStateUrl;
        private string _deepLinkUrl;
        private SocialComment _deepLinkComment;
        private ContentViewModel _contentViewModel;
        private ErrorContentViewModel _errorContentViewModel;
        /// <summary>
        /// Created inline so that LoadApp can call SetMenu before anything has assigned a menu.
        /// </summary>
        private MenuViewModel _menuViewModel = new MenuViewModel();

        public AppViewModel(
            ITabApiService apiService,
            INavigationService navigationService,
            IChangeableCommandFactory commandFactory,
            IViewModelFactory viewModelFactory,
            ILocalisationService localisationService,
            ILockerAuthService lockerAuthService,
            IInsightsService insightsService)
        {
            _apiService = apiService;
            _navigationService = navigationService;
            _viewModelFactory = viewModelFactory;
            _localisationService = localisationService;
            _lockerAuthService = lockerAuthService;
            _insightsService = insightsService;

            // Also used as the retry command of the error view. AppStateUrl is cleared only after
            // a successful fetch, so a retry after a failure still shows the restored page instead
            // of home.
            GetAppCommand = commandFactory.CreateAsync(() => LoadApp(null));
            GoHomeCommand = commandFactory.Create(GoHome);
            NavigateToPlannerCommand = commandFactory.CreateAsync(() => _navigationService.NavigateTo<PlannerViewModel>());
            NavigateToLockerCommand = commandFactory.CreateAsync(() => _lockerAuthService.NavigateToLocker());
        }

        public ICommand GetAppCommand { get; }

        public ICommand GoHomeCommand { get; }

        public ICommand NavigateToPlannerCommand { get; }

        public ICommand NavigateToLockerCommand { get; }

        public Guid AppGuid => _appGuid;

        public App App
        {
            get => _app;
            set => SetProperty(ref _app, value);
        }

        /// <summary>
        /// The content URL to show instead of the home page when the app is next loaded; used
        /// once.
        /// </summary>
        public string AppStateUrl
        {
            get => _appStateUrl;
            set => SetProperty(ref _appStateUrl, value);
        }

        public string DeepLinkUrl
        {
            get => _deepLinkUrl;
            set => SetProperty(ref _deepLinkUrl, value);
        }

        public SocialComment DeepLinkComment
        {
            get => _deepLinkComment;
            set => SetProperty(ref _deepLinkComment, value);
        }

        public ContentViewModel ContentViewModel
        {
            get => _contentViewModel;
            set => SetProperty(ref _contentViewModel, value);
        }

        /// <summary>
        /// Set instead of content when the app could not be loaded; its retry loads it again.
        /// </summary>
        public ErrorContentViewModel ErrorContentViewModel
        {
            get => _errorContentViewModel;
            set => SetProperty(ref _errorContentViewModel, value);
        }

        public MenuViewModel MenuViewModel
        {
            get => _menuViewModel;
            set => SetProperty(ref _menuViewModel, value);
        }

        /// <summary>
        /// Replaces everything shown before, wrapped in nothing: the shell has its own navigation
        /// for the content.
        /// </summary>
        public override IPresentationOptions GetPresentationOptions() => new SetMainPagePresentationOptions { WrapInNavigationContainer = false };

        /// <summary>
        /// A null argument leaves all earlier state as it was.
        /// </summary>
        public void Init(AppNavParams navigationParams)
        {
            if (navigationParams == null)
                return;

            _appGuid = navigationParams.AppGuid;
            AppStateUrl = navigationParams.AppState;
            DeepLinkUrl = navigationParams.DeepLinkUrl;
            DeepLinkComment = navigationParams.DeepLinkComment;
        }

        public void GetApp(string currentUrl = null)
        {
            // The task is not awaited. The continuation runs only if LoadApp itself faults; its
            // catch already handles fetch failures, so this catches anything thrown in that catch,
            // such as a failing Report.
            LoadApp(currentUrl).ContinueWith(t => _insightsService?.Report(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Follows the link the shell was opened with, once; a link the app cannot open is
        /// dropped. A link to a comment opens its content with the comment.
        /// </summary>
        public async Task NavigateToDeepLinkIfSet()
        {
            // Both values are taken and cleared before the first await, so a second call made
            // while navigation is still running finds nothing and returns. That is what makes the
            // link one-shot.
            var url = DeepLinkUrl;
            var comment = DeepLinkComment;
            DeepLinkUrl = null;
            DeepLinkComment = null;

            if (string.IsNullOrEmpty(url))
                return;

            // A link with a comment skips parsing and opens the details page with both. A URL that
            // ToolkitUrl cannot parse also falls through to that page.
            if (comment == null && ToolkitUrl.TryParse(url, out var toolkitUrl))
            {
                if (toolkitUrl.NotificationCenter)
                {
                    await _navigationService.NavigateTo<NotificationCenterViewModel, NotificationCenterNavParams>(new NotificationCenterNavParams { AppGuid = AppGuid });
                }
                else if (toolkitUrl.PlannerEventId.HasValue)
                {
                    await _navigationService.NavigateTo<PlannerEventDetailViewModel, PlannerEventDetailNavParams>(new PlannerEventDetailNavParams { EventId = toolkitUrl.PlannerEventId.Value });
                }
                else if (toolkitUrl.LockerFileId.HasValue || toolkitUrl.LockerSetupReset)
                {
                    // A setup reset with no file id passes null.
                    await _lockerAuthService.NavigateToLocker(toolkitUrl.LockerFileId);
                }
                else if (toolkitUrl.CommentId.HasValue)
                {
                    // A comment's link kept over the sign-in: its comment is fetched now.
                    await _navigationService.NavigateToComment(toolkitUrl, _apiService.GetSocialCommentForContentNoCaching(
                        Flurl.Url.Combine(Settings.TabApiUrl, toolkitUrl.ToApiUrlRelative(), "social"), toolkitUrl.CommentId.Value));
                }
                else if (toolkitUrl.ContentId.HasValue)
                {
                    await _navigationService.DeepLinkNavigateToContent(toolkitUrl);
                }

                // A parsed URL that matches none of the branches ends here, so it is dropped
                // without navigating.
                return;
            }

            await _navigationService.NavigateTo<AppDetailsViewModel, AppDetailsNavParams>(new AppDetailsNavParams
            {
                ContentUrl = url,
                SocialComment = comment
            });
        }

        public void Cleanup()
        {
            ContentViewModel?.Cleanup();
        }

        private async Task LoadApp(string currentUrl)
        {
            // The error view is cleared up front so that a retry hides the old error while it
            // loads.
            IsBusy = true;
            ErrorContentViewModel = null;

            try
            {
                // TakeLast(1) waits for the observable to complete and keeps only its final value.
                // An observable that completes without any value makes ToTask fail, and that
                // failure lands in the catch below.
                var app = await _apiService.GetApp(AppGuid).TakeLast(1).ToTask();
                App = app;
                Title = app?.Name;
                MenuViewModel.SetMenu(app?.MainMenu);

                // Priority is an explicit URL, then the restored page, then home. For example,
                // after Init with AppState "x", GetApp() shows "x"; a later GetAppCommand shows
                // home, because AppStateUrl was cleared.
                var contentUrl = currentUrl ?? AppStateUrl ?? app?.HomeUrl;
                AppStateUrl = null;
                ShowContent(contentUrl);
            }
            catch (Exception ex)
            {
                // The report is awaited before the error view is built. If Report throws, no error
                // view is set and the fault reaches GetApp's continuation.
                await _insightsService.Report(ex);
                ErrorContentViewModel = new ErrorContentViewModel
                {
                    ErrorTitle = _localisationService.Get(Localisation.General.Error),
                    ErrorMessage = _localisationService.Get(Localisation.Errors.ThisContentIsNotAvailableOfflinePleaseConnectAgainAndRetry),
                    RetryButtonText = _localisationService.Get(Localisation.General.Retry),
                    RetryCommand = GetAppCommand
                };
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void GoHome()
        {
            // Going home before the app has loaded starts a load instead, and that load shows home
            // or the restored page.
            if (App == null)
            {
                GetApp();
                return;
            }

            MenuViewModel.SelectedItem = null;
            ShowContent(App.HomeUrl);
        }

        private void ShowContent(string contentUrl)
        {
            // A null or empty URL keeps whatever is on screen; for example, an app without a
            // HomeUrl leaves the previous content in place.
            if (string.IsNullOrEmpty(contentUrl))
                return;

            // Cleanup runs on the outgoing view model before the property is replaced; after the
            // swap, this class holds no reference to it.
            ContentViewModel?.Cleanup();
            ContentViewModel = _viewModelFactory.CreateViewModel<AppDetailsViewModel, AppDetailsNavParams>(new AppDetailsNavParams
            {
                ContentUrl = contentUrl
            });
        }
    }
}
