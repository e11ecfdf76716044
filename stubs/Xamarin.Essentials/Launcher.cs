// Stand-in for Xamarin.Essentials (not the real package): links, shares and sign-ins go to
// apps that this machine doesn't have, so they are reported to the host (DeviceRequests).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task<bool> TryOpenAsync(Uri uri)
        {
            DeviceRequests.Report($"open {uri}");
            return Task.FromResult(true);
        }
    }

    public class ShareTextRequest
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public string Uri { get; set; }

        public System.Drawing.Rectangle PresentationSourceBounds { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            DeviceRequests.Report($"share {request.Title} {request.Text} {request.Uri}".Trim());
            return Task.CompletedTask;
        }
    }

    public class WebAuthenticatorResult
    {
        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();

        public string AccessToken => Properties.TryGetValue("access_token", out var token) ? token : null;
    }

    /// <summary>
    /// Signing in needs a browser that comes back to callbackUrl; there is none here, so the
    /// sign-in ends as when the user closes the browser: cancelled.
    /// </summary>
    public static class WebAuthenticator
    {
        public static Task<WebAuthenticatorResult> AuthenticateAsync(Uri url, Uri callbackUrl)
        {
            DeviceRequests.Report($"sign in at {url}");
            return Task.FromCanceled<WebAuthenticatorResult>(new CancellationToken(true));
        }
    }
}
