using System.Threading.Tasks;
using Xamarin.Auth;
using Xamarin.Forms;

namespace NorveTor.Public
{
    /// <summary>
    /// Helpers of the sign-in (WebServices.SignInUp).
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Gets the local database ready for the session that starts, before the synchronisation
        /// fills it: every table is created that is not there yet.
        /// </summary>
        public static Task LoadData(this Page page)
        {
            return Task.Run(() => global::App.FileManager.InitFileManager());
        }

        /// <summary>
        /// The app's saved account, in the Xamarin.Auth store under the app's service.
        /// </summary>
        public static class AccountStore
        {
            public static Account GetAccount()
            {
                return global::App.AccountHelper.FindStoredAccount();
            }

            public static void Save(Account account, string serviceId)
            {
                global::App.AccountHelper.GetAccountStore().Save(account, serviceId);
            }
        }
    }
}
