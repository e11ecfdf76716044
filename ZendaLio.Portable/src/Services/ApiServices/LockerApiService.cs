/*
 * Calls a locker HTTP API: it swaps a stored refresh token for an access token at a separate token
 * endpoint, then lists filter options, counts and searches files, fetches a single file and marks
 * files as read. All requests go through one HttpClient. Its handler is given GetNewToken and
 * GetToolkitUrl as callbacks, and ApplyDynamicHeaders sets the headers on each request. The access
 * token lives under the "LockerToken" key of the in-memory cache, which is shared state.
 * GetLockerTokenWithRefreshToken writes it, and GetNewToken and ApplyDynamicHeaders read it.
 * Searches and single-file reads go through the secure cache, which can yield a cached value
 * before the latest one.
 */
using Akavache;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Locker;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Storage;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Caching.Memory;
using Flurl;
using Newtonsoft.Json;
using Polly;
using Polly.Wrap;
using Newtonsoft.Json.Linq;

namespace ZendaLio.Portable.Services.ApiServices
{
    public class LockerApiService : FileApiService, ILockerApiService
    {
        /// <summary>
        /// Static, so it is shared by every instance; it makes token refreshes run one at a time
        /// across the process.
        /// </summary>
        private static readonly SemaphoreLocker _semaphoreLocker = new SemaphoreLocker();
        private readonly HttpClient _lockerTokenHttpClient;
        private readonly IDiskStorageService _persistedCache;
        private readonly IAccountStore _accountStore;
        private string _tabApiBaseUri;
        /// <summary>
        /// Time of the last refresh attempt. GetNewToken uses it to allow at most one refresh in
        /// any 10-second window.
        /// </summary>
        private DateTimeOffset? _lastGetNewTokenResetTime;
        private readonly ICacheContext _cacheContext;

        private static string _lockerToken;
        public static string ApiPath = "api/locker/";
        public LockerApiService(ILockerFailedAuthorizationHandler failedAuthorizationHandler,
                                    IAppInfoService appInfoService,
                                    IDiskStorageService persistedCache,
                                    HttpMessageHandler handler,
                                    ISecureHttpCache httpSecureCache,
                                    IAccountStore accountStore,
                                    IAppConfigurationService appConfigurationService,
                                    IWorkspaceNameResolver workspaceNameResolver,
                                    ICacheContext cacheContext,
                                    ILockerProgressMessageHandlerFactory progressMessageHandlerFactory) : base(httpSecureCache, cacheContext, failedAuthorizationHandler, progressMessageHandlerFactory)
        {
            _persistedCache = persistedCache;
            _accountStore = accountStore;
            _workspaceNameResolver = workspaceNameResolver;
            _cacheContext = cacheContext;

            // The strings are joined with no separator, so LockerApiUrl needs a trailing slash to
            // give a path like ".../api/locker/". Relative paths such as "files/options" are
            // resolved under this base.
            var lockerApiUri = new Uri(appConfigurationService.GetCurrentConfiguration().Environment.LockerApiUrl + ApiPath);
            _tabApiBaseUri = appConfigurationService.GetCurrentConfiguration().Environment.TabApiUrl;
            // The wrapping handler gets GetNewToken, GetToolkitUrl and the failure handler as
            // callbacks, along with the inner handler that does the actual sending.
            _lockerTokenHttpClient = new HttpClient(new TabApiService.UnauthorizedResponseMessageHandler(handler, GetNewToken, GetToolkitUrl, failedAuthorizationHandler))
            {
                BaseAddress = lockerApiUri
            };
            _lockerTokenHttpClient.DefaultRequestHeaders.Add("Client-Version", appInfoService.VersionName);
            _lockerTokenHttpClient.AddApiVersionDefaultHeader();
            // Passes the same token and toolkit callbacks and the same base URI on to the base
            // service.
            Init(GetNewToken, GetToolkitUrl, lockerApiUri);
        }

        public ToolkitUrl ToolkitUrl { get; set; }
        public static string Token
        {
            get { return _lockerToken; }
            set { _lockerToken = value; }
        }

        private ToolkitUrl GetToolkitUrl()
        {
            return ToolkitUrl;
        }

