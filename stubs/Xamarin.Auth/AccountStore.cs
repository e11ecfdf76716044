// Stand-in for Xamarin.Auth (not the real package): accounts kept per service in one JSON file in
// the app's files folder. Android's store is a key store that the password protects; this file is
// not encrypted.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Content;

namespace Xamarin.Auth
{
    /// <summary>
    /// Holds only a user name and properties, whereas Xamarin.Auth's Account also carries a Cookies
    /// container and can serialize itself to a string and back; this stub has neither.
    /// </summary>
    public class Account
    {
        public Account() : this("")
        {
        }

        public Account(string username) : this(username, new Dictionary<string, string>())
        {
        }

        public Account(string username, IDictionary<string, string> properties)
        {
            Username = username;
            Properties = new Dictionary<string, string>(properties);
        }

        public string Username { get; set; }

        public Dictionary<string, string> Properties { get; set; }
    }

    public abstract class AccountStore
    {
        public abstract IEnumerable<Account> FindAccountsForService(string serviceId);

        /// <summary>
        /// Replaces the service's account of the same user name, if there is one.
        /// </summary>
        public abstract void Save(Account account, string serviceId);

        public abstract void Delete(Account account, string serviceId);

        public static AccountStore Create(Context context, string password)
        {
            // The password argument goes unused here, unlike Xamarin.Auth on Android, where it
            // guards the stored accounts.
            return new FileAccountStore(Path.Combine(context.FilesDir.AbsolutePath, ".xamarinauth.json"));
        }

        class FileAccountStore : AccountStore
        {
            readonly object _lock = new object();
            readonly string _path;

            public FileAccountStore(string path)
            {
                _path = path;
            }

            public override IEnumerable<Account> FindAccountsForService(string serviceId)
            {
                lock (_lock)
                    return Read().TryGetValue(serviceId, out var accounts) ? accounts : new List<Account>();
            }

            public override void Save(Account account, string serviceId)
            {
                Change(serviceId, accounts =>
                {
                    accounts.RemoveAll(a => a.Username == account.Username);
                    accounts.Add(account);
                });
            }

            public override void Delete(Account account, string serviceId)
            {
                Change(serviceId, accounts => accounts.RemoveAll(a => a.Username == account.Username));
            }

            void Change(string serviceId, System.Action<List<Account>> change)
            {
                lock (_lock)
                {
                    var services = Read();
                    if (!services.TryGetValue(serviceId, out var accounts))
                        services[serviceId] = accounts = new List<Account>();
                    change(accounts);
                    Directory.CreateDirectory(Path.GetDirectoryName(_path));
                    File.WriteAllText(_path, JsonSerializer.Serialize(services));
                }
            }

            Dictionary<string, List<Account>> Read()
            {
                return File.Exists(_path)
                    ? JsonSerializer.Deserialize<Dictionary<string, List<Account>>>(File.ReadAllText(_path))
                    : new Dictionary<string, List<Account>>();
            }
        }
    }
}
