/*
 * Implements the plugin interface by forwarding each call to the plugin's static current instance,
 * read on every access rather than cached. Authentication is run on the main thread through
 * Xamarin.Essentials, while the other queries run on the caller's thread.
 */
using System.Threading;
using System.Threading.Tasks;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Xamarin.Essentials;

namespace ZendaLio.Forms.Services
{
    public class FingerprintService : IFingerprint
    {
        private IFingerprint Fingerprint => CrossFingerprint.Current;

        public Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default)
        {
            // With a task-returning delegate, InvokeOnMainThreadAsync completes when the plugin's
            // task does, so the caller still receives the authentication result.
            return MainThread.InvokeOnMainThreadAsync(() => Fingerprint.AuthenticateAsync(authRequestConfig, cancellationToken));
        }

        public Task<AuthenticationType> GetAuthenticationTypeAsync()
        {
            return Fingerprint.GetAuthenticationTypeAsync();
        }

        public Task<FingerprintAvailability> GetAvailabilityAsync(bool allowAlternativeAuthentication = false)
        {
            return Fingerprint.GetAvailabilityAsync(allowAlternativeAuthentication);
        }

        public Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false)
        {
            return Fingerprint.IsAvailableAsync(false);
        }
    }
}
