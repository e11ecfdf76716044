namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// An interface to help with resolve the workspace name in a platform specific way, in case the workspace name can
    /// be read from an installed file.
    /// </summary>
    public interface IWorkspaceNameResolver
    {
        /// <summary>
        /// Takes no input, so each platform decides where the name comes from.
        /// </summary>
        string GetWorkspaceName();
    }
}
