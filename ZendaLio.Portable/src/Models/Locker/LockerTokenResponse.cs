namespace ZendaLio.Portable.Models.Locker
{
    /// <summary>
    /// A POCO class that represents a response from logging the user into their locker.
    /// </summary>
    public class LockerTokenResponse
    {
        /// <summary>
        /// Gets or sets the refresh token.
        /// </summary>
        /// <value>
        /// Returns the refresh token.
        /// </value>
        public string? RefreshToken { get; set; }

        /// <summary>
        /// Gets or sets the access token.
        /// </summary>
        /// <value>
        /// Returns the access token.
        /// </value>
        public string? AccessToken { get; set; }

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        /// <value>
        /// Returns the error identifier.
        /// </value>
        public int Error { get; set; }

        /// <summary>
        /// Gets or sets the description of the error.
        /// </summary>
        /// <value>
        /// Gets or sets a description of the error.
        /// </value>
        public string? ErrorDescription { get; set; }

        /// <summary>
        /// Gets or sets the date and time when the user can login.
        /// </summary>
        /// <value>
        /// Gets or sets a value indicating the date and time when the user can login.
        /// </value>
        public DateTimeOffset? LockoutEndDateTime { get; set; }
    }
}
