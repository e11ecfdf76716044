/*
 * Wraps an inner HTTP handler so that a request whose URI passes IsTabUrl gets one retry after a
 * 401 response. On a 401 it asks the supplied delegate for a fresh token, sets it as the Bearer
 * Authorization header and resends the same request. Other URIs pass straight through. If the
 * delegate returns null or empty, the failed-authorization handler is told the token expired, and
 * the original 401 response is returned.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Extensions;

namespace ZendaLio.Portable
{
    public class UnauthorizedResponseMessageHandler : DelegatingHandler
    {
        private readonly Func<Task<string>> _newTokenAction;
        private readonly IFailedAuthorizationHandler _failedAuthorizationHandler;

        public UnauthorizedResponseMessageHandler(HttpMessageHandler innerHandler, Func<Task<string>> newTokenAction, IFailedAuthorizationHandler failedAuthorizationHandler)
            : base(innerHandler)
        {
            _newTokenAction = newTokenAction;
            _failedAuthorizationHandler = failedAuthorizationHandler;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // We only want to inject Tokens for *TAB* web requests
            if (!request.RequestUri.IsTabUrl())
            {
                return await base.SendAsync(request, cancellationToken);
            }

            var initialResponse = await base.SendAsync(request, cancellationToken);
            if (initialResponse.StatusCode != HttpStatusCode.Unauthorized)
            {
                return initialResponse;
            }
            var newToken = await _newTokenAction();
            if (string.IsNullOrEmpty(newToken))
            {
                _failedAuthorizationHandler.HandleTokenExpiry();
                return initialResponse;
            }
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", newToken);
            // The retry's response is returned as it comes, so a second 401 is handed back without
            // another token request.
            return await base.SendAsync(request, cancellationToken);
        }
    }
}