        /// <summary>
        /// Authorization is cleared, not left alone, when no token is cached or the request is
        /// unauthorized, so a header set earlier on the same headers object is not reused.
        /// Organization is removed before it is added, so applying this twice never leaves two
        /// values.
        /// </summary>
        private void ApplyDynamicHeaders(HttpRequestHeaders headers, bool authorized)
        {
            if (authorized && !string.IsNullOrWhiteSpace(_cacheContext.InMemoryCache.Get("LockerToken")))
            {
                headers.Authorization = new AuthenticationHeaderValue("Bearer", _cacheContext.InMemoryCache.Get("LockerToken"));
            }
            else
            {
                headers.Authorization = null;
            }
            var workspaceName = _workspaceNameResolver.GetWorkspaceName();
            headers.Remove("Organization");
            if (!string.IsNullOrWhiteSpace(workspaceName))
            {
                headers.Add("Organization", workspaceName);
            }
        }

        /// <summary>
        /// Single-argument form, so it can be passed as the header callback to SendAsync and
        /// PutAsync.
        /// </summary>
        private void ApplyDynamicHeaders(HttpRequestHeaders headers) => ApplyDynamicHeaders(headers, true);

        /// <summary>
        /// Returns null at once, without taking the lock, when no refresh token is stored.
        /// </summary>
        private async Task<string> GetNewToken()
        {
            var lockerApiRefreshToken = await _accountStore.GetLockerApiRefreshToken();
            if (string.IsNullOrEmpty(lockerApiRefreshToken))
            {
                return null;
            }
            return await _semaphoreLocker.LockAsync(async () =>
            {
                // The time is recorded before the call, so failed attempts also throttle. Example:
                // an attempt at 100 s means a caller at 110 s (110 - 100 = 10, not > 10) gets the
                // cached token, while a caller at 111 s refreshes again. Callers that wait on the
                // semaphore behind a refresh then read the token it stored.
                if (!_lastGetNewTokenResetTime.HasValue || (DateTimeOffset.UtcNow.ToUnixSeconds() - _lastGetNewTokenResetTime.Value.ToUnixSeconds()) > 10)
                {
                    _lastGetNewTokenResetTime = DateTimeOffset.UtcNow;
                    var lockerTokenResult = await GetLockerTokenWithRefreshToken();
                    if (lockerTokenResult?.Succeeded ?? false)
                    {
                        return _cacheContext.InMemoryCache.Get("LockerToken");
                    }
                    return null;
                }
                return _cacheContext.InMemoryCache.Get("LockerToken");
            });
        }

        /// <summary>
        /// POSTs a refresh_token grant as a form to TabApiUrl + "connect/token". The URL is
        /// absolute, so the client's locker base address plays no part. On success the access token
        /// goes into the in-memory cache, and both the new refresh token and the access token are
        /// persisted.
        /// </summary>
        public async Task<ToolkitResult<LockerTokenResponse>> GetLockerTokenWithRefreshToken()
        {
            try
            {
                var refreshToken = await _accountStore.GetLockerApiRefreshToken();
                string url = Url.Combine(_tabApiBaseUri, "connect/token");
                var payload = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    {"refresh_token", refreshToken},
                    {"grant_type", "refresh_token"},
                    {"client_id", "locker.client"},
                });
                var response = await _lockerTokenHttpClient.PostAsync(url, payload).ConfigureAwait(false);
                var responseMsgContent = await response.Content.ReadAsStringAsync();
                // If the body is not a flat JSON object of strings, this throws. The catch below
                // then turns that into an unsuccessful result.
                var responseDeserialize = JsonConvert.DeserializeObject<Dictionary<string, string>>(responseMsgContent);

                if (!response.IsSuccessStatusCode)
                {
                    int errorCode;
                    // Only 400 and 401 are kept as they are. Every other failure status is
                    // reported as 500.
                    if (response.StatusCode == HttpStatusCode.BadRequest)
                    {
                        errorCode = 400;
                    }
                    else if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        errorCode = 401;
                    }
                    else
                    {
                        errorCode = 500;
                    }

