using System;
using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// Saves and restores where the user was, so the app can resume there.
    /// </summary>
    public interface IAppStateService
    {
        Task StoreState();

        /// <summary>
        /// Null fields mean nothing was stored.
        /// </summary>
        Task<AppState> RetrieveState();

        Task ClearState();

        /// <summary>
        /// The guid of the app that is open now, or null when none is.
        /// </summary>
        Guid? GetRunningAppGuid();
    }
}
