/*
 * Adapts a fingerprint and face authentication plugin to the app's IBiometricService interface.
 * Most public methods forward to the injected IFingerprint, then pass the plugin's result through
 * a private mapping method. Each mapping method turns a plugin enum value into the app's own enum,
 * and any value it does not list falls back to None or Unknown. IsAvailableAsync is the exception:
 * it hands back the plugin's bool task without mapping. The only state is the two dependencies set
 * in the constructor, so the methods can be called in any order.
 */
using System.Threading;
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;
using ZendaLio.Portable.Services;
using Xamarin.Essentials;
using BiometricAvailability = ZendaLio.Portable.Models.Biometrics.BiometricAvailability;
using BiometricResultStatus = ZendaLio.Portable.Models.Biometrics.BiometricResultStatus;
using BiometricType = ZendaLio.Portable.Models.Biometrics.BiometricType;

namespace ZendaLio.Forms.Services
{
    /// <summary>
    /// Wraps Plugin.Fingerprint and converts its enums into lorbedor's own biometric types. Callers
    /// never see plugin types.
    /// </summary>
    public class BiometricService : IBiometricService
    {
        /// <summary>
        /// The plugin every public method delegates to; it is assigned once in the constructor and
        /// never replaced.
        /// </summary>
        IFingerprint _fingerprint;
        IDeviceInfoService _deviceInfoService;

        /// <summary>
        /// Both dependencies are stored as given, with no null check. A null fingerprint only
        /// fails, with a NullReferenceException, on the first method call.
        /// </summary>
        public BiometricService(IFingerprint fingerprint, IDeviceInfoService deviceInfoService)
        {
            _fingerprint = fingerprint;
            _deviceInfoService = deviceInfoService;
        }

        /// <summary>
        /// fallbackButtonText becomes the dialog's fallback title. Choosing it yields
        /// FallbackRequested rather than Failed. The default token never cancels.
        /// </summary>
        public async Task<BiometricResultStatus> AuthenticateAsync(string title, string reason, string fallbackButtonText, CancellationToken cancellationToken = new CancellationToken())
        {
            // Title and reason go to the configuration's constructor, and the fallback text is set
            // through the initializer. The caller's token is passed straight to the plugin.
            var result = await _fingerprint.AuthenticateAsync(
                    new AuthenticationRequestConfiguration(title, reason)
                    {
                        FallbackTitle = fallbackButtonText
                    },
                cancellationToken);

            // Only the Status of the plugin result is read, inside MapAuthResult; anything else
            // the result carries is dropped.
            return MapAuthResult(result);
        }

        public async Task<BiometricType> GetAuthenticationTypeAsync()
        {
            // The plugin tells whether the device authenticates by fingerprint or face.
            return MapType(await _fingerprint.GetAuthenticationTypeAsync());
        }

        /// <summary>
        /// The flag is passed to the plugin unchanged; this method only adds the enum mapping on
        /// the way back.
        /// </summary>
        public async Task<BiometricAvailability> GetAvailabilityAsync(bool allowAlternativeAuthentication = false)
        {
            var result = await _fingerprint.GetAvailabilityAsync(allowAlternativeAuthentication);

            return MapAvailability(result);
        }

        /// <summary>
        /// Unlike the other methods, this does not await or map anything, so the caller gets the
        /// plugin's own task and bool.
        /// </summary>
        public Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false)
        {
            return _fingerprint.IsAvailableAsync(allowAlternativeAuthentication);
        }

        /// <summary>
        /// Only Fingerprint and Face have app equivalents; every other plugin value becomes
        /// BiometricType.None.
        /// </summary>
        BiometricType MapType(AuthenticationType authenticationType)
        {
            switch (authenticationType)
            {
                case AuthenticationType.Fingerprint:
                    return BiometricType.Fingerprint;
                case AuthenticationType.Face:
                    return BiometricType.Face;
                default:
                    return BiometricType.None;
            }
        }

        /// <summary>
        /// Each listed plugin value maps to the app value of the same name. Any unlisted value
        /// reaches the default branch and becomes Unknown, so a value this switch does not know
        /// never throws here.
        /// </summary>
        BiometricAvailability MapAvailability(FingerprintAvailability fingerprintAvailability)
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
        /// Each plugin status maps to the app's status of the same meaning. Unknown and any
        /// unlisted status both become Unknown, while UnknownError stays distinct.
        /// </summary>
        BiometricResultStatus MapAuthResult(FingerprintAuthenticationResult fingerprintAuthenticationResult)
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
                    return BiometricResultStatus.NotAvailable;
                case FingerprintAuthenticationResultStatus.TooManyAttempts:
                    return BiometricResultStatus.TooManyAttempts;
                case FingerprintAuthenticationResultStatus.UnknownError:
                    return BiometricResultStatus.UnknownError;
                // The stacked labels make Unknown and default share one return.
                case FingerprintAuthenticationResultStatus.Unknown:
                default:
                    return BiometricResultStatus.Unknown;
            }
        }
    }
}
