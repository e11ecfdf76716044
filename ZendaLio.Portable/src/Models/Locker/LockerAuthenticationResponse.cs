namespace ZendaLio.Portable.Models.Locker
{
    /// <summary>
    /// A POCO class which represents a response from requesting if a user has locker authentication on.
    /// </summary>
    public class LockerAuthenticationResponse
    {
        /// <summary>
        /// Gets or sets a value indicating whether this user is registered.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is registered; otherwise, <c>false</c>.
        /// </value>
        public bool IsRegistered { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this user is registered with locker.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is registered with locker; otherwise, <c>false</c>.
        /// </value>
        public bool IsRegisteredWithLocker { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether fingerprint is enabled for this account.
        /// </summary>
        /// <value>
        /// <c>true</c> if fingerprint access is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool BiometricsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the date time when a lockout ends.
        /// </summary>
        /// <value>
        /// The API date time when lockout ends.
        /// </value>
        public DateTime? LockedOutUntilDateTime { get; set; }

        /// <summary>
        /// Gets or sets the date time when someone requested a reset password for this user.
        /// </summary>
        /// <value>
        /// Gets or sets a value indicating API last date that a reset password request came in.
        /// </value>
        public DateTime? PasscodeResetRequestDate { get; set; }

        /// <summary>
        /// Gets or sets the state of the locker password.
        /// </summary>
        /// <value>
        /// Gets or sets a value indicating the current API state of the locker password for a user.
        /// </value>
        public LockerSetPasscodeState LockerPasscodeState { get; set; }
    }
}
