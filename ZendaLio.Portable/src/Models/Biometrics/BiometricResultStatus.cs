namespace ZendaLio.Portable.Models.Biometrics
{
    /// <summary>
    /// Outcome of a biometric authentication request. Only Succeeded means the user was verified;
    /// every other member is a non-success that callers must handle, including Cancelled,
    /// FallbackRequested and TooManyAttempts.
    /// </summary>
    public enum BiometricResultStatus
    {
        /// <summary>
        /// Indicates that the user was able to successfully authenticate.
        /// </summary>
        Succeeded,
        /// <summary>
        /// Indicates that the user canceled the authentication request.
        /// </summary>
        Cancelled,
        /// <summary>
        /// Indicates that the user was unable to authenticate.
        /// </summary>
        Denied,
        /// <summary>
        /// Indicates that a hardware or software error occurred while evaluating the policy.
        /// </summary>
        Failed,
        /// <summary>
        /// Indicates that the user requested fallback authentication.
        /// If fallback is used your callback will return a null <see cref="_token"/>
        /// </summary>
        FallbackRequested,
        /// <summary>
        /// Indicates that the user black list attempted to authenticate using a new face or fingerprint 
        /// who's characteristics are not currently trusted or on device Biometric auth component has not already been setup.
        /// </summary>
        NotAvailable,
        /// <summary>
        /// Indicates that there were too many attempts to authenticate.
        /// </summary>
        TooManyAttempts,
        //iOS Only
        /// <summary>
        /// Indicates that the unknown error occured.
        /// </summary>
        Unknown,
        //iOS Only
        /// <summary>
        /// Indicates that the unknown error occured.
        /// </summary>
        UnknownError
    }
}
