/*
 * Wraps an injected fingerprint plugin behind the app's biometric service contract, so callers see
 * only app-owned enums. Authentication builds a request from the title, reason and fallback text,
 * awaits the plugin, then maps the result's status. Availability results are mapped the same way,
 * while IsAvailableAsync hands back the plugin's bool unchanged. The biometric type is left to
 * subclasses through GetBiometricsType. The only state is the plugin instance given at
 * construction.
 */
using System.Threading;
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;
using ZendaLio.Portable.Models.Biometrics;
using ZendaLio.Portable.Services;

namespace ZendaLio.Forms.Services
{
    /// <summary>
    /// Adapts an IFingerprint to lorbedor's IBiometricService, translating plugin enums into the
    /// app's own status types; subclasses supply only the biometric type lookup.
    /// </summary>
    public abstract class BiometricServiceBase : IBiometricService
    {
        /// <summary>
        /// The plugin instance every call delegates to; being protected, subclasses can also reach
        /// it when implementing GetBiometricsType.
        /// </summary>
        protected readonly IFingerprint _fingerprint;

        protected BiometricServiceBase(IFingerprint fingerprint)
        {
            _fingerprint = fingerprint;
        }

        public async Task<BiometricResultStatus> AuthenticateAsync(string title, string reason, string fallbackButtonText, CancellationToken cancellationToken = default)
        {
            // Title and reason go to the configuration's constructor and the fallback text to
            // FallbackTitle; the cancellation token is passed on unchanged, so what cancelling
            // does is up to the plugin.
            var result = await _fingerprint.AuthenticateAsync(new AuthenticationRequestConfiguration(title, reason)
            {
                FallbackTitle = fallbackButtonText
            }, cancellationToken);

            // Only the Status of the plugin result is kept; anything else the result carries is
            // dropped here.
            return MapAuthResult(result);
        }

        /// <summary>
        /// Answers from the subclass lookup; the plugin's own GetAuthenticationTypeAsync is not
        /// consulted.
        /// </summary>
        public async Task<BiometricType> GetAuthenticationTypeAsync()
        {
            return await GetBiometricsType();
        }

        public async Task<BiometricAvailability> GetAvailabilityAsync(bool allowAlternativeAuthentication = false)
        {
            var fingerprintAvailability = await _fingerprint.GetAvailabilityAsync(allowAlternativeAuthentication);

            return MapAvailability(fingerprintAvailability);
        }

        public Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false)
        {
            return _fingerprint.IsAvailableAsync(allowAlternativeAuthentication);
        }

        /// <summary>
        /// The only member a subclass must supply, and the sole source of what
        /// GetAuthenticationTypeAsync reports.
        /// </summary>
        public abstract Task<BiometricType> GetBiometricsType();

        /// <summary>
        /// Maps each value to the app value of the same name, so Denied becomes Denied; any value
        /// outside the eight listed cases becomes Unknown instead of throwing.
        /// </summary>
        private BiometricAvailability MapAvailability(FingerprintAvailability fingerprintAvailability)
        {
            switch (fingerprintAvailability)
            {
                case FingerprintAvailability.Available:
                    return BiometricAvailability.Available;
                case FingerprintAvailability.NoImplementation:
                    return BiometricAvailability.NoImplementation;
                case FingerprintAvailability.NoApi:
                    return BiometricAvailability.NoApi;
                case FingerprintAvailability.NoPermission:
                    return BiometricAvailability.NoPermission;
                case FingerprintAvailability.NoSensor:
                    return BiometricAvailability.NoSensor;
                case FingerprintAvailability.NoFingerprint:
                    return BiometricAvailability.NoFingerprint;
                case FingerprintAvailability.NoFallback:
                    return BiometricAvailability.NoFallback;
                case FingerprintAvailability.Denied:
                    return BiometricAvailability.Denied;
                default:
                    return BiometricAvailability.Unknown;
            }
        }

        /// <summary>
        /// Unmatched statuses leave the switch and reach the return after it, so any status not
        /// listed becomes Unknown; the plugin's Canceled is spelled Cancelled on the app side.
        /// </summary>
        private BiometricResultStatus MapAuthResult(FingerprintAuthenticationResult fingerprintAuthenticationResult)
        {
            switch (fingerprintAuthenticationResult.Status)
            {
                case FingerprintAuthenticationResultStatus.Succeeded:
                    return BiometricResultStatus.Succeeded;
                case FingerprintAuthenticationResultStatus.Canceled:
                    return BiometricResultStatus.Cancelled;
                case FingerprintAuthenticationResultStatus.Denied:
                    return BiometricResultStatus.Denied;
                case FingerprintAuthenticationResultStatus.Failed:
                    return BiometricResultStatus.Failed;
                case FingerprintAuthenticationResultStatus.FallbackRequested:
                    return BiometricResultStatus.FallbackRequested;
                case FingerprintAuthenticationResultStatus.NotAvailable:
                    // NotAvailable means the device could not attempt authentication, so it maps
                    // to NotAvailable rather than Failed.
                    return BiometricResultStatus.NotAvailable;
                case FingerprintAuthenticationResultStatus.TooManyAttempts:
                    return BiometricResultStatus.TooManyAttempts;
                case FingerprintAuthenticationResultStatus.UnknownError:
                    return BiometricResultStatus.UnknownError;
            }

            return BiometricResultStatus.Unknown;
        }
    }
}
