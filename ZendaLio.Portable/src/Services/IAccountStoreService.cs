using ZendaLio.Portable.Authentication;

namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// Opens the platform's account store, where the user's credentials and tokens are kept.
    /// </summary>
    public interface IAccountStoreService
    {
        IAccountStore Create();
    }
}
