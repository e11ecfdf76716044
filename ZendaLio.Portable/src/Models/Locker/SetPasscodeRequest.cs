namespace ZendaLio.Portable.Models.Locker
{
    /// <summary>
    /// A POCO class that represents a request to a set a new locker passcode or change a passcode.
    /// </summary>
    public class SetPasscodeRequest
    {
        /// <summary>
        /// Gets or sets the Password.
        /// </summary>
        /// <value>
        /// The <see cref="LockerAuthenticationRequest.Password"/>.
        /// </value>
        public string? Password { get; set; }

        /// <summary>
        /// Gets or sets the Passcode.
        /// </summary>
        /// <value>
        /// The <see cref="LockerAuthenticationRequest.Passcode"/>.
        /// </value>
        public string? Passcode { get; set; }
    }
}
