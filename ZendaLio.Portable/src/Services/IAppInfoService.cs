namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// The installed app's identity.
    /// </summary>
    public interface IAppInfoService
    {
        string PackageName { get; }

        string VersionName { get; }

        string AppName { get; }

        /// <summary>
        /// True when this build is the provider's own app rather than a workspace's branded one.
        /// </summary>
        bool IsThrive();
    }
}
