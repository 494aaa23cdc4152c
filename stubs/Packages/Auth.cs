// Stand-in for Xamarin.Auth's Account and AccountStore: the app's saved sign-in. On a phone the store
// is the system's key store; here it is a JSON file of the app's data folder holding, per service,
// each account's user name and properties.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Xamarin.Auth
{
    public class Account
    {
        public string Username { get; set; }

        public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();
    }

    public class AccountStore
    {
        static readonly object gate = new object();

        class StoredAccount
        {
            public string ServiceId { get; set; }
            public Account Account { get; set; }
        }

        public static AccountStore Create()
        {
            return new AccountStore();
        }

        /// <summary>
        /// Copies of the accounts saved for the service: a change counts once it is saved.
        /// </summary>
        public IEnumerable<Account> FindAccountsForService(string serviceId)
        {
            lock (gate)
                return Load().Where(s => s.ServiceId == serviceId).Select(s => s.Account).ToList();
        }

        /// <summary>
        /// Saves the account for the service, in place of any saved there under the same user name.
        /// </summary>
        public void Save(Account account, string serviceId)
        {
            lock (gate)
            {
                var stored = Load();
                stored.RemoveAll(s => s.ServiceId == serviceId && s.Account.Username == account.Username);
                stored.Add(new StoredAccount { ServiceId = serviceId, Account = account });
                File.WriteAllText(StoreFile, JsonSerializer.Serialize(stored));
            }
        }

        static string StoreFile => Packages.AppDataFolder.File("accounts.json");

        static List<StoredAccount> Load()
        {
            return File.Exists(StoreFile) ? JsonSerializer.Deserialize<List<StoredAccount>>(File.ReadAllText(StoreFile)) : new List<StoredAccount>();
        }
    }
}
