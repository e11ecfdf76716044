/*
 * Turns a toolkit link into one navigation call, choosing the screen by which parts the link
 * carries. Link tests them in a fixed order: comment id first, then the notification, locker-file,
 * planner-event or locker-reset markers, then content id, then app guid. A link matching none of
 * these does nothing. The comment branch fetches the comment from a social endpoint built on the
 * configured tab API root. The marker branch picks an app from saved or running app state.
 */
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using System.Threading.Tasks;

namespace ZendaLio.Portable
{
    public sealed class DeepLinker : IDeepLinker
    {
        private readonly IAppConfigurationService _appConfigurationService;
        private readonly ITabApiService _apiService;
        private readonly INavigationService _navigationService;
        private readonly IAppStateService _appStateService;

        public DeepLinker(IAppConfigurationService appConfigurationService,
            ITabApiService apiService,
            INavigationService navigationService,
            IAppStateService appStateService)
        {
            _appConfigurationService = appConfigurationService;
            _apiService = apiService;
            _navigationService = navigationService;
            _appStateService = appStateService;
        }

        /// <summary>
        /// Joins the current configuration's tab API root with the link's relative path. Flurl's
        /// Combine manages the slash between the parts, so a root ending in '/' and a path starting
        /// with one don't double up.
        /// </summary>
        internal string ToolkitUrlToApiUrlAbsolute(ToolkitUrl url)
        {
            string relativeUrl = url.ToApiUrlRelative();

            return Flurl.Url.Combine(_appConfigurationService.GetCurrentConfiguration().Environment.TabApiUrl, relativeUrl);
        }

        /// <summary>
        /// Adds a social segment to the absolute API address; the comment fetch in Link uses this
        /// as its endpoint.
        /// </summary>
        internal string ToolkitUrlToSocialApiUrlAbsolute(ToolkitUrl url)
        {
            string apiUrlAbsolute = ToolkitUrlToApiUrlAbsolute(url);

            return Flurl.Url.Combine(apiUrlAbsolute, @"/social/");
        }

        public async Task Link(ToolkitUrl toolkitUrl)
        {
            // A null link is ignored rather than thrown on.
            if (toolkitUrl == null)
            {
                return;
            }

            if (toolkitUrl.CommentId.HasValue)
            {
                _apiService.ToolkitUrl = toolkitUrl;
                // Awaited before navigating; a null comment sends the link to the build screen
                // below.
                var socialComment = await _apiService.GetSocialCommentForContentNoCaching(
                    ToolkitUrlToSocialApiUrlAbsolute(toolkitUrl),
                    toolkitUrl.CommentId.Value);

                // A comment that is found opens inside lorbedor only when the link also names an
                // app. Otherwise the build screen gets the whole link.
                if (socialComment != null &&
                    toolkitUrl.AppGuid.HasValue)
                {
                    // Here the absolute API address is passed as DeepLinkUrl, together with the
                    // fetched comment.
                    await _navigationService.NavigateTo<AppViewModel, AppNavParams>(
                        new AppNavParams
                        {
                            AppGuid = toolkitUrl.AppGuid.Value,
                            DeepLinkUrl = ToolkitUrlToApiUrlAbsolute(toolkitUrl),
                            DeepLinkComment = socialComment
                        });
                }
                else
                {
                    await _navigationService.NavigateTo<BuildViewModel, BuildNavParams>(new BuildNavParams
                    {
                        ToolkitUrl = toolkitUrl
                    });
                }
            }
            else if ((toolkitUrl.NotificationCenter || toolkitUrl.LockerFileId.HasValue || toolkitUrl.PlannerEventId.HasValue || toolkitUrl.LockerSetupReset))
            {
                // These links need an app to open in. Lorbedor from the saved state comes first,
                // then the running app's guid.
                var appState = await _appStateService.RetrieveState();
                // The fallback applies when nothing is saved or the saved guid is empty. A running
                // guid then replaces the state with a new object that carries only that guid.
                if (appState == null || appState.AppGuid == System.Guid.Empty)
                {
                    var lastGuid = _appStateService.GetRunningAppGuid();
                    if (lastGuid.HasValue)
                    {
                        appState = new AppState { AppGuid = lastGuid.Value };
                    }
                }

                // An empty guid counts as no app, so the link falls back to lorbedor library and
                // carries the link there.
                if (appState != null && System.Guid.Empty != appState.AppGuid)
                {
                    // Unlike the comment branch, this passes the link's raw Url rather than the
                    // absolute API address.
                    await _navigationService.NavigateTo<AppViewModel, AppNavParams>(new AppNavParams
                    {
                        AppGuid = appState.AppGuid,
                        DeepLinkUrl = toolkitUrl.Url
                    });
                }
                else
                {
                    await _navigationService.NavigateTo<AppLibraryViewModel, AppLibraryNavParams>(new AppLibraryNavParams
                    {
                        ToolkitUrl = toolkitUrl
                    });
                }
            }
            else if (toolkitUrl.ContentId.HasValue)
            {
                // Content links go whole to the navigation service's content deep-link method.
                await _navigationService.DeepLinkNavigateToContent(toolkitUrl);
            }
            else if (toolkitUrl.AppGuid.HasValue)
            {
                // This is the last case: the app opens with no deep-link data. A link that also
                // has a comment id or one of the markers never gets here, because those checks run
                // first.
                await _navigationService.NavigateTo<AppViewModel, AppNavParams>(new AppNavParams
                {
                    AppGuid = toolkitUrl.AppGuid.Value
                });
            }
        }
    }
}
