/*
 * Posts one analytics content event per call, as JSON, to the analytics API address of the current
 * environment. It adds a bearer token when the in-memory cache holds one. The configuration is
 * read again on every call, so an environment change applies from the next event on. Nothing is
 * retried or queued.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Flurl;
using Newtonsoft.Json;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Models.Analytics;

namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// Sends each content event to the analytics API of the current environment, with the user's
    /// token. A refused event fails the returned task.
    /// </summary>
    public class AnalyticsService : IAnalyticsService
    {
        private readonly IAppConfigurationService _appConfigurationService;
        private readonly ICacheContext _cacheContext;
        private readonly HttpClient _httpClient;

        public AnalyticsService(IAppConfigurationService appConfigurationService, ICacheContext cacheContext, HttpMessageHandler handler)
        {
            _appConfigurationService = appConfigurationService;
            _cacheContext = cacheContext;
            // Passing false means disposing this client does not dispose the handler, so the
            // handler can go on serving other clients.
            _httpClient = new HttpClient(handler, false);
        }

        public async Task TrackContentEvent(AnalyticsContentData data)
        {
            var url = Url.Combine(_appConfigurationService.GetCurrentConfiguration().Environment.AnalyticsApiUrl, "api/events/content");
            var request = new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json")
            };

            var token = _cacheContext.InMemoryCache.Get("Token");
            // With no token, or only whitespace, the event is still sent, just without an
            // Authorization header.
            if (!string.IsNullOrWhiteSpace(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            // ConfigureAwait(false) lets the rest of the method resume off the caller's context;
            // nothing after it touches the UI.
            var response = await _httpClient.SendAsync(request).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
        }
    }
}
