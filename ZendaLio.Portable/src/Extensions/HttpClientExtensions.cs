/*
 * Adds overloads of the usual HttpClient verbs that take a header callback. Each builds an
 * HttpRequestMessage and passes it to the SendAsync overload here, which runs the callback on that
 * message's own headers and then sends it. Because the values go on the request and not on
 * DefaultRequestHeaders, requests made at the same time on one shared client can carry different
 * values. The JSON variants serialize the value with Newtonsoft.Json into UTF-8 content.
 * AddApiVersionDefaultHeader is the exception: it changes the client itself, so it affects every
 * later request.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace ZendaLio.Portable.Extensions
{
    /// <summary>
    /// HttpClient calls that let the caller set each request's headers just before it is sent,
    /// for values such as the token that can change between requests.
    /// </summary>
    public static class HttpClientExtensions
    {
        private const string ApiVersionHeader = "api-version";
        private const string ApiVersion = "12.0";

        /// <summary>
        /// Every request of the client then names the API version the app speaks.
        /// </summary>
        public static void AddApiVersionDefaultHeader(this HttpClient httpClient)
        {
            // Removing first lets this be called more than once; calling Add on a header name that
            // already exists would append a second value instead of replacing it.
            httpClient.DefaultRequestHeaders.Remove(ApiVersionHeader);
            httpClient.DefaultRequestHeaders.Add(ApiVersionHeader, ApiVersion);
        }

        public static Task<HttpResponseMessage> SendAsync(this HttpClient httpClient, HttpRequestMessage request,
            Action<HttpRequestHeaders> applyHeaders)
        {
            // A null callback is allowed and sends the request with only the client's default
            // headers. The callback runs before sending, so whatever it sets is on the message
            // when it goes out.
            applyHeaders?.Invoke(request.Headers);
            return httpClient.SendAsync(request);
        }

        public static Task<HttpResponseMessage> GetAsync(this HttpClient httpClient, string requestUri,
            Action<HttpRequestHeaders> applyHeaders)
        {
            return httpClient.SendAsync(new HttpRequestMessage(HttpMethod.Get, requestUri), applyHeaders);
        }

        public static Task<HttpResponseMessage> GetAsync(this HttpClient httpClient, Uri requestUri,
            Action<HttpRequestHeaders> applyHeaders)
        {
            return httpClient.SendAsync(new HttpRequestMessage(HttpMethod.Get, requestUri), applyHeaders);
        }

        public static Task<HttpResponseMessage> PostAsync(this HttpClient httpClient, string requestUri, HttpContent content,
            Action<HttpRequestHeaders> applyHeaders)
        {
            return httpClient.SendAsync(new HttpRequestMessage(HttpMethod.Post, requestUri) { Content = content }, applyHeaders);
        }

        public static Task<HttpResponseMessage> PutAsync(this HttpClient httpClient, string requestUri, HttpContent content,
            Action<HttpRequestHeaders> applyHeaders)
        {
            return httpClient.SendAsync(new HttpRequestMessage(HttpMethod.Put, requestUri) { Content = content }, applyHeaders);
        }

        public static Task<HttpResponseMessage> DeleteAsync(this HttpClient httpClient, string requestUri,
            Action<HttpRequestHeaders> applyHeaders)
        {
            return httpClient.SendAsync(new HttpRequestMessage(HttpMethod.Delete, requestUri), applyHeaders);
        }

        public static Task<HttpResponseMessage> PostAsJsonAsync<T>(this HttpClient httpClient, string requestUri, T value,
            Action<HttpRequestHeaders> applyHeaders)
        {
            // JsonContent runs before any task exists, so a value that cannot be serialized throws
            // to the caller synchronously instead of failing the returned task.
            return httpClient.PostAsync(requestUri, JsonContent(value), applyHeaders);
        }

        public static Task<HttpResponseMessage> PutAsJsonAsync<T>(this HttpClient httpClient, string requestUri, T value,
            Action<HttpRequestHeaders> applyHeaders)
        {
            return httpClient.PutAsync(requestUri, JsonContent(value), applyHeaders);
        }

        private static HttpContent JsonContent<T>(T value)
        {
            // Passing a media type and an encoding gives a Content-Type of application/json with a
            // UTF-8 charset.
            return new StringContent(JsonConvert.SerializeObject(value), Encoding.UTF8, "application/json");
        }
    }
}
