// Stand-in for Xamarin.Essentials (not the real package): links, shares and sign-ins go to
// apps that this machine doesn't have, so they are reported to the host (DeviceRequests); a
// sign-in's page is requested without a browser.
using System;
using System.Collections.Generic;
using System.Net.Http;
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
    /// There is no browser here: the sign-in page is requested as a browser opens it and its
    /// redirects are followed; the sign-in ends when one leads to callbackUrl, with what that
    /// address carries in its query and fragment. A page that never leads there ends it as when
    /// the user closes the browser: cancelled.
    /// </summary>
    public static class WebAuthenticator
    {
        public static async Task<WebAuthenticatorResult> AuthenticateAsync(Uri url, Uri callbackUrl)
        {
            DeviceRequests.Report($"sign in at {url}");
            using var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
            var next = url;
            for (var redirects = 0; next != null && redirects < 10; redirects++)
            {
                if (next.AbsoluteUri.StartsWith(callbackUrl.AbsoluteUri, StringComparison.OrdinalIgnoreCase))
                {
                    var result = new WebAuthenticatorResult();
                    foreach (var pair in (next.Query.TrimStart('?') + "&" + next.Fragment.TrimStart('#')).Split('&', StringSplitOptions.RemoveEmptyEntries))
                    {
                        var parts = pair.Split('=', 2);
                        result.Properties[Uri.UnescapeDataString(parts[0])] = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : string.Empty;
                    }

                    return result;
                }

                using var response = await http.GetAsync(next);
                next = response.Headers.Location == null ? null : new Uri(next, response.Headers.Location);
            }

            throw new TaskCanceledException();
        }
    }
}
