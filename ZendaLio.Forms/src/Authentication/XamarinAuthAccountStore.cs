/*
 * Persists the credentials and each named token as Xamarin.Auth accounts, with one service name
 * per value built from the prefix and the value's name. Every write first deletes all accounts of
 * that service and then saves at most one new account, so a read can take the first account found.
 * All methods run synchronously and return completed tasks. A null value or null credentials means
 * delete only.
 */
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Auth;
using ZendaLio.Portable.Authentication;

namespace ZendaLio.Forms.Authentication
{
    /// <summary>
    /// The user's credentials and tokens in a Xamarin.Auth account store: the credentials as the
    /// account of their own service, every other value in the one account of its service.
    /// </summary>
    public class XamarinAuthAccountStore : IAccountStore
    {
        /// <summary>
        /// For example, the API access token is kept under the service "ZendaLio.ApiAccessToken"
        /// and the credentials under "ZendaLio.Credentials".
        /// </summary>
        private const string ServicePrefix = "ZendaLio.";
        private const string ValueKey = "Value";
        private const string PasswordKey = "Password";

        private readonly AccountStore _accountStore;

        public XamarinAuthAccountStore(AccountStore accountStore)
        {
            _accountStore = accountStore;
        }

        public Task<UserCredentials> GetUserCredentialsAsync()
        {
            var account = _accountStore.FindAccountsForService(ServicePrefix + "Credentials").FirstOrDefault();
            // The username comes from the account and the password from its properties. A missing
            // password property gives credentials with a null password, and no account gives null.
            return Task.FromResult(account == null ? null : new UserCredentials(account.Username, account.Properties.TryGetValue(PasswordKey, out var password) ? password : null));
        }

        public Task SaveUserCredentialsAsync(UserCredentials credentials)
        {
            // Removing first leaves a single account for the service, even when the username has
            // changed.
            Remove("Credentials");
            if (credentials != null)
            {
                var account = new Account(credentials.Username);
                account.Properties[PasswordKey] = credentials.Password;
                _accountStore.Save(account, ServicePrefix + "Credentials");
            }
            return Task.CompletedTask;
        }

        public Task<string> GetToken() => Get("Token");
        public Task SetToken(string token) => Set("Token", token);

        public Task<string> GetApiAccessToken() => Get("ApiAccessToken");
        public Task SetApiAccessToken(string token) => Set("ApiAccessToken", token);
        /// <summary>
        /// Removal goes through Set with null, which deletes the account and saves nothing.
        /// </summary>
        public Task RemoveApiAccessToken() => Set("ApiAccessToken", null);

        public Task<string> GetApiRefreshToken() => Get("ApiRefreshToken");
        public Task SetApiRefreshToken(string token) => Set("ApiRefreshToken", token);
        public Task RemoveApiRefreshToken() => Set("ApiRefreshToken", null);

        public Task<string> GetLockerApiAccessToken() => Get("LockerApiAccessToken");
        public Task SetLockerApiAccessToken(string token) => Set("LockerApiAccessToken", token);
        public Task RemoveLockerApiAccessToken() => Set("LockerApiAccessToken", null);

        public Task<string> GetLockerApiRefreshToken() => Get("LockerApiRefreshToken");
        public Task SetLockerApiRefreshToken(string token) => Set("LockerApiRefreshToken", token);
        public Task RemoveLockerApiRefreshToken() => Set("LockerApiRefreshToken", null);

        public Task<string> GetLockerPasscode() => Get("LockerPasscode");
        public Task SetLockerPasscode(string passcode) => Set("LockerPasscode", passcode);
        public Task RemoveLockerPasscode() => Set("LockerPasscode", null);

        public Task<string> GetEncryptionKey() => Get("EncryptionKey");
        public Task SetEncryptionKey(string key) => Set("EncryptionKey", key);

        private Task<string> Get(string name)
        {
            var account = _accountStore.FindAccountsForService(ServicePrefix + name).FirstOrDefault();
            // Returns null both when no account exists and when the account lacks the Value
            // property.
            return Task.FromResult(account != null && account.Properties.TryGetValue(ValueKey, out var value) ? value : null);
        }

        /// <summary>
        /// A null value removes the entry.
        /// </summary>
        private Task Set(string name, string value)
        {
            Remove(name);
            if (value != null)
            {
                // The account's username is just the value's name; the secret itself lives only in
                // the Value property.
                var account = new Account(name);
                account.Properties[ValueKey] = value;
                _accountStore.Save(account, ServicePrefix + name);
            }
            return Task.CompletedTask;
        }

        private void Remove(string name)
        {
            // The matches are copied to a list first, so deleting does not alter the sequence
            // being walked. Every match is deleted, not just the first.
            foreach (var account in _accountStore.FindAccountsForService(ServicePrefix + name).ToList())
                _accountStore.Delete(account, ServicePrefix + name);
        }
    }
}
