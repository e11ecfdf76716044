#region Using Directives

using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Models.Biometrics;
using ZendaLio.Portable.Models.Locker;
using ZendaLio.Portable.Services;

#endregion

namespace ZendaLio.Portable.Authentication
{
    /// <summary>
    /// Covers the locker's passcode and biometric sign-in, its lockout timing and navigation into
    /// it.
    /// </summary>
    public interface ILockerAuthService
    {
        /// <summary>
        /// This is settable, so the navigation service can be assigned after construction and
        /// before NavigateToLocker is used.
        /// </summary>
        INavigationService NavigationService { get; set; }

        /// <summary>
        /// Gets a token for the locker authentication.
        /// </summary>
        /// <returns>The locker authentication token.</returns>
        Task<BiometricResult> GetAuthenticationToken();

        /// <summary>
        /// Stores a token for the locker authentication.
        /// </summary>
        /// <returns>The result of	the store operation</returns>
        Task<bool> StoreAuthenticationToken(string passcode);

        /// <summary>
        /// Checks the authentication time to lock after missed period
        /// </summary>
        /// <param name="compareDate">A timespan to check the missed opportunity against</param>
        /// <returns>A boolean to indicate if any missed authentications happened within the period set</returns>
        Task<LockerAuthenticationResponse> CanAuthenticate(bool isReachable, DateTimeOffset compareDate);

        /// <summary>
        /// Checks the authentication time to lock after missed period
        /// </summary>
        /// <param name="passcode">The passcode typed by the user</param>
        /// <returns>A boolean to indicate if the TOTP passcode entered is valid</returns>
        Task<ToolkitResult<LockerTokenResponse>> PasscodeAuthentication(string passcode,
            bool isReachable,
            DateTimeOffset? compareDate = null);

        /// <summary>
        /// Sets the biometrics enabled state.
        /// </summary>
        /// <returns>true if biometrics is enabled on the device</returns>
        Task<bool> SetBiometricsEnabledState(bool enabled);

        /// <summary>
        /// Gets whether fingerprint or face recognition is available to use on this device.
        /// </summary>
        /// <returns>True if fingerprint or face recognition is available for use.</returns>
        Task<bool> IsAvailable();

        /// <summary>
        /// Gets the enabled status of biometrics
        /// </summary>
        Task<BiometricsEnabledState> GetBiometricsEnabledState();

        /// <summary>
        /// Gets the biometrics type on device if supported
        /// </summary>
        Task<BiometricType> GetBiometricType();

        /// <summary>
        /// Passing a file id opens the locker at that file. The default of null means no file is
        /// given.
        /// </summary>
        Task NavigateToLocker(int? deepLockerFileId = null);
    }
}
