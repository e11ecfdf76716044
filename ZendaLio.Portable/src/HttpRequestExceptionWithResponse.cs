using System.Net.Http;

namespace ZendaLio.Portable
{
    /// <summary>
    /// A failed HTTP request that keeps the response, so callers can read its status and body.
    /// </summary>
    public class HttpRequestExceptionWithResponse : HttpRequestException
    {
        public HttpRequestExceptionWithResponse(HttpResponseMessage httpResponseMessage)
            : base($"Response status code does not indicate success: {(int)httpResponseMessage.StatusCode} ({httpResponseMessage.ReasonPhrase}).",
                null, httpResponseMessage.StatusCode)
        {
            HttpResponseMessage = httpResponseMessage;
        }

        public HttpResponseMessage HttpResponseMessage { get; }
    }
}
