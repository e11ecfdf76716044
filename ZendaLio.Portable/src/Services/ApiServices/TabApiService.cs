/*
 * Client for the Tab API and its locker endpoints. Most calls go through one HttpClient. Its
 * handler retries some unauthorized requests once with a fresh token, and a per-request callback
 * stamps the bearer token and workspace name. Reads mostly return observables from the secure or
 * unsecured HTTP cache that emit a cached value and then the latest one. Writes send requests
 * directly and map status codes into result types. The in-memory "Token" cache entry is the shared
 * state: login methods write it, ApplyDynamicHeaders reads it, and GetNewToken renews it by
 * logging in again under a process-wide lock with a ten-second throttle. Form posting uploads
 * attached media in pairs first and posts the form only once every file has an uploaded URI.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Flurl;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Feeds;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Acknowledgements;
using ZendaLio.Portable.Models.FormElements.Common;
using ZendaLio.Portable.Models.Locker;
using ZendaLio.Portable.Models.Notification;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Models.Search;
using ZendaLio.Portable.Services.Storage;

namespace ZendaLio.Portable.Services.ApiServices
{
    /// <summary>
    /// Builds on FileApiService, whose constructor receives the secure cache, cache context,
    /// failed-authorization handler and progress handler factory. Reads use _insecureCache for
    /// builds, branding, localisation, external logins and images, and _secureCache for the rest.
    /// </summary>
    public class TabApiService : FileApiService, ITabApiService
    {
        /// <summary>
        /// Compared for exact equality with the error_description of a failed locker token request.
        /// A match triggers a token renewal and a repeat of the request in
        /// GetLockerTokenWithPasscode.
        /// </summary>
        private const string TokenInvalidErrorDescriptionComparison = "Token could not be validated";
        /// <summary>
        /// Number of media files PostForm uploads at once. Each batch is awaited in full before the
        /// next starts, so 5 files go up as 2, then 2, then 1.
        /// </summary>
        private static readonly int _batchAmount = 2;
        /// <summary>
        /// Static, so every instance shares it. GetNewToken runs its re-login inside it, so
        /// concurrent 401s queue here instead of each starting its own login.
        /// </summary>
        private static readonly SemaphoreLocker _semaphoreLocker = new SemaphoreLocker();
        /// <summary>
        /// Static like _oAuthService, and reassigned by every constructor, so all instances use the
        /// services passed to the most recently built one.
        /// </summary>
        private static IInsightsService _insightsService;
        private static IOAuthService _oAuthService;
        /// <summary>
        /// Used for Tab and locker calls. Its pipeline is UnauthorizedResponseMessageHandler over
        /// the injected handler, and its base address comes from the environment's TabApiUrl, so
        /// relative paths resolve against it.
        /// </summary>
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Unsecured cache behind GetBuild, GetOrganizationBranding, GetLocalisation,
        /// GetExternalLogins and GetImage.
        /// </summary>
        private readonly IHttpCache _insecureCache;

        private readonly IElnoNixService _elnoNixService;
        private readonly IDiskStorageService _persistedCacheService;
        private readonly IAccountStore _accountStore;
        private readonly IWeakConnectivity _connectivityService;
        private readonly IPreFetcherFactory _preFetcherFactory;
        private readonly ILocalisationStore _localisedStrings;
        private readonly ILocalise _localise;
        private readonly IFeedParser _feedParser;
        private readonly ICacheContext _cacheContext;
        private readonly IHttpWebRequestFactory _httpWebRequestFactory;
        private readonly ImageHttpClient _imageHttpClient;
        /// <summary>
        /// Shared by every upload of the current PostForm. CancelUploads cancels it and swaps in a
        /// new source, so later posts start with an uncancelled token.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Unix seconds of the last re-login GetNewToken attempted; zero means none yet. It is read
        /// and written only inside _semaphoreLocker.
        /// </summary>
        private double _lastGetNewTokenResetTime;
        /// <summary>
        /// Locker API root: the environment's LockerApiUrl with LockerApiService.ApiPath appended.
        /// Locker endpoints are combined onto it but are still sent through _httpClient.
        /// </summary>
        private string _lockerBaseAddress;

        /// <summary>
        /// Only the secure cache, cache context, failed-authorization handler and progress handler
        /// factory go to the base constructor; every other dependency is kept in fields here.
        /// </summary>
        public TabApiService(
            HttpMessageHandler handler,
            IInsightsService insightsService,
            IElnoNixService elnoNixService,
            ISecureHttpCache httpSecureCache,
            IHttpCache httpUnsecureCache,
            IAccountStore accountStore,
            IAppInfoService appInfoService,
            IOAuthService oAuthService,
            IDiskStorageService persistedCacheService,
            IAppFailedAuthorizationHandler failedAuthorizationHandler,
            IWeakConnectivity connectivityService,
            IPreFetcherFactory preFetcherFactory,
            ImageHttpClient imageHttpClient,
            IAppConfigurationService appConfigurationService,
            ILocalisationStore localisedStrings,
            ILocalise localise,
            IFeedParser feedParser,
            IWorkspaceNameResolver workspaceNameResolver,
            ICacheContext cacheContext,
            IHttpWebRequestFactory httpWebRequestFactory,
            IFileProgressMessageHandlerFactory fileProgressMessageHandlerFactory)
            : base(httpSecureCache, cacheContext, failedAuthorizationHandler, fileProgressMessageHandlerFactory)
        {
            _insightsService = insightsService;
            _elnoNixService = elnoNixService;
            _persistedCacheService = persistedCacheService;
            _accountStore = accountStore;
            _connectivityService = connectivityService;
            _preFetcherFactory = preFetcherFactory;
            _imageHttpClient = imageHttpClient;
            _localisedStrings = localisedStrings;
            _localise = localise;
            _feedParser = feedParser;
            _workspaceNameResolver = workspaceNameResolver;
            _cacheContext = cacheContext;
            _httpWebRequestFactory = httpWebRequestFactory;
            // Configuration is read once, so both base addresses stay fixed for this instance's
            // lifetime.
            var appConfiguration = appConfigurationService.GetCurrentConfiguration();
            var servicesBaseAddress = appConfiguration.Environment.TabApiUrl;
            _lockerBaseAddress = appConfiguration.Environment.LockerApiUrl + LockerApiService.ApiPath;

            // GetNewToken and GetToolkitUrl are passed as delegates, so the handler can renew the
            // token and capture the pending ToolkitUrl on a 401 without holding a reference to
            // this class.
            _httpClient = new HttpClient(new UnauthorizedResponseMessageHandler(
                handler,
                GetNewToken,
                GetToolkitUrl,
                failedAuthorizationHandler))
            {
                BaseAddress = new Uri(servicesBaseAddress)
            };
            // Default headers go on every request. Authorization and Organization are set per
            // request later, by ApplyDynamicHeaders.
            _httpClient.DefaultRequestHeaders.Add("Client-Version", appInfoService.VersionName);
            _httpClient.AddApiVersionDefaultHeader();

            _insecureCache = httpUnsecureCache;
            _oAuthService = oAuthService;
            // Gives FileApiService the same renewal callback, the same ToolkitUrl hand-off and the
            // same Tab base address used for _httpClient.
            Init(GetNewToken, GetToolkitUrl, new Uri(servicesBaseAddress));
        }

        /// <summary>
        /// Set by callers ahead of a request. GetToolkitUrl hands a clone of it to the
        /// failed-authorization handler once and then clears it.
        /// </summary>
        public ToolkitUrl ToolkitUrl { get; set; }

        #region PostFormApi

        /// <summary>
        /// Uploads one picked file and writes its URI into the model. An empty or missing URI
        /// leaves Value unset, and PostForm reads that as a failed upload.
        /// </summary>
        private async Task GetAssetUriAndAppendToTheSelectionElementModel(BaseFileImageModel fileModel, CancellationToken cancellationToken)
        {
            // The opened stream goes to UploadAsset along with the model's progress reporter and
            // the shared cancellation token, so CancelUploads can stop it.
            var stream = fileModel.MediaPickerResult.OpenRead();
            var fileName = fileModel.MediaPickerResult.FileName;
            var result = await UploadAsset(stream, fileName, fileModel.UploadProgress, _httpWebRequestFactory, cancellationToken);
            if (String.IsNullOrEmpty(result?.Uri))
            {
                return;
            }

            fileModel.Value = result?.Uri;
            // Each case casts to the concrete model for its element type. A model whose type does
            // not match throws InvalidCastException, which surfaces through Task.WhenAll into
            // PostForm's catch. Other element types get only the Value.
            switch (fileModel.ElementType)
            {
                // The caption is copied only when the picker result is a
                // MediaPickerResultWithCaption; otherwise Caption becomes null.
                case FormElementType.Photos:
                    ((ImageCaptionModel)fileModel).Caption = (fileModel.MediaPickerResult as MediaPickerResultWithCaption)?.Caption;
                    break;
                case FormElementType.Videos:
                    ((VideoCaptionModel)(fileModel)).Caption = (fileModel.MediaPickerResult as MediaPickerResultWithCaption)?.Caption;
                    break;
                case FormElementType.Files:
                    ((FileFileNameModel)(fileModel)).FileName = fileModel.MediaPickerResult.FileName;
                    break;
            }
        }


        /// <summary>
        /// Uploads all attached media first, then posts the whole form as JSON. Any exception
        /// cancels the remaining uploads and yields an Unspecified failure instead of throwing.
        /// </summary>
        public async Task<ToolkitResult> PostForm(FormModel formModel)
        {
            try
            {
                var selectionElements = formModel.Elements.OfType<BaseMediaSelectionElementModel>().ToList();
                
                if (selectionElements.Any())
                {
                    // Files from every media element are flattened into one queue, so batches can
                    // mix files from different elements.
                    var files = selectionElements.OfType<BaseMediaSelectionElementModel>().SelectMany(x => x.Files).ToList();
                    while (files?.Any() == true)
                    {
                        // Each pass starts at most _batchAmount uploads, waits for all of them,
                        // and then drops them from the queue. An exception from any upload leaves
                        // the loop and goes to the catch.
                        var tasks = files.Take(_batchAmount).ToList().Select(x => GetAssetUriAndAppendToTheSelectionElementModel(x, _cancellationTokenSource.Token)).ToList();
                        await Task.WhenAll(tasks);
                        files = files.Skip(_batchAmount).ToList();
                    }

                    // Checked per file once all batches finish. A single file without a Value,
                    // caused by an empty upload URI, fails the post before the form is sent.
                    if (selectionElements.Any(item => item.Files.Any(x => string.IsNullOrEmpty(x.Value))))
                    {
                        return new ToolkitResult(false, ToolkitErrorType.Unspecified);
                    }
                }
                // Serialized after the uploads, so the JSON carries each file's uploaded URI and
                // its caption or file name.
                var jsonData = JsonConvert.SerializeObject(formModel);
                // A null PostFormUrl becomes an empty string. new Uri with UriKind.Absolute throws
                // UriFormatException for an empty or relative string, and that is reported as the
                // same Unspecified failure.
                var postFormUrl = formModel.PostFormUrl ?? "";
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri(postFormUrl, UriKind.Absolute),
                    Content = new StringContent(jsonData, Encoding.UTF8, "application/json")
                };
                // The request has content, so UnauthorizedResponseMessageHandler passes it through
                // with no 401 retry.
                var response = await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);

                // A non-success status throws here and ends in the catch below.
                response.EnsureSuccessStatusCode();
                var responseData = JsonConvert.DeserializeObject<PageContent>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));

                // A ResponseMessage in the reply is carried into the result; without one the
                // result is plain success. A body that deserializes to null throws here and is
                // caught.
                return responseData.ResponseMessage != null ? new ToolkitResult(responseData.ResponseMessage) : new ToolkitResult(true);
            }
            catch (Exception ex)
            {
                // Cancels every upload still holding the shared token, including those started by
                // another PostForm running at the same time.
                CancelUploads();
                System.Console.WriteLine(ex);
                return new ToolkitResult(false, ToolkitErrorType.Unspecified);
            }
        }

        /// <summary>
        /// Cancel and replace belong together: without the new source, every later upload would
        /// receive an already-cancelled token.
        /// </summary>
        private void CancelUploads()
        {
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();
        }

        #endregion

        /// <summary>
        /// Header callback passed to nearly every _httpClient call here. Authorized requests get
        /// the in-memory Token as a Bearer value. Otherwise Authorization is cleared, so login,
        /// registration and external-login calls carry no token even if the headers held one.
        /// </summary>
        private void ApplyDynamicHeaders(HttpRequestHeaders headers, bool authorized)
        {
            // Read at send time, so a token renewed by GetNewToken between calls is picked up
            // without rebuilding anything.
            var token = _cacheContext.InMemoryCache.Get("Token");
            if (authorized && !string.IsNullOrWhiteSpace(token))
            {
                headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            else
            {
                headers.Authorization = null;
            }

            var workspaceName = _workspaceNameResolver.GetWorkspaceName();
            // Headers.Add appends rather than replaces, so the old value is removed first. A blank
            // workspace name leaves no Organization header at all.
            headers.Remove("Organization");
            if (!string.IsNullOrWhiteSpace(workspaceName))
            {
                headers.Add("Organization", workspaceName);
            }
        }

        /// <summary>
        /// Method-group shorthand for calls that need authorization.
        /// </summary>
        private void ApplyDynamicHeaders(HttpRequestHeaders headers)
        {
            ApplyDynamicHeaders(headers, true);
        }

        /// <summary>
        /// The caller gets a clone and the property is cleared, so a later 401 does not reuse the
        /// same ToolkitUrl. Returns null when none is set.
        /// </summary>
        private ToolkitUrl GetToolkitUrl()
        {
            var toolkitUrl = this.ToolkitUrl?.Clone();
            this.ToolkitUrl = null;
            return toolkitUrl;
        }

        /// <summary>
        /// For sign-ins completed outside this service: the supplied token becomes the in-memory
        /// Token, and the saved credentials and refresh token are cleared. GetNewToken then finds
        /// nothing to log in with and returns null, so a later 401 goes to HandleTokenExpiry.
        /// </summary>
        public async Task<LoginResultStatus> HandleExternalLoginResult(AuthenticationInfo authenticationInfo)
        {
            try
            {
                _cacheContext.InMemoryCache.Set("Token", authenticationInfo.Token);
                var userId = authenticationInfo.UserId.ToString();
                _insightsService.SetUserId(userId);
                _persistedCacheService.Set("UserId", userId);
                await _accountStore.SaveUserCredentialsAsync(new UserCredentials(null, null));
                await _accountStore.RemoveApiRefreshToken();
                // The logged-in flags are written only after every earlier step succeeds. Any
                // exception is reported and gives ServerError.
                _persistedCacheService.Set("HasLoggedIn", true);
                _persistedCacheService.Set("HasLoggedOut", false);

                return LoginResultStatus.Success;
            }
            catch (Exception exception)
            {
                await _insightsService.Report(exception);
            }
            return LoginResultStatus.ServerError;
        }

        /// <summary>
        /// The form is built through a delegate that LoginCommon invokes. On success only the
        /// username is saved, with null as the second credential value.
        /// </summary>
        public async Task<LoginResult> LoginWithUsernameAndPassword(string username, string password)
        {
            Func<FormUrlEncodedContent> getForm = () => new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("username", username),
                new KeyValuePair<string, string>("password", password),
                new KeyValuePair<string, string>("grant_type", "password")
            });
            var result = await LoginCommon(getForm);
            if (result.Status == LoginResultStatus.Success)
            {
                await _accountStore.SaveUserCredentialsAsync(new UserCredentials(username, null));
            }
            return result;
        }

        /// <summary>
        /// Logs in with the stored refresh token. On success any saved password is blanked, so
        /// later renewals in GetNewToken can only use the refresh token.
        /// </summary>
        public async Task<LoginResult> LoginWithRefreshToken()
        {
            var refreshToken = await _accountStore.GetApiRefreshToken();
            Func<FormUrlEncodedContent> getForm = () => new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("refresh_token", refreshToken),
                new KeyValuePair<string, string>("grant_type", "refresh_token")
            });
            var result = await LoginCommon(getForm);
            if (result.Status == LoginResultStatus.Success)
            {
                var credentials = await _accountStore.GetUserCredentialsAsync();
                if (credentials != null)
                {
                    credentials.Password = string.Empty;
                    await _accountStore.SaveUserCredentialsAsync(credentials);
                }
            }

            return result;
        }

        /// <summary>
        /// Shared token exchange behind both login paths and GetNewToken. It posts the form to the
        /// relative token path without Authorization and maps the reply to a LoginResult. On
        /// success it stores the access token in memory and in the account store, and saves the
        /// refresh token and user id.
        /// </summary>
        private async Task<LoginResult> LoginCommon(Func<FormUrlEncodedContent> getForm)
        {
            var form = getForm.Invoke();
            try
            {
                // The handler passes requests that have content or end in /token straight through,
                // so a failed login here never loops back into GetNewToken.
                var response = await _httpClient.PostAsync("token", form, headers => ApplyDynamicHeaders(headers, false)).ConfigureAwait(false);

                var responseContent = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Only a 400 with a body is inspected for a lockout. The body must be JSON, or
                // JObject.Parse throws and the result is ServerUnavailable.
                if (response.StatusCode == HttpStatusCode.BadRequest && !string.IsNullOrEmpty(responseContent))
                {
                    var tryParse = JObject.Parse(responseContent).TryGetValue("error_description", out var token);
                    var lockedOutToken = _localisedStrings.Get(General.ThisUserIsLockedOutUntil);
                    if (tryParse)
                    {
                        var content = token?.Value<string>();
                        var lockoutTime = default(DateTimeOffset);
                        // TryParseExact writes lockoutTime on every attempt, and Count enumerates
                        // all words, so lockoutTime ends up holding the parse of the last word.
                        // With exactly one round-trip timestamp that is also the final word,
                        // LockedOut is returned with that time; otherwise the value stays default
                        // and the check falls through.
                        if (content.Split(' ').Where(x => DateTimeOffset.TryParseExact(x, "o", CultureInfo.InvariantCulture, DateTimeStyles.None, out lockoutTime))?.Count() == 1)
                        {
                            if (lockoutTime != default(DateTimeOffset))
                            {
                                return new LoginResult
                                {
                                    Status = LoginResultStatus.LockedOut,
                                    LockoutTime = lockoutTime
                                };
                            }
                        }
                        // Second lockout form: the description starts with the localised
                        // locked-out text. That text's length is cut off and the rest is parsed
                        // with the invariant culture. An unparsable remainder throws and becomes
                        // ServerUnavailable.
                        if (content?.StartsWith(lockedOutToken) == true)
                        {
                            var date = content.Remove(0, lockedOutToken.Count());
                            lockoutTime = DateTimeOffset.Parse(date, CultureInfo.InvariantCulture.DateTimeFormat);
                            return new LoginResult
                            {
                                Status = LoginResultStatus.LockedOut,
                                LockoutTime = lockoutTime
                            };
                        }

                        // Any other error_description counts as bad credentials.
                        return new LoginResult
                        {
                            Status = LoginResultStatus.InvalidUsernameOrPassword,
                        };
                    }

                    return new LoginResult
                    {
                        Status = LoginResultStatus.InvalidUsernameOrPassword,
                    };
                }
                // A 400 with an empty body also counts as bad credentials.
                if (response.StatusCode == HttpStatusCode.BadRequest)
                {
                    return new LoginResult
                    {
                        Status = LoginResultStatus.InvalidUsernameOrPassword,
                    };
                }

                // Other failures, including 401 and 5xx, are ServerError. ServerUnavailable comes
                // only from exceptions.
                if (!response.IsSuccessStatusCode)
                {
                    return new LoginResult
                    {
                        Status = LoginResultStatus.ServerError,
                    };
                }

                // responseContent is null when the reply has no content, which makes
                // DeserializeObject throw, so the result is ServerUnavailable.
                var tokenResponse = JsonConvert.DeserializeObject<TokenResponse>(responseContent);
                _cacheContext.InMemoryCache.Set("Token", tokenResponse.AccessToken);

                var userId = tokenResponse.UserId;
                _insightsService.SetUserId(userId);
                _persistedCacheService.Set("UserId", userId);

                await _accountStore.SetApiRefreshToken(tokenResponse.RefreshToken);
                // The access token is read back from the in-memory cache, so both stores hold the
                // same value.
                await _accountStore.SetApiAccessToken(_cacheContext.InMemoryCache.Get("Token"));
                _persistedCacheService.Set("HasLoggedIn", true);
                _persistedCacheService.Set("HasLoggedOut", false);

                return new LoginResult
                {
                    Status = LoginResultStatus.Success,
                    Response = tokenResponse
                };
            }
            catch (Exception ex)
            {
                // Network failures and parse errors from anywhere above end here.
                await _insightsService.Report(ex);
            }

            return new LoginResult
            {
                Status = LoginResultStatus.ServerUnavailable
            };
        }

        /// <summary>
        /// Posts the three password fields and the package name as JSON. ToToolkitResult maps the
        /// status, and any exception gives Unspecified.
        /// </summary>
        public async Task<ToolkitResult> ChangePassword(string currentPassword, string newPassword, string confirmNewPassword, string packageName)
        {
            try
            {
                var request = new ChangePasswordRequest
                {
                    CurrentPassword = currentPassword,
                    NewPassword = newPassword,
                    ConfirmNewPassword = confirmNewPassword,
                    PackageName = packageName,
                };

                var result = await _httpClient.PostAsJsonAsync("api/user/me/changepassword", request, ApplyDynamicHeaders).ConfigureAwait(false);
                return await result.ToToolkitResult();
            }
            catch
            {
                return new ToolkitResult(false, ToolkitErrorType.Unspecified);
            }
        }

        /// <summary>
        /// Posts with no body. Because the request has no content, a 401 is eligible for the
        /// handler's single retry with a renewed token.
        /// </summary>
        public async Task<ToolkitResult> RequestAccountDeletion()
        {
            try
            {
                var response = await _httpClient.PostAsync("api/user/me/requestdeletion", null, ApplyDynamicHeaders).ConfigureAwait(false);
                return await response.ToToolkitResult();
            }
            catch
            {
                return new ToolkitResult(false, ToolkitErrorType.Unspecified);
            }
        }

        /// <summary>
        /// Every emission, cached or fresh, has its Apps sorted by Name. A null library or a null
        /// Apps list passes through unchanged.
        /// </summary>
        public IObservable<AppLibrary> GetAppLibrary()
        {
            var url = Url.Combine(_httpClient.BaseAddress.AbsoluteUri, "/api/library");
            return _secureCache.GetAnyCachedThenLatest<AppLibrary>(
                    url,
                    async request => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false))
                .Select(library =>
                {
                    if (library?.Apps != null)
                    {
                        library.Apps = library.Apps.OrderBy(a => a.Name).ToList();
                    }
                    return library;
                });
        }

        public IObservable<Build> GetBuild(string packageName)
        {
            // The slash is appended after combining, so the requested path always ends in '/'. The
            // unsecured cache serves it.
            var url = Url.Combine(_httpClient.BaseAddress.AbsoluteUri, "api/build", packageName) + '/';
            return _insecureCache.GetAnyCachedThenLatest<Build>(
                url,
                async request => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false));
        }

        public IObservable<OrganizationBranding> GetOrganizationBranding(string organizationShortName)
        {
            var url = Url.Combine(_httpClient.BaseAddress.AbsoluteUri, "api/organization", organizationShortName) + "/branding/";
            return _insecureCache.GetAnyCachedThenLatest<OrganizationBranding>(
                url,
                async request => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false));
        }

        /// <summary>
        /// packageName is always sent. The language tag and app GUID are added only when supplied,
        /// so each combination produces a different URL.
        /// </summary>
        public IObservable<LocalisationResponse> GetLocalisation(string packageName, string ietfLanguageTag = null, Guid? appGuid = null)
        {
            Url url = Url.Combine(_httpClient.BaseAddress.AbsoluteUri, "api/localisation/language/");
            url.SetQueryParam("packageName", packageName);
            if (ietfLanguageTag != null)
            {
                url.SetQueryParam("ietfLanguageTag", ietfLanguageTag);
            }
            if (appGuid != null)
            {
                url.SetQueryParam("appGuid", appGuid);
            }

            return _insecureCache.GetAnyCachedThenLatest<LocalisationResponse>(
                url,
                async request => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false));
        }

        public IObservable<UnreadGroupCountResponse> GetUnreadGroupCount(Guid appGuid)
        {
            var url = Url.Combine(
                _httpClient.BaseAddress.AbsoluteUri,
                "api/app/" + appGuid + "/notificationalerts/unreadgroupcount");

            return _secureCache.GetAnyCachedThenLatest<UnreadGroupCountResponse>(
                url,
                async request => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false));
        }

        public IObservable<UnreadGroupCountResponse> GetUnreadNotificationsCount()
        {
            var url = Url.Combine(_httpClient.BaseAddress.AbsoluteUri, "api/app/UnreadNotificationGroupCount");
            return _secureCache.GetAnyCachedThenLatest<UnreadGroupCountResponse>(
                url,
                async request => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false));
        }

        public IObservable<StepsResource> GetOnboardingSteps(string packageName)
        {
            Url url = Url.Combine(_httpClient.BaseAddress.AbsoluteUri, "api/onboarding/steps");
            url.SetQueryParam("packageName", packageName);
            return _secureCache.GetAnyCachedThenLatest<StepsResource>(
                url,
                async request => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false));
        }

        /// <summary>
        /// The leading '/' makes the relative URI resolve from the host root of BaseAddress,
        /// dropping any path the base address has. Every exception becomes false.
        /// </summary>
        public async Task<bool> SetModalSeen(bool seen)
        {
            var body = new Dictionary<string, bool>
            {
                { "seen", seen },
            };
            var message = new HttpRequestMessage
            {
                Method = HttpMethod.Put,
                RequestUri = new Uri($"/api/onboarding/modal-seen", UriKind.Relative),
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };
            try
            {
                var response = await _httpClient.SendAsync(message, ApplyDynamicHeaders).ConfigureAwait(false);
                return response.IsSuccessStatusCode;
            }
            catch
            {
                // Swallow all exceptions
                return false;
            }
        }

        /// <summary>
        /// Adds the stored user id and the current language only when they are available; either
        /// can be absent from the URL.
        /// </summary>
        public IObservable<App> GetApp(Guid appGuid)
        {
            Url url = Url.Combine(_httpClient.BaseAddress.AbsoluteUri, "api/app/" + appGuid);

            var userId = _persistedCacheService.Get("UserId");
            if (userId != null)
            {
                url = url.SetQueryParam("userId", userId);
            }

            // _localise may be null, and the null-conditional chain then leaves the language
            // parameter off.
            var cultureName = _localise?.GetCurrentCultureInfo()?.IetfLanguageTag;
            if (!string.IsNullOrEmpty(cultureName))
            {
                url.QueryParams.Add("language", cultureName);
            }

            return _secureCache.GetAnyCachedThenLatest<App>(
                url,
                async request => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false));
        }

        public IObservable<UserProfile> GetUserProfile()
        {
            var url = Url.Combine(_httpClient.BaseAddress.AbsoluteUri, "api/user/me/profile");
            return _secureCache.GetAnyCachedThenLatest<UserProfile>(
                url,
                async request => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false));
        }

        public IObservable<Social> GetSocialDetailsForContent(string socialInfoUrl)
        {
            var url = new Url(socialInfoUrl);
            Func<HttpRequestMessage, Task<HttpResponseMessage>> getFunction = async (request) => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
            return _secureCache.GetAnyCachedThenLatest<Social>(url, getFunction);
        }

        /// <summary>
        /// A PUT with no body toggles the like, and the reply body is parsed as the updated Social.
        /// PutAsync is called immediately, so the request starts when this method runs, not when
        /// the observable is subscribed.
        /// </summary>
        public IObservable<Social> ToggleUserLikedForContent(string socialInfoUrl)
        {
            var url = new Url(socialInfoUrl)
                .AppendPathSegment("like");

            return _httpClient.PutAsync(url.ToString(), null, ApplyDynamicHeaders)
                .ToObservable()
                .SelectMany(response => response.Content.ReadAsStringAsync().ToObservable())
                .Select(json => JsonConvert.DeserializeObject<Social>(json));
        }

        /// <summary>
        /// Same shape as ToggleUserLikedForContent, but url is already the comment's like address,
        /// so no segment is appended.
        /// </summary>
        public IObservable<SocialComment> ToggleUserLikedForComment(string url)
        {
            var url2 = new Url(url);

            return _httpClient.PutAsync(url2.ToString(), null, ApplyDynamicHeaders)
                .ToObservable()
                .SelectMany(response => response.Content.ReadAsStringAsync().ToObservable())
                .Select(json => JsonConvert.DeserializeObject<SocialComment>(json));
        }

        /// <summary>
        /// Optional paging, date window and parent filter are added only when set, with dates in
        /// ISO 8601. The sort order is always sent and defaults to DateCreatedNewest.
        /// </summary>
        public IObservable<SocialComments> GetSocialCommentsForContent(
            string socialInfoUrl,
            int? top = null,
            int? skip = null,
            DateTimeOffset? before = null,
            DateTimeOffset? after = null,
            int? parentId = null,
            CommentsSortType sort = CommentsSortType.DateCreatedNewest)
        {
            var url = new Url(socialInfoUrl)
                .AppendPathSegment("comments");

            if (top != null)
            {
                url.QueryParams.Add("top", top.Value);
            }
            if (skip != null)
            {
                url.QueryParams.Add("skip", skip.Value);
            }
            if (before.HasValue)
            {
                url.QueryParams.Add("before", before.Value.ToIso8601());
            }
            if (after.HasValue)
            {
                url.QueryParams.Add("after", after.Value.ToIso8601());
            }
            if (parentId.HasValue)
            {
                url.QueryParams.Add("parentId", parentId.Value);
            }

            url.QueryParams.Add("DateCreatedSortOrder", sort);

            Func<HttpRequestMessage, Task<HttpResponseMessage>> getFunction = async (request) => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
            return _secureCache.GetAnyCachedThenLatest<SocialComments>(url, getFunction);
        }

        public IObservable<SocialComment> GetSocialCommentForContent(string socialInfoUrl, int commentId)
        {
            var url = new Url(socialInfoUrl)
                .AppendPathSegment("comments")
                .AppendPathSegment(commentId);

            Func<HttpRequestMessage, Task<HttpResponseMessage>> getFunction = async (request) => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
            return _secureCache.GetAnyCachedThenLatest<SocialComment>(url, getFunction);
        }

        /// <summary>
        /// url must be absolute, because new Uri(url) without a kind rejects relative strings.
        /// There is no try block, so exceptions reach the caller.
        /// </summary>
        public async Task<bool> MarkNotificationsAsRead(string url, List<int> notificationIds)
        {
            var body = new NotificationReadResource
            {
                NotificationReadIds = notificationIds
            };

            var message = new HttpRequestMessage
            {
                Method = HttpMethod.Put,
                RequestUri = new Uri(url),
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };

            var response = await _httpClient.SendAsync(message, ApplyDynamicHeaders).ConfigureAwait(false);
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// A PUT with no body. Any non-success status gives false, and exceptions reach the caller.
        /// </summary>
        public async Task<bool> MarkAllNotificationsAsRead(Guid appGuid)
        {
            var url = Url.Combine(_httpClient.BaseAddress.AbsoluteUri, $"api/app/{appGuid}/notificationalerts/MarkAllAsRead");

            var message = new HttpRequestMessage
            {
                Method = HttpMethod.Put,
                RequestUri = new Uri(url)
            };

            var response = await _httpClient.SendAsync(message, ApplyDynamicHeaders).ConfigureAwait(false);
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// A null reportMessage still sends a body, with ObjectionableComment serialized as null.
        /// </summary>
        public async Task<bool> ReportComment(string url, string reportMessage = null)
        {
            var body = new ReportCommentResource
            {
                ObjectionableComment = reportMessage
            };

            var message = new HttpRequestMessage
            {
                Method = HttpMethod.Put,
                RequestUri = new Uri(url),
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };

            var response = await _httpClient.SendAsync(message, ApplyDynamicHeaders).ConfigureAwait(false);
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// The returned profile is parsed from the server's reply, not copied from the input.
        /// </summary>
        public async Task<UserProfile> UpdateProfile(UserProfile profile)
        {
            var url = Url.Combine(_httpClient.BaseAddress.AbsoluteUri, "api/user/me/profile");

            var message = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(url),
                Content = new StringContent(JsonConvert.SerializeObject(profile), Encoding.UTF8, "application/json")
            };

            var response = await _httpClient.SendAsync(message, ApplyDynamicHeaders).ConfigureAwait(false);

            return JsonConvert.DeserializeObject<UserProfile>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// skip is always sent and top only when given.
        /// </summary>
        public virtual IObservable<NotificationResponse> GetNotificationAlertsForApp(Guid appGuid, int skip, int? top = null)
        {
            var url = new Url($"/api/app/{appGuid}/notificationalerts");
            url.SetQueryParam("skip", skip);

            if (top != null)
            {
                url.QueryParams.Add("top", top.Value);
            }

            Func<HttpRequestMessage, Task<HttpResponseMessage>> getFunction = async (request) => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
            return _secureCache.GetAnyCachedThenLatest<NotificationResponse>(url, getFunction);
        }

        /// <summary>
        /// Unlike the observable reads, this returns a single Task through GetOrFetchContent. The
        /// local Request swallows send failures, logs the message and returns null instead of
        /// throwing.
        /// </summary>
        public Task<ContentSearchResponse> SearchContent(ContentSearchRequest requestDescription)
        {
            async Task<HttpResponseMessage> Request(HttpRequestMessage request)
            {
                try
                {
                    return await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    return null;
                }
            }

            var endpoint = new Url($"/api/search/app/{requestDescription.AppGuid}/content");

            endpoint.SetQueryParam("searchTerm", requestDescription.Query);
            // The current culture's language tag is always sent as the boost language.
            endpoint.SetQueryParam("boostedIetfLanguageTag", _localise.GetCurrentCultureInfo().IetfLanguageTag);
            // The Url each filter option returns becomes the one the next filter receives.
            foreach (var filterOptionValue in requestDescription.FilterOptionValues)
            {
                endpoint = filterOptionValue.ApplyToUrl(endpoint);
            }

            if (requestDescription.Skip != null)
            {
                endpoint.SetQueryParam("skip", requestDescription.Skip.Value);
            }

            if (requestDescription.Top != null)
            {
                endpoint.QueryParams.Add("top", requestDescription.Top.Value);
            }

            return _secureCache.GetOrFetchContent<ContentSearchResponse>(endpoint, Request);
        }

        /// <summary>
        /// Only non-blank filters and set paging values become query parameters; with none of them,
        /// the bare search path is requested.
        /// </summary>
        public IObservable<UserSearchResponse> SearchUsers(string filter, string department, int? skip, int? top = null)
        {
            var url = new Url("/api/user/search/");
            if (!string.IsNullOrWhiteSpace(department))
            {
                url.SetQueryParam("department", department);
            }
            if (!string.IsNullOrWhiteSpace(filter))
            {
                url.SetQueryParam("nameFilter", filter);
            }
            if (skip != null)
            {
                url.SetQueryParam("skip", skip);
            }
            if (top != null)
            {
                url.QueryParams.Add("top", top.Value);
            }

            Func<HttpRequestMessage, Task<HttpResponseMessage>> getFunction = async (request) => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
            return _secureCache.GetAnyCachedThenLatest<UserSearchResponse>(url, getFunction);
        }

        /// <summary>
        /// Bypasses both caches and returns the reply of a single GET, parsed as a
        /// UserSearchResponse.
        /// </summary>
        public async Task<UserSearchResponse> SearchUsersWithAccess(Guid appGuid, int contentId, string filter, int? skip, int? top = null)
        {
            var endpoint = new Url($"/api/app/{appGuid}/content/{contentId}/users/");

            if (!string.IsNullOrWhiteSpace(filter))
            {
                endpoint.SetQueryParam("nameFilter", filter);
            }

            if (skip != null)
            {
                endpoint.SetQueryParam("skip", skip);
            }

            if (top != null)
            {
                endpoint.QueryParams.Add("top", top.Value);
            }

            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(endpoint, UriKind.Relative)
            };

            var response = await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);

            var responseContent = await response.Content.ReadAsStringAsync();

            return JsonConvert.DeserializeObject<UserSearchResponse>(responseContent);
        }

        /// <summary>
        /// Same resource as GetSocialCommentForContent, but fetched directly, so the answer never
        /// comes from a cache.
        /// </summary>
        public async Task<SocialComment> GetSocialCommentForContentNoCaching(string socialInfoUrl, int commentId)
        {
            var url = new Url(socialInfoUrl)
                .AppendPathSegment($"comments/{commentId}");

            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(url)
            };

            var response = await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
            var responseContent = await response.Content.ReadAsStringAsync();

            return JsonConvert.DeserializeObject<SocialComment>(responseContent);
        }

        /// <summary>
        /// Shared by posting and updating comments. It wraps the text in a SendCommentRequest, and
        /// a non-success status surfaces as an HttpRequestException in the observable instead of a
        /// parsed comment. Because the request has content, a 401 is not retried with a new token.
        /// </summary>
        private IObservable<SocialComment> SendSocialCommentWithBodyToEndpoint(string body, Url endpoint, HttpMethod method)
        {
            var content = new StringContent(JsonConvert.SerializeObject(new SendCommentRequest { Body = body }), Encoding.UTF8, "application/json");

            var request = new HttpRequestMessage(method, endpoint) { Content = content };

            return _httpClient.SendAsync(request, ApplyDynamicHeaders)
                .ToObservable()
                .SelectMany(response =>
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException($"Error from server: {response.ReasonPhrase} Request URI: {response?.RequestMessage?.RequestUri}");
                    }

                    return response.Content.ReadAsStringAsync().ToObservable();
                })
                .Select(json => JsonConvert.DeserializeObject<SocialComment>(json));
        }

        /// <summary>
        /// A parentId turns the call into a reply: a PUT to comments/{parentId} instead of a POST
        /// to comments.
        /// </summary>
        public IObservable<SocialComment> PostSocialCommentForContent(string socialInfoUrl, string comment, int? parentId = null)
        {
            var url = new Url(socialInfoUrl)
                .AppendPathSegment("comments");

            var method = HttpMethod.Post;

            if (parentId != null)
            {
                method = HttpMethod.Put;
                url.AppendPathSegment(parentId.Value);
            }

            return SendSocialCommentWithBodyToEndpoint(comment, url, method);
        }

        /// <summary>
        /// Editing reuses POST, addressed to the comment's own id.
        /// </summary>
        public IObservable<SocialComment> UpdateSocialCommentForContent(string socialInfoUrl, SocialComment comment)
        {
            var url = new Url(socialInfoUrl)
                .AppendPathSegment("comments")
                .AppendPathSegment(comment.Id.ToString());

            return SendSocialCommentWithBodyToEndpoint(comment.Body, url, HttpMethod.Post);
        }

        /// <summary>
        /// The deleted comment is read back from the reply body.
        /// </summary>
        public async Task<SocialComment> DeleteCommentForContent(string socialInfoUrl, SocialComment comment)
        {
            var url = new Url(socialInfoUrl)
            .AppendPathSegment("comments/" + comment.Id);

            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(url)
            };

            var response = await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);

            var responseContent = await response.Content.ReadAsStringAsync();

            return JsonConvert.DeserializeObject<SocialComment>(responseContent);
        }

        /// <summary>
        /// Relative to the host root. True only for a success status.
        /// </summary>
        public async Task<bool> RemoveRecoveryPhone()
        {
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri("/api/recovery/sms/", UriKind.Relative)
            };

            var response = await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
            return response.IsSuccessStatusCode;
        }

        public IObservable<ContentLikes> GetLikesForContent(string socialInfoUrl, int? top = null, int? skip = null)
        {
            var url = new Url(socialInfoUrl)
                        .AppendPathSegment("liked");

            if (top != null)
            {
                url.QueryParams.Add("top", top.Value);
            }
            if (skip != null)
            {
                url.QueryParams.Add("skip", skip.Value);
            }

            Func<HttpRequestMessage, Task<HttpResponseMessage>> getFunction = async (request) => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
            return _secureCache.GetAnyCachedThenLatest<ContentLikes>(url, getFunction);
        }

        public IObservable<CommentLikes> GetLikesForComments(string url, int commentId, int? top = null, int? skip = null)
        {
            var url2 = new Url(url + $"/comments/{commentId}/liked");
            if (top != null)
            {
                url2.QueryParams.Add("top", top.Value);
            }
            if (skip != null)
            {
                url2.QueryParams.Add("skip", skip.Value);
            }

            Func<HttpRequestMessage, Task<HttpResponseMessage>> getFunction = async (request) => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
            return _secureCache.GetAnyCachedThenLatest<CommentLikes>(url2, getFunction);
        }

        #region RSS API

        /// <summary>
        /// Connectivity is checked again once the reply arrives, so a connection lost during the
        /// request yields an empty list instead of a parse.
        /// </summary>
        private async Task<IList<WebContent>> GetWebContentFromRss(HttpResponseMessage response)
        {
            if (!_connectivityService.IsConnected)
            {
                return new List<WebContent>();
            }
            var rss = await response.Content.ReadAsStringAsync();
            return _feedParser.Parse(rss);
        }

        /// <summary>
        /// Offline, an empty list is returned without sending. Otherwise one uncached request is
        /// sent: Select yields a Task, which Concat awaits and flattens into the list. The same
        /// HttpRequestMessage is captured, and HttpClient refuses to send a message twice, so the
        /// observable supports a single subscription.
        /// </summary>
        public IObservable<IList<WebContent>> GetRssContent(string url, bool isPrefetch = false)
        {
            if (!_connectivityService.IsConnected)
            {
                return Observable.Return(new List<WebContent>());
            }

            var message = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(url)
            };

            return Observable.Concat(
                Observable.FromAsync(() => _httpClient.SendAsync(message, ApplyDynamicHeaders)).Select(GetWebContentFromRss));
        }

        #endregion

        #region Teams

        /// <summary>
        /// Mirrors SearchUsers against the team search path.
        /// </summary>
        public IObservable<TeamSearchResponse> SearchTeams(string filter, string department, int? skip, int? top)
        {
            var url = new Url("/api/team/search/");
            if (!string.IsNullOrWhiteSpace(department))
            {
                url.SetQueryParam("department", department);
            }
            if (!string.IsNullOrWhiteSpace(filter))
            {
                url.SetQueryParam("nameFilter", filter);
            }
            if (skip != null)
            {
                url.SetQueryParam("skip", skip);
            }
            if (top != null)
            {
                url.QueryParams.Add("top", top.Value);
            }

            Func<HttpRequestMessage, Task<HttpResponseMessage>> getFunction = async (request) => await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
            return _secureCache.GetAnyCachedThenLatest<TeamSearchResponse>(url, getFunction);
        }

        public Task<TeamSearchResponse> SearchTeamsWithAccess(Guid appGuid, int contentId, string filter, int? skip, int? top = null)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Send failures are swallowed inside Request; anything that still throws gives a failed
        /// result.
        /// </summary>
        public virtual async Task<ToolkitResult<AvailableLanguageResponse>> GetLanguages()
        {
            try
            {
                async Task<HttpResponseMessage> Request(HttpRequestMessage request)
                {
                    try
                    {
                        return await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                        return null;
                    }
                }
                var endpoint = new Url("/api/language/enabled");
                var response = await _secureCache.GetOrFetchContent<AvailableLanguageResponse>(endpoint, Request);
                return new ToolkitResult<AvailableLanguageResponse>(true, response);
            }
            catch
            {
                return new ToolkitResult<AvailableLanguageResponse>(false);
            }
        }

        #region CMS

        /// <summary>
        /// Fetches a CMS item with optional paging and language through the secure cache and a
        /// prefetcher, then replaces network-only items while offline.
        /// </summary>
        public virtual IObservable<Content> GetContent(GetContentRequest request)
        {
            // With no URL nothing is fetched: online gives ErrorContent, offline gives
            // OfflineContent, both built from the localised strings.
            if (request.ContentUrl == null)
            {
                return Observable.Return(_connectivityService.IsConnected
                    ? (Content)new ErrorContent(_localisedStrings)
                    : new OfflineContent(_localisedStrings));
            }

            var url = new Url(request.ContentUrl);

            if (request.Top != null)
            {
                url.QueryParams.Add("top", request.Top.Value);
            }
            if (request.Skip != null)
            {
                url.QueryParams.Add("skip", request.Skip.Value);
            }

            // An explicit language override wins over the current culture.
            var cultureName = request.IetfLanguageTagOverride ?? _localise?.GetCurrentCultureInfo()?.IetfLanguageTag;

            if (!string.IsNullOrEmpty(cultureName))
            {
                url.QueryParams.Add("language", cultureName);
            }

            async Task<HttpResponseMessage> GetFunction(HttpRequestMessage message) => await _httpClient.SendAsync(message, ApplyDynamicHeaders).ConfigureAwait(false);

            // A Content prefetcher built around this service is passed to the cache along with the
            // fetch function.
            var preFetcher = _preFetcherFactory.GetPreFetcher<Content>(this);

            return _secureCache.GetAnyCachedThenLatest<Content>(url, GetFunction, preFetcher)
                .Catch<Content, KeyNotFoundException>(ex => Observable.Return(new OfflineContent(_localisedStrings)))
                .Select(content =>
                {
                    // Evaluated per emission. While offline, a cached RSS, video, audio or file
                    // item becomes OfflineContent that keeps only its Title; every other content
                    // type passes through.
                    if (_connectivityService.IsConnected == false)
                    {
                        if (content is RssContent || content is VideoContent || content is AudioContent || content is FileContent)
                        {
                            return new OfflineContent(_localisedStrings)
                            {
                                Title = content.Title
                            };
                        }
                    }

                    return content;
                });
        }

        #endregion
        /// <summary>
        /// Marks an onboarding step as skipped for the package. A failure status or any exception
        /// gives false.
        /// </summary>
        public async Task<bool> SkipStep(string stepName, string packageName)
        {
            try
            {
                var body = new Dictionary<string, string>
                {
                    {"step", stepName},
                    {"packageName", packageName },
                };

                var message = new HttpRequestMessage
                {
                    Method = HttpMethod.Put,
                    RequestUri = new Uri("/api/onboarding/steps", UriKind.Relative),
                    Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
                };
                var response = await _httpClient.SendAsync(message, ApplyDynamicHeaders).ConfigureAwait(false);
                return response.IsSuccessStatusCode;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Renews the in-memory Token by logging in again and returns it, or returns null when
        /// renewal is impossible or fails. The credential checks run outside the lock and the login
        /// runs inside it. LoginCommon writes the new token to the cache, and this method reads it
        /// back from there.
        /// </summary>
        private async Task<string> GetNewToken()
        {
            var credentials = await _accountStore.GetUserCredentialsAsync();
            var refreshToken = await _accountStore.GetApiRefreshToken();
            var hasUsernameAndPassword = credentials != null && !string.IsNullOrEmpty(credentials.Username) && !string.IsNullOrEmpty(credentials.Password);
            var hasRefreshToken = !string.IsNullOrEmpty(refreshToken);
            // With nothing to log in with, null is returned, and the handler then falls back to
            // HandleTokenExpiry.
            if (!hasUsernameAndPassword && !hasRefreshToken)
            {
                return null;
            }

            return await _semaphoreLocker.LockAsync(async () =>
            {
                var currentTime = DateTimeOffset.UtcNow.ToUnixSeconds();
                // A re-login runs only if none ran in the last 10 seconds. For example, after a
                // renewal at 100 s, a 401 at 104 s gets the token from the first login, while one
                // at 111 s (11 > 10) logs in again.
                if (_lastGetNewTokenResetTime == 0 || currentTime - _lastGetNewTokenResetTime > 10)
                {
                    // The timestamp is set before logging in, so even a failed login blocks
                    // another attempt for 10 seconds.
                    _lastGetNewTokenResetTime = currentTime;
                    LoginResult result;
                    // The refresh token is preferred; username and password are used only when
                    // there is no refresh token.
                    if (hasRefreshToken)
                    {
                        result = await LoginWithRefreshToken();
                    }
                    else
                    {
                        result = await LoginWithUsernameAndPassword(credentials.Username, credentials.Password);
                    }

                    return result.Status == LoginResultStatus.Success
                        ? _cacheContext.InMemoryCache.Get("Token")
                        : null;
                }

                // Inside the window the cached token is returned as it stands, so after a failed
                // login it may be the old token or null.
                return _cacheContext.InMemoryCache.Get("Token");
            });
        }

        /// <summary>
        /// Sent without Authorization and read through the unsecured cache; returnUrl goes in the
        /// query.
        /// </summary>
        public IObservable<IEnumerable<ExternalLogin>> GetExternalLogins(string returnUrl)
        {
            var endPoint =
                    new Url(Url.Combine(_httpClient.BaseAddress.AbsoluteUri, "api/account/externallogins/"))
                .SetQueryParam("returnUrl", returnUrl);

            return _insecureCache.GetAnyCachedThenLatest<IEnumerable<ExternalLogin>>(
                endPoint,
                async request => await _httpClient.SendAsync(request, (headers) => ApplyDynamicHeaders(headers, false)).ConfigureAwait(false));
        }

        #region SMS

        /// <summary>
        /// Registers a recovery phone. Success gives Valid, and a 400 is decoded by its error code
        /// into a specific result.
        /// </summary>
        public async Task<RegisterPhoneNumberResult> SendSmsVerification(InternationalPhoneNumber phoneNumber)
        {
            try
            {
                var result = await _httpClient.PutAsJsonAsync("/api/recovery/sms", phoneNumber, ApplyDynamicHeaders).ConfigureAwait(false);
                if (result.IsSuccessStatusCode)
                {
                    return RegisterPhoneNumberResult.Valid;
                }

                if (result.StatusCode == HttpStatusCode.BadRequest)
                {
                    var content = await result.Content.ReadAsStringAsync();
                    // A code outside the three handled cases ends as ServerError. A null
                    // errorResult throws and is caught the same way.
                    var errorResult = JsonConvert.DeserializeObject<ErrorResponse>(content);

                    switch (errorResult.ErrorCode)
                    {
                        case ToolkitErrorType.InvalidPhoneNumber:
                            return RegisterPhoneNumberResult.InvalidPhoneNumber;
                        case ToolkitErrorType.PhoneNumberAlreadyInUse:
                            return RegisterPhoneNumberResult.PhoneNumberTaken;
                        case ToolkitErrorType.PhoneNumberAlreadyAssociatedWithThisAccount:
                            return RegisterPhoneNumberResult.PhoneNumberAlreadyAssociatedWithThisAccount;
                    }
                }
                return RegisterPhoneNumberResult.ServerError;
            }
            catch
            {
                return RegisterPhoneNumberResult.ServerError;
            }
        }

        /// <summary>
        /// Confirms the SMS code with a POST whose JSON body carries packageName alongside the
        /// code. Any exception gives false.
        /// </summary>
        public async Task<bool> VerifySmsCode(string code, string packageName)
        {
            try
            {
                var body = new Dictionary<string, string>
                {
                    {"code", code},
                    {"packageName", packageName }
                };

                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri("/api/recovery/sms/", UriKind.Relative),
                    Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
                };
                var response = await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
                return response.IsSuccessStatusCode;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Recovery options come from the secure cache, cached value first.
        /// </summary>
        public IObservable<RecoveryResponse> GetRecovery()
        {
            var endpoint = Url.Combine(_httpClient.BaseAddress.AbsoluteUri, "api/recovery/");

            async Task<HttpResponseMessage> GetFunction(HttpRequestMessage message) => await _httpClient.SendAsync(message, ApplyDynamicHeaders).ConfigureAwait(false);
            return _secureCache.GetAnyCachedThenLatest<RecoveryResponse>(endpoint, GetFunction);
        }

        /// <summary>
        /// Sent without Authorization. There is no try block, so network exceptions reach the
        /// caller.
        /// </summary>
        public async Task<ToolkitResult> InitiateSmsRecovery(int userId, string packageName)
        {
            var body = new Dictionary<string, string>
            {
                {"userId", userId.ToString()},
                {"packageName", packageName}
            };

            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri("/api/recovery/reset-password/phone", UriKind.Relative),
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };

            return await (await _httpClient.SendAsync(request, (headers) => ApplyDynamicHeaders(headers, false)).ConfigureAwait(false)).ToToolkitResult();
        }
        #endregion

        #region TELVIDOR

        /// <summary>
        /// The registration fields go to PostForResult, which turns the server's result name into
        /// the enum.
        /// </summary>
        public Task<SetupPasswordResult> SetupPassword(string identification, string password, string validation1, string validation2)
        {
            return PostForResult("api/registration/password", new Dictionary<string, string>
            {
                {"identification", identification},
                {"password", password},
                {"validation1", validation1},
                {"validation2", validation2}
            }, SetupPasswordResult.ServerError);
        }

        /// <summary>
        /// A null countryCode sends the country field as JSON null.
        /// </summary>
        public Task<RegisterPhoneNumberResult> RegisterPhoneNumber(string identification, string password, CountryCode countryCode,
            string phoneNumber, string validation1, string validation2)
        {
            return PostForResult("api/registration/phone", new Dictionary<string, string>
            {
                {"identification", identification},
                {"password", password},
                {"iso3166CountryCode", countryCode?.IsoLetterCode},
                {"localPhoneNumber", phoneNumber},
                {"validation1", validation1},
                {"validation2", validation2}
            }, RegisterPhoneNumberResult.ServerError);
        }

        public Task<ResetPasswordBySMSResult> ResetPasswordBySMS(string username, CountryCode countryCode, string phoneNumber)
        {
            return PostForResult("api/recovery/reset-password/sms", new Dictionary<string, string>
            {
                {"username", username},
                {"iso3166CountryCode", countryCode?.IsoLetterCode},
                {"localPhoneNumber", phoneNumber}
            }, ResetPasswordBySMSResult.ServerError);
        }

        /// <summary>
        /// Fetched without Authorization and without caching. Any failure returns null rather than
        /// a result.
        /// </summary>
        public async Task<TELVIDORSettings> GetTELVIDORSettings(string packageName)
        {
            try
            {
                Url endpoint = Url.Combine(_httpClient.BaseAddress.AbsoluteUri, "api/registration/settings");
                endpoint.SetQueryParam("packageName", packageName);
                var response = await _httpClient.GetAsync(new Uri(endpoint), (headers) => ApplyDynamicHeaders(headers, false)).ConfigureAwait(false);
                return (await response.ToToolkitResult<TELVIDORSettings>(false).ConfigureAwait(false)).Result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same unauthenticated pattern as SetupPassword, with identification and the two
        /// validation values only.
        /// </summary>
        public Task<IsUserValidResult> IsUserValid(string identification, string validation1, string validation2)
        {
            return PostForResult("api/registration/validate", new Dictionary<string, string>
            {
                {"identification", identification},
                {"validation1", validation1},
                {"validation2", validation2}
            }, IsUserValidResult.ServerError);
        }

        public Task<VerifyOneTimePasswordResult> VerifyOneTimePassword(string identification, string password, string oneTimePassword)
        {
            return PostForResult("api/registration/verify", new Dictionary<string, string>
            {
                {"identification", identification},
                {"password", password},
                {"oneTimePassword", oneTimePassword}
            }, VerifyOneTimePasswordResult.ServerError);
        }

        /// <summary>
        /// Sent without authorization, since these steps come before sign-in. The server names
        /// the outcome in the "result" field of its reply, whatever the status code; a reply
        /// without a known result, or no reply, gives serverError.
        /// </summary>
        private async Task<TResult> PostForResult<TResult>(string path, Dictionary<string, string> body, TResult serverError)
            where TResult : struct, Enum
        {
            try
            {
                var request = new HttpRequestMessage(HttpMethod.Post, path)
                {
                    Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
                };
                var response = await _httpClient.SendAsync(request, (headers) => ApplyDynamicHeaders(headers, false)).ConfigureAwait(false);
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var resultName = JObject.Parse(content).Value<string>("result");
                // Parsing ignores case, and Enum.TryParse also accepts a numeric string, even one
                // the enum does not name.
                return Enum.TryParse(resultName, true, out TResult result) ? result : serverError;
            }
            catch
            {
                return serverError;
            }
        }

        #endregion


        /// <summary>
        /// Authorized GET. An exception gives a failure carrying 0.
        /// </summary>
        public async Task<ToolkitResult<int>> UserExists(string username)
        {
            try
            {
                Url endpoint = Url.Combine(_httpClient.BaseAddress.AbsoluteUri, $"api/user/exists");
                endpoint.SetQueryParam("username", username);
                var response = await _httpClient.GetAsync(new Uri(endpoint), ApplyDynamicHeaders);
                return await response.ToToolkitResult<int>(false);
            }
            catch
            {
                return new ToolkitResult<int>(false, 0, ToolkitErrorType.Unspecified);
            }
        }

        /// <summary>
        /// The workspace name is inserted into the path as given, and the request carries no
        /// Authorization. Any exception is a plain failure.
        /// </summary>
        public async Task<ToolkitResult<bool>> IsWorkspaceNameValid(string workspaceName)
        {
            try
            {
                var response = await _httpClient.GetAsync($"api/organization/{workspaceName}/exists", (headers) => ApplyDynamicHeaders(headers, false));
                return await response.ToToolkitResult<bool>(false);
            }
            catch (Exception)
            {
                return new ToolkitResult<bool>(false);
            }
        }

        /// <summary>
        /// On exception the result still carries a resource with UpdateAvailable false, so callers
        /// reading Result see "no update" instead of null.
        /// </summary>
        public async Task<ToolkitResult<BinaryUpdateCheckResource>> BinaryUpdateCheck(string packageName, string versionNumber, string client, string osVersion)
        {
            try
            {
                Url endpoint = Url.Combine(_httpClient.BaseAddress.AbsoluteUri, $"api/binary/{packageName}" + "/updatecheck");
                endpoint.SetQueryParam("versionNumber", versionNumber);
                endpoint.SetQueryParam("client", client);
                endpoint.SetQueryParam("osVersion", osVersion);
                var response = await _httpClient.GetAsync(new Uri(endpoint), ApplyDynamicHeaders);
                return await response.ToToolkitResult<BinaryUpdateCheckResource>(false);
            }
            catch
            {
                return new ToolkitResult<BinaryUpdateCheckResource>(false, new BinaryUpdateCheckResource()
                {
                    UpdateAvailable = false
                }, ToolkitErrorType.Unspecified);
            }
        }

        /// <summary>
        /// Uses _imageHttpClient, so image requests bypass _httpClient's handler and
        /// ApplyDynamicHeaders. The two branches differ only in whether a cancellation token is
        /// passed.
        /// </summary>
        public Task<byte[]> GetImage(string url, CancellationToken? cancellationToken = null, bool isPrefetch = false)
        {
            if (cancellationToken != null)
            {
                return _insecureCache.GetOrFetchContent<byte[]>(
                   url,
                   async (request) => await _imageHttpClient.SendAsync(request, cancellationToken.Value).ConfigureAwait(false),
                   null,
                   0,
                   true,
                   isPrefetch);
            }
            return _insecureCache.GetOrFetchContent<byte[]>(
                url,
                async request => await _imageHttpClient.SendAsync(request).ConfigureAwait(false),
                null,
                0,
                true,
                isPrefetch);
        }

        #region Acknowledgement

        /// <summary>
        /// Reads the current acknowledgement state for one content item. Failures other than 409,
        /// and any exception, are Unspecified.
        /// </summary>
        public async Task<ToolkitResult<AcknowledgementContent>> GetAcknowledgement(Guid appGuid, int contentId)
        {
            try
            {
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri($"/api/app/{appGuid}/content/{contentId}/acknowledgement", UriKind.Relative)
                };
                var response = await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);

                if (response.StatusCode == HttpStatusCode.Conflict)
                {
                    // If we recieve a 409, it's because the user or team limit has been reached.
                    return new ToolkitResult<AcknowledgementContent>(
                        false,
                        null,
                        ToolkitErrorType.AcknowledgementFull);
                }

                if (!response.IsSuccessStatusCode)
                {
                    return new ToolkitResult<AcknowledgementContent>(false, null, ToolkitErrorType.Unspecified);
                }

                // Status and Type are copied from the batch resource.
                var resource = await response.Content.ReadAsAsync<AcknowledgmentBatchResource>();

                var acknowledgementResponse = new AcknowledgementContent
                {
                    AcknowledgementStatus = resource.Status,
                    AcknowledgementType = resource.Type
                };
                return new ToolkitResult<AcknowledgementContent>(true, acknowledgementResponse);
            }
            catch
            {
                return new ToolkitResult<AcknowledgementContent>(false, null, ToolkitErrorType.Unspecified);
            }
        }

        /// <summary>
        /// Flips the acknowledgement with a PUT that has no body.
        /// </summary>
        public async Task<ToolkitResult<AcknowledgementContent>> ToggleAcknowledgementState(Guid appGuid, int contentId)
        {
            try
            {
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Put,
                    RequestUri = new Uri($"/api/app/{appGuid}/content/{contentId}/acknowledgement", UriKind.Relative)
                };
                var response = await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
                if (response.StatusCode == HttpStatusCode.Conflict)
                {
                    var responsecontent = await response.Content.ReadAsStringAsync();
                    var result = JsonConvert.DeserializeObject<ErrorResponse>(responsecontent);
                    // A conflict whose body has no error code is Unspecified; otherwise the
                    // current state is fetched and reported.
                    if (result.ErrorCode == default(ToolkitErrorType))
                    {
                        return new ToolkitResult<AcknowledgementContent>(false, null, ToolkitErrorType.Unspecified);
                    }

                    // If the refetch fails the conflict is reported as AcknowledgementFull; if it
                    // succeeds, its result is returned as-is.
                    var getResult = await GetAcknowledgement(appGuid, contentId);
                    if (!getResult.Succeeded)
                    {
                        return new ToolkitResult<AcknowledgementContent>(false, null, ToolkitErrorType.AcknowledgementFull);
                    }
                    return getResult;
                }

                if (!response.IsSuccessStatusCode)
                {
                    return new ToolkitResult<AcknowledgementContent>(false, null, ToolkitErrorType.Unspecified);
                }

                var resource = await response.Content.ReadAsAsync<AcknowledgmentPutResource>();

                // Only the status is set, from Confirmed; AcknowledgementType keeps its default
                // here.
                var acknowledgementResponse = new AcknowledgementContent
                {
                    AcknowledgementStatus = resource.Confirmed ? AcknowledgementStatus.Completed : AcknowledgementStatus.Open,
                };
                return new ToolkitResult<AcknowledgementContent>(true, acknowledgementResponse);
            }
            catch
            {
                return new ToolkitResult<AcknowledgementContent>(false, null, ToolkitErrorType.Unspecified);
            }
        }
        #endregion

        /// <summary>
        /// Exchanges the Tab access token plus the passcode for locker tokens. It may renew the Tab
        /// token once per rejection and call itself again.
        /// </summary>
        public async Task<ToolkitResult<LockerTokenResponse>> GetLockerTokenWithPasscode(string passcode)
        {
            try
            {
                // Targets connect/token on the Tab base address, not the locker base. PostAsync
                // here is HttpClient's own overload, so no dynamic headers are applied; the
                // in-memory token travels in the form body instead.
                var endpoint = Url.Combine(_httpClient.BaseAddress.AbsoluteUri, "connect/token");
                var sentToken = _cacheContext.InMemoryCache.Get("Token");
                var content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    {"access_token", sentToken},
                    {"pin", passcode},
                    {"grant_type", "access_token+pin"},
                    {"client_id", "locker.client"}
                });
                var response = await _httpClient.PostAsync(endpoint, content).ConfigureAwait(false);
                // The body is parsed before the status is checked. A non-JSON body throws into the
                // catch, and an empty one yields null, which the failure branch dereferences into
                // the catch or the null check below rejects.
                var responseDictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(await response.Content.ReadAsStringAsync());

                if (!response.IsSuccessStatusCode)
                {
                    // Only 400 and 401 keep their code; every other failure status, such as 403,
                    // is reported as 500.
                    var errorCode = response.StatusCode == HttpStatusCode.BadRequest ? 400 :
                        response.StatusCode == HttpStatusCode.Unauthorized ? 401 : 500;
                    var isParsed = false;
                    string outDateTimeString = null;

                    responseDictionary.TryGetValue("LockoutEndDateTime", out outDateTimeString);
                    // error_description must be present: the indexer throws KeyNotFoundException
                    // when it is missing, and the catch turns that into a plain failure.
                    var errorDescription = responseDictionary["error_description"];

                    var lockoutEndDateTime = default(DateTimeOffset);
                    if (!string.IsNullOrEmpty(outDateTimeString))
                    {
                        isParsed = DateTimeOffset.TryParse(outDateTimeString, out lockoutEndDateTime);
                    }

                    //If errorDescription is "Token could not be validated"
                    //this means that the token expired, then we must generate a new one
                    if (errorDescription == TokenInvalidErrorDescriptionComparison)
                    {
                        //Creates a new token
                        _cacheContext.InMemoryCache.Set("Token", await GetNewToken());
                        
                        //If the new token was not created, means that the user must be logout
                        if (string.IsNullOrEmpty(_cacheContext.InMemoryCache.Get("Token")))
                        {
                            // With the entry removed, later ApplyDynamicHeaders calls send no
                            // Authorization at all.
                            _cacheContext.InMemoryCache.Remove("Token");
                            return new ToolkitResult<LockerTokenResponse>(false, null);
                        }

                        //If the renewal gave back the token that was just rejected, stop here
                        if (_cacheContext.InMemoryCache.Get("Token") == sentToken)
                        {
                            // GetNewToken returns the cached token inside its 10-second window, so
                            // this comparison is what ends the retry when no fresh login happened.
                            return new ToolkitResult<LockerTokenResponse>(false, null);
                        }

                        //If the new token was created, the same request is executed again
                        return await GetLockerTokenWithPasscode(passcode);
                    }

                    // A LockerTokenResponse is returned only when a lockout time parsed, so every
                    // other failure carries null.
                    var succeeded = false;
                    var lockerResponse = (isParsed)
                        ? new LockerTokenResponse()
                        {
                            Error = errorCode,
                            ErrorDescription = errorDescription,
                            LockoutEndDateTime = lockoutEndDateTime
                        }
                    : null;

                    return new ToolkitResult<LockerTokenResponse>(succeeded, lockerResponse);
                }

                if (responseDictionary == null || responseDictionary.Count <= 0)
                {
                    return new ToolkitResult<LockerTokenResponse>(false, null);
                }

                // Both keys must be present. A missing one throws, and the catch reports failure
                // before anything is stored.
                var lockerToken = responseDictionary["access_token"];
                var refreshtoken = responseDictionary["refresh_token"];

                // The refresh and access tokens persist in the account store, and the access token
                // is also cached as LockerToken. The returned response object is empty.
                await _accountStore.SetLockerApiRefreshToken(refreshtoken);
                await _accountStore.SetLockerApiAccessToken(lockerToken);
                _cacheContext.InMemoryCache.Set("LockerToken", lockerToken);

                return new ToolkitResult<LockerTokenResponse>(true, new LockerTokenResponse());
            }
            catch
            {
                return new ToolkitResult<LockerTokenResponse>(false, null);
            }
        }

        /// <summary>
        /// Locker calls go through _httpClient with ApplyDynamicHeaders, so they carry the
        /// in-memory Token as Bearer, not LockerToken.
        /// </summary>
        public async Task<ToolkitResult<LockerAuthenticationResponse>> GetLockerAuthentication()
        {
            try
            {
                var endpoint = new Url("authentication");
                var request = new HttpRequestMessage(HttpMethod.Get, Url.Combine(_lockerBaseAddress, endpoint));
                var result = await _httpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
                if (!result.IsSuccessStatusCode)
                {
                    return new ToolkitResult<LockerAuthenticationResponse>(false, null);
                }

                var content = await result.Content.ReadAsStringAsync();
                if (string.IsNullOrEmpty(content))
                {
                    return new ToolkitResult<LockerAuthenticationResponse>(false, null);
                }

                // An empty body, a failure status or a null parse each give a failed result with
                // no payload.
                var authenticationResponse = JsonConvert.DeserializeObject<LockerAuthenticationResponse>(content);
                if (authenticationResponse == null)
                {
                    return new ToolkitResult<LockerAuthenticationResponse>(false, null);
                }

                return new ToolkitResult<LockerAuthenticationResponse>(true, authenticationResponse);
            }
            catch
            {
                return new ToolkitResult<LockerAuthenticationResponse>(false, null);
            }
        }

        /// <summary>
        /// The reply body is returned as Result whether or not the status is a success, so a
        /// failure also carries the server's text.
        /// </summary>
        public async Task<ToolkitResult<string>> PasswordConfirm(string request)
        {
            try
            {
                var endpoint = new Url($"password/confirm");
                var jsonContent = JsonConvert.SerializeObject(new { password = request });
                var stringContent = new StringContent(jsonContent, Encoding.UTF8, "application/json");
                var httpRequest = new HttpRequestMessage(HttpMethod.Post, Url.Combine(_lockerBaseAddress, endpoint))
                {
                    Content = stringContent
                };
                var result = await _httpClient.SendAsync(httpRequest, ApplyDynamicHeaders).ConfigureAwait(false);
                var content = await result.Content.ReadAsStringAsync();
                return new ToolkitResult<string>(result.IsSuccessStatusCode, content);
            }
            catch
            {
                return new ToolkitResult<string>(false, null);
            }
        }

        /// <summary>
        /// A POST with no body. True only for a success status; exceptions give false.
        /// </summary>
        public async Task<bool> ResetPasscodeRequest()
        {
            try
            {
                var endpoint = new Url($"passcode/reset");
                var message = new HttpRequestMessage(HttpMethod.Post, Url.Combine(_lockerBaseAddress, endpoint));
                var result = await _httpClient.SendAsync(message, ApplyDynamicHeaders).ConfigureAwait(false);

                return result.IsSuccessStatusCode;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Passcode and password go as JSON, and the success flag is returned both as Succeeded and
        /// as Result.
        /// </summary>
        public async Task<ToolkitResult<bool>> SetPasscode(SetPasscodeRequest request)
        {
            try
            {
                var endpoint = new Url($"passcode");
                var jsonContent = JsonConvert.SerializeObject(new
                {
                    passcode = request.Passcode,
                    password = request.Password
                });
                var stringContent = new StringContent(jsonContent, Encoding.UTF8, "application/json");
                var message = new HttpRequestMessage(HttpMethod.Post, Url.Combine(_lockerBaseAddress, endpoint))
                {
                    Content = stringContent
                };
                var result = await _httpClient.SendAsync(message, ApplyDynamicHeaders).ConfigureAwait(false);

                return new ToolkitResult<bool>(result.IsSuccessStatusCode, result.IsSuccessStatusCode);
            }
            catch
            {
                return new ToolkitResult<bool>(false, false);
            }
        }

        #region Planner

        /// <summary>
        /// Wraps each cached or fresh event in a successful ToolkitResult and turns a stream error
        /// into a final failed result.
        /// </summary>
        public virtual IObservable<ToolkitResult<EventResponse>> GetEvent(PlannerEventRequest request)
        {
            var url = new Url($"api/planner/events/{request.Id}");

            return _secureCache.GetAnyCachedThenLatest<EventResponse>(
                    url,
                    async httpRequest => await _httpClient.SendAsync(httpRequest, ApplyDynamicHeaders).ConfigureAwait(false))
                .Select(x => new ToolkitResult<EventResponse>(true, x))
                .Catch<ToolkitResult<EventResponse>, Exception>((ex) =>
                {
                    // After an error the stream switches to this single result, so a subscriber
                    // may see a cached success followed by a failure. Errors that carry a response
                    // are mapped through ToToolkitResult; any other error gives a bare failure.
                    return ex is HttpRequestExceptionWithResponse exWithResponse
                        ? Observable.FromAsync(() => exWithResponse.HttpResponseMessage.ToToolkitResult<EventResponse>(false))
                        : Observable.Return(new ToolkitResult<EventResponse>(false));
                });
        }

        public IObservable<EventsResponse> GetUpcomingNewEvents(PlannerEventsRequest request)
        {
            return GetPlannerEvents(request, "api/planner/events/upcoming/new");
        }

        public virtual IObservable<EventsResponse> GetUpcomingAcceptedEvents(PlannerEventsRequest request)
        {
            return GetPlannerEvents(request, "api/planner/events/upcoming/accepted");
        }

        public IObservable<EventsResponse> GetUpcomingDeclinedEvents(PlannerEventsRequest request)
        {
            return GetPlannerEvents(request, "api/planner/events/upcoming/declined");
        }

        /// <summary>
        /// since is always sent in ISO 8601, and top and skip only when set. The three
        /// upcoming-event lists differ only in path.
        /// </summary>
        private IObservable<EventsResponse> GetPlannerEvents(PlannerEventsRequest request, string urlString)
        {
            var client = _httpClient;
            var url = new Url(urlString);
            if (request.Top != null)
            {
                url.QueryParams.Add("top", request.Top.Value);
            }
            if (request.Skip != null)
            {
                url.QueryParams.Add("skip", request.Skip.Value);
            }

            url.QueryParams.Add("since", request.Since.ToIso8601());

            async Task<HttpResponseMessage> RequestFunction(HttpRequestMessage message) => await client.SendAsync(message, ApplyDynamicHeaders).ConfigureAwait(false);

            return _secureCache.GetAnyCachedThenLatest<EventsResponse>(url, RequestFunction);
        }

        /// <summary>
        /// The reply status for one event, read through the secure cache.
        /// </summary>
        public virtual IObservable<PlannerEventRsvpResponse> CheckPlannerEventAttendingStatus(int eventId)
        {
            var client = _httpClient;
            var url = new Url($"api/planner/events/{eventId}/reply");

            async Task<HttpResponseMessage> RequestFunction(HttpRequestMessage request) =>
                await client.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);

            return _secureCache.GetAnyCachedThenLatest<PlannerEventRsvpResponse>(url, RequestFunction);
        }

        /// <summary>
        /// Posts the RSVP as JSON. There is no try block, so network exceptions reach the caller.
        /// </summary>
        public async Task<ToolkitResult<PlannerEventRsvpResponse>> PostRsvpToEvent(PlannerEventRsvpRequest request, int eventId)
        {
            var url = new Url($"api/planner/events/{eventId}/reply");

            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

            var httpRequest = new HttpRequestMessage(HttpMethod.Post, (string)url)
            {
                Content = content
            };

            var response = await _httpClient.SendAsync(httpRequest, ApplyDynamicHeaders).ConfigureAwait(false);

            return await response.ToToolkitResult<PlannerEventRsvpResponse>(true);
        }
        #endregion

        /// <summary>
        /// Sits in front of the injected handler for every _httpClient request and gives eligible
        /// requests one retry after a 401, using the token renewal delegate supplied by
        /// TabApiService.
        /// </summary>
        internal class UnauthorizedResponseMessageHandler : DelegatingHandler
        {
            private readonly Func<Task<string>> _newTokenAction;
            private readonly IFailedAuthorizationHandler _failedAuthorizationHandler;
            private readonly Func<ToolkitUrl> _getToolkitUrl;

            public UnauthorizedResponseMessageHandler(
                HttpMessageHandler innerHandler,
                Func<Task<string>> newTokenAction,
                Func<ToolkitUrl> getToolkitUrl,
                IFailedAuthorizationHandler failedAuthorizationHandler)
                : base(innerHandler)
            {
                _newTokenAction = newTokenAction;
                _failedAuthorizationHandler = failedAuthorizationHandler;
                _getToolkitUrl = getToolkitUrl;
            }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var isTabUrl = request.RequestUri.IsTabUrl();
                // These cases get no retry: a request with content, a non-Tab address, or the
                // token endpoint itself, which keeps a failed login from triggering another
                // renewal.
                if (request.Content != null || !isTabUrl || request.RequestUri.AbsoluteUri.EndsWith("/token"))
                {
                    return await base.SendAsync(request, cancellationToken);
                }

                var initialResponse = await base.SendAsync(request, cancellationToken);
                if (initialResponse.StatusCode != HttpStatusCode.Unauthorized)
                {
                    return initialResponse;
                }

                // May wait on GetNewToken's shared lock, or receive a token that another request's
                // renewal obtained within the 10-second window.
                var newToken = await _newTokenAction.Invoke();
                if (string.IsNullOrEmpty(newToken))
                {
                    // Without a token, the pending ToolkitUrl is handed over once and token expiry
                    // is handled; the caller still receives the original 401.
                    _failedAuthorizationHandler.ToolkitUrl = _getToolkitUrl?.Invoke();
                    _failedAuthorizationHandler.HandleTokenExpiry();
                    return initialResponse;
                }

                // The same request message is sent again with the new header. A second 401 is
                // returned as-is, with no further retry.
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", newToken);
                return await base.SendAsync(request, cancellationToken);
            }
        }
    }
}
