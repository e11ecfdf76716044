// Stand-in for Plugin.Fingerprint (not the real package). This machine has no fingerprint
// sensor, so the current implementation answers "not available"; a test may set another.
using System.Threading;
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;

namespace Plugin.Fingerprint
{
    public static class CrossFingerprint
    {
        public static IFingerprint Current { get; set; } = new NoSensorFingerprint();

        class NoSensorFingerprint : IFingerprint
        {
            public Task<FingerprintAvailability> GetAvailabilityAsync(bool allowAlternativeAuthentication = false)
                => Task.FromResult(FingerprintAvailability.NoSensor);

            public Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false)
                => Task.FromResult(false);

            public Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default)
                => Task.FromResult(new FingerprintAuthenticationResult { Status = FingerprintAuthenticationResultStatus.NotAvailable });

            public Task<AuthenticationType> GetAuthenticationTypeAsync()
                => Task.FromResult(AuthenticationType.None);
        }
    }
}