                    // If the response has no "LockoutEndDateTime" or "error_description" key, the
                    // dictionary indexer throws and the catch returns failure. When the date does
                    // not parse, the failure carries no details at all.
                    var isDateTime = DateTimeOffset.TryParse(responseDeserialize["LockoutEndDateTime"], out DateTimeOffset lockoutEndDateTime);
                    var errorDescription = responseDeserialize["error_description"];
                    return new ToolkitResult<LockerTokenResponse>(false, isDateTime ? new LockerTokenResponse { Error = errorCode, ErrorDescription = errorDescription, LockoutEndDateTime = lockoutEndDateTime } : null);
                }
                // A success status with an empty body counts as failure, because there is no token
                // to store.
                if (responseDeserialize == null || responseDeserialize.Count() <= 0)
                {
                    return new ToolkitResult<LockerTokenResponse>(false, null);
                }

                _cacheContext.InMemoryCache.Set("LockerToken", responseDeserialize["access_token"]);
                string refreshT = responseDeserialize["refresh_token"];
                await _accountStore.SetLockerApiRefreshToken(refreshT);
                await _accountStore.SetLockerApiAccessToken(_cacheContext.InMemoryCache.Get("LockerToken"));

                // The success payload is an empty response object; callers read the token from the
                // cache, not from this result.
                return new ToolkitResult<LockerTokenResponse>(true, new LockerTokenResponse());
            }
            catch (Exception ex)
            {
                return new ToolkitResult<LockerTokenResponse>(false, null);
            }
        }

        /// <summary>
        /// GETs the filter options. Both an empty body and a failure status give (false, null), and
        /// the empty-body check runs first.
        /// </summary>
        public async Task<ToolkitResult<LockerFileSearchFilterOptionsResponse>> GetLockerFilterOptions()
        {
            try
            {
                var url = new Url($"files/options");
                var response = await GetAsyncConfigureAwait(_lockerTokenHttpClient, HttpMethod.Get, url);
                var responseContent = await response.Content.ReadAsStringAsync();
                if (string.IsNullOrEmpty(responseContent))
                {
                    return new ToolkitResult<LockerFileSearchFilterOptionsResponse>(false, null);
                }

                if (!response.IsSuccessStatusCode)
                {
                    return new ToolkitResult<LockerFileSearchFilterOptionsResponse>(false, null);
                }

                var optionsResponse = JsonConvert.DeserializeObject<LockerFileSearchFilterOptionsResponse>(responseContent);

                if (optionsResponse == null)
                {
                    return new ToolkitResult<LockerFileSearchFilterOptionsResponse>(false, null);
                }

                return new ToolkitResult<LockerFileSearchFilterOptionsResponse>(true, optionsResponse);
            }
            catch (Exception ex)
            {
                return new ToolkitResult<LockerFileSearchFilterOptionsResponse>(false, null);
            }
        }

        public async Task<ToolkitResult<LockerFileSearchCountResponse>> LockerFileCountSearch(LockerFileSearchRequest request)
        {
            try
            {
                // The relative path is combined with the base address inside
                // GetAsyncConfigureAwait.
                var url = new Url($"files/count");

                if (!string.IsNullOrWhiteSpace(request.SearchTerm))
                {
                    // The term is HTML-encoded before Flurl URL-encodes it as a query value. For
                    // example, "a&b" is sent as the encoded form of "a&amp;b".
                    url.SetQueryParam("searchTerm", HttpUtility.HtmlEncode(request.SearchTerm));
                }
                if (request.FilterOptionValues?.Any() ?? false)
                {
                    // Each filter value writes its own query parameters into the same Url
                    // instance.
                    for (int i = 0; i < request.FilterOptionValues.Count(); i++)
                    {
                        request.FilterOptionValues.ElementAt(i).ApplyToUrl(url);
                    }
                }

                var response = await GetAsyncConfigureAwait(_lockerTokenHttpClient, HttpMethod.Get, url);
                var responseContent = await response.Content.ReadAsStringAsync();
                if (string.IsNullOrEmpty(responseContent))
                {
                    return new ToolkitResult<LockerFileSearchCountResponse>(false, null);
                }

                if (!response.IsSuccessStatusCode)
                {
                    return new ToolkitResult<LockerFileSearchCountResponse>(false, null);
                }

                var countResponse = JsonConvert.DeserializeObject<LockerFileSearchCountResponse>(responseContent);

                if (countResponse == null)
                {
                    return new ToolkitResult<LockerFileSearchCountResponse>(false, null);
                }

                return new ToolkitResult<LockerFileSearchCountResponse>(true, countResponse);
            }
            catch (Exception ex)
            {
                return new ToolkitResult<LockerFileSearchCountResponse>(false, null);
            }
        }


        /// <summary>
        /// Builds the same query as the count search plus paging. Unlike the other methods it has
        /// no try/catch, so errors reach the caller through the returned observable or as
        /// exceptions.
        /// </summary>
        public IObservable<LockerFileSearchResponse> LockerFileSearch(LockerFileSearchRequest request)
        {
            // The URL is made absolute here because it is handed to the secure cache, not to
            // GetAsyncConfigureAwait.
            var url = new Url(Url.Combine(_lockerTokenHttpClient.BaseAddress.AbsoluteUri, $"files"));

            if (!string.IsNullOrWhiteSpace(request.SearchTerm))
            {
                url.SetQueryParam("searchTerm", HttpUtility.HtmlEncode(request.SearchTerm));
            }
            if (request.FilterOptionValues?.Any() ?? false)
            {
                for (int i = 0; i < request.FilterOptionValues.Count(); i++)
                {
                    request.FilterOptionValues.ElementAt(i).ApplyToUrl(url);
                }
            }
            // skip and top are only added when they have a value. Otherwise the server's defaults
            // apply.
            if (request.Skip.HasValue)
            {
                url.SetQueryParam("skip", request.Skip, Flurl.NullValueHandling.Remove);
            }
            if (request.Top.HasValue)
            {
                url.QueryParams.Add("top", request.Top.Value, false, Flurl.NullValueHandling.Remove);
            }

            Func<HttpRequestMessage, Task<HttpResponseMessage>> getCataloguesFunc = async (requestMessage) =>
            {
                return await _lockerTokenHttpClient.SendAsync(requestMessage, ApplyDynamicHeaders).ConfigureAwait(false);
            };

            // The observable can emit a cached result and then the fetched one, so subscribers may
            // see more than one value.
            return _secureCache.GetAnyCachedThenLatest<LockerFileSearchResponse>(url, getCataloguesFunc, null, 0, false);
        }

        /// <summary>
        /// PUTs the request as JSON and reports only whether the status was a success. Exceptions
        /// give false.
        /// </summary>
        public async Task<bool> MarkLockerFileAsRead(MarkLockerFileReadRequest request)
        {
            try
            {
                var url = new Url($"files/markasread");
                var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                var response = await _lockerTokenHttpClient.PutAsync(url, content, ApplyDynamicHeaders).ConfigureAwait(false);
                return response.IsSuccessStatusCode;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public async Task<ToolkitResult<LockerFile>> GetLockerFile(int fileId)
        {
            try
            {
                var url = Url.Combine(_lockerTokenHttpClient.BaseAddress.AbsoluteUri, $"files/{fileId}");
                // TakeLast(1) waits for the cache observable to complete and keeps only its final
                // value, so a fresher fetched value wins over a cached one. If nothing is emitted,
                // ToTask faults and the catch returns failure.
                var lockerFile =
                    await _secureCache.GetAnyCachedThenLatest<LockerFile>(url, async (request) =>
                    {
                        return await _lockerTokenHttpClient.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
                    }).TakeLast(1).ToTask();

                if (lockerFile == null)
                {
                    return new ToolkitResult<LockerFile>(false, null);
                }
                return new ToolkitResult<LockerFile>(true, lockerFile);
            }
            catch (Exception ex)
            {
                return new ToolkitResult<LockerFile>(false, null);
            }
        }

        /// <summary>
        /// Despite the name, it sends any HTTP method. The URL is always combined with this
        /// service's base address, whichever client is passed in.
        /// </summary>
        private async Task<HttpResponseMessage> GetAsyncConfigureAwait(HttpClient client, HttpMethod method, Url url, HttpContent content = null)
        {
            try
            {
                var request = new HttpRequestMessage(method, Url.Combine(_lockerTokenHttpClient.BaseAddress.AbsoluteUri, url))
                {
                    Content = content
                };
                return await client.SendAsync(request, ApplyDynamicHeaders).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // A blank response replaces the exception. The callers then return an unsuccessful
                // result, either through their empty-body check or through their own catch.
                return new HttpResponseMessage();
            }
        }
    }
}
