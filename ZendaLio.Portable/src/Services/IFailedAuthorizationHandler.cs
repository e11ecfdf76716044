namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// Called when a request is refused and no new token can be had.
    /// </summary>
    public interface IFailedAuthorizationHandler
    {
        /// <summary>
        /// Where the user goes once logged in again.
        /// </summary>
        ToolkitUrl ToolkitUrl { get; set; }

        void HandleTokenExpiry();
    }

    /// <summary>
    /// Handles the expiry of the app's API token.
    /// </summary>
    public interface IAppFailedAuthorizationHandler : IFailedAuthorizationHandler
    {
    }

    /// <summary>
    /// Handles the expiry of the locker API token.
    /// </summary>
    public interface ILockerFailedAuthorizationHandler : IFailedAuthorizationHandler
    {
    }
}
