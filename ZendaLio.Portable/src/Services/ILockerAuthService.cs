/*
 * Locker access: biometric token retrieval and storage, passcode authentication, biometrics on/off
 * state and sensor type, and navigation into the locker. Authentication calls take a reachability
 * flag and a comparison date from the caller.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Models.Biometrics;
using ZendaLio.Portable.Models.Locker;

namespace ZendaLio.Portable.Services
{
    public interface ILockerAuthService
    {
        event EventHandler ErrorPopupDisappearing;
        Task<BiometricResult> GetAuthenticationToken();
        Task<bool> StoreAuthenticationToken(string passcode, string password);
        Task<LockerAuthenticationResponse> CanAuthenticate(bool isReachable, DateTime compareDate);
        /// <summary>
        /// compareDate is optional here but required in CanAuthenticate.
        /// </summary>
        Task<ToolkitResult<LockerTokenResponse>> PasscodeAuthentication(string passcode, bool isReachable, DateTime? compareDate = null);
        /// <summary>
        /// Setting the biometrics state is synchronous while reading it is async.
        /// </summary>
        bool SetBiometricsEnabledState(bool enabled);
        Task<bool> IsAvailable();
        Task<BiometricsEnabledState> GetBiometricsEnabledState();
        Task<BiometricType> GetBiometricType();
        Task NavigateToLocker(int? deepLockerFileId = null);
    }
}
