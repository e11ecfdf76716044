/*
 * Builds a cache key for an HTTP request. It writes the URI, method and selected headers one per
 * line, adds the authorization when present, and hashes the text.
 */
#region using

using System.Linq;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;

#endregion
namespace System
{
	public static class HttpRequestMessageExtensions
	{
		public static String GenerateUniqueKey(this HttpRequestMessage request)
		{
			// Non-GET requests get a fresh Guid in place of the method name, so their key differs
			// on every call.
			String[] values = 
			{
				request.RequestUri.ToString(), request.Method == HttpMethod.Get ? request.Method.Method : Guid.NewGuid().ToString(),
				request.Headers.Accept.ConcatenateAll(x => x.CharSet + x.MediaType), request.Headers.AcceptEncoding.ConcatenateAll(x => x.Value),
				(request.Headers.Referrer ?? new Uri("http://example")).AbsoluteUri, request.Headers.UserAgent.ConcatenateAll(x => x.Product != null ? x.Product.ToString() : x.Comment),
                request.Headers.IfModifiedSince?.ToString(),
                request.Headers.IfNoneMatch?.ConcatenateAll(x => x.Tag, '|')
			};

			StringBuilder source = values.Aggregate(new StringBuilder(), (acc, x) =>
			{
				acc.AppendLine(x);
				return acc;
			});

			if (request.Headers.Authorization != null)
				source.AppendLine(request.Headers.Authorization.Parameter + request.Headers.Authorization.Scheme);

			// The result is the prefix plus the 32-bit hash in lowercase hex. For example, a hash
			// of 255 gives HttpSchedulerCache_ff.
			return "HttpSchedulerCache_" + source.ToString().GetHashCode().ToString("x", Globalization.CultureInfo.InvariantCulture);
		}
	}
}
