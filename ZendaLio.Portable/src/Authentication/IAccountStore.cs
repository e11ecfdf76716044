/*
 * Declares async get and set operations for each stored secret. Some of them also have a remove
 * operation.
 */
using System.Threading.Tasks;

namespace ZendaLio.Portable.Authentication
{
    /// <summary>
    /// Secure storage of the user's credentials, tokens, locker passcode and cache key. A getter
    /// returns null when nothing is stored.
    /// </summary>
    public interface IAccountStore
    {
        Task<UserCredentials> GetUserCredentialsAsync();
        Task SaveUserCredentialsAsync(UserCredentials credentials);

        /// <summary>
        /// The plain token, the credentials and the encryption key have no remove operation here.
        /// </summary>
        Task<string> GetToken();
        Task SetToken(string token);

        /// <summary>
        /// The API and locker token pairs are stored apart, and each token has its own get, set and
        /// remove.
        /// </summary>
        Task<string> GetApiAccessToken();
        Task SetApiAccessToken(string token);
        Task RemoveApiAccessToken();

        Task<string> GetApiRefreshToken();
        Task SetApiRefreshToken(string token);
        Task RemoveApiRefreshToken();

        Task<string> GetLockerApiAccessToken();
        Task SetLockerApiAccessToken(string token);
        Task RemoveLockerApiAccessToken();

        Task<string> GetLockerApiRefreshToken();
        Task SetLockerApiRefreshToken(string token);
        Task RemoveLockerApiRefreshToken();

        /// <summary>
        /// The locker passcode is stored apart from the locker tokens and can be removed on its
        /// own.
        /// </summary>
        Task<string> GetLockerPasscode();
        Task SetLockerPasscode(string passcode);
        Task RemoveLockerPasscode();

        Task<string> GetEncryptionKey();
        Task SetEncryptionKey(string key);
    }
}
