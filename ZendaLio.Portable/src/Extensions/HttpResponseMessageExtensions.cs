using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Extensions
{
    /// <summary>
    /// Turns an API response into a ToolkitResult. A failed response's body is read as the
    /// server's ErrorResponse; one that cannot be read gives an Unspecified error.
    /// </summary>
    public static class HttpResponseMessageExtensions
    {
        public static async Task<ToolkitResult> ToToolkitResult(this HttpResponseMessage response)
        {
            if (response.IsSuccessStatusCode)
            {
                return new ToolkitResult(true);
            }

            var body = await ReadBody(response).ConfigureAwait(false);
            return new ToolkitResult(false, ToError(body));
        }

        /// <summary>
        /// The body of a successful response is the result. With resultOnFailure the body of a
        /// failed response is read as a result too, for endpoints that explain a refusal in it.
        /// </summary>
        public static async Task<ToolkitResult<T>> ToToolkitResult<T>(this HttpResponseMessage response, bool resultOnFailure)
        {
            var body = await ReadBody(response).ConfigureAwait(false);
            if (response.IsSuccessStatusCode)
            {
                return new ToolkitResult<T>(true, Deserialize<T>(body));
            }

            var result = resultOnFailure ? Deserialize<T>(body) : default(T);
            return new ToolkitResult<T>(false, result, ToError(body));
        }

        private static async Task<string> ReadBody(HttpResponseMessage response)
        {
            return response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        }

        private static T Deserialize<T>(string body)
        {
            if (string.IsNullOrWhiteSpace(body))
            {
                return default(T);
            }

            try
            {
                return JsonConvert.DeserializeObject<T>(body);
            }
            catch (JsonException)
            {
                return default(T);
            }
        }

        private static ToolkitError ToError(string body)
        {
            var errorResponse = Deserialize<ErrorResponse>(body);
            return errorResponse == null
                ? new ToolkitError(ToolkitErrorType.Unspecified)
                : new ToolkitError(errorResponse.Message, errorResponse.ErrorCode);
        }
    }
}
