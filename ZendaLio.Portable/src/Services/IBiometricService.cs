/*
 * Biometric sign-in: check availability and sensor type, then authenticate with the given prompt
 * texts.
 */
using System.Threading;
using System.Threading.Tasks;
using ZendaLio.Portable.Models.Biometrics;

namespace ZendaLio.Portable.Services
{
    public interface IBiometricService
    {
        /// <summary>
        /// The prompt can be cancelled through the token; the default token never cancels.
        /// </summary>
        Task<BiometricResultStatus> AuthenticateAsync(string requestTitle, string requestReason, string fallbackButtonText, CancellationToken cancellationToken = default);
        Task<BiometricType> GetAuthenticationTypeAsync();
        /// <summary>
        /// Both availability checks exclude alternative authentication unless the flag is passed as
        /// true.
        /// </summary>
        Task<BiometricAvailability> GetAvailabilityAsync(bool allowAlternativeAuthentication = false);
        Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false);
    }
}
