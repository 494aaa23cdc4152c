/*
 * Keeps launch, reminder and opt-in bookkeeping in the first Xamarin.Auth account stored under one
 * service key, and decides which page the app starts on. Getters read that account directly.
 * Setters read it through an AccountStore, change one property and save it back with the same
 * store and service key. These methods assume an account already exists, because each one reads
 * Properties from the result without checking for null. EvaluateLaunchState compares a stored
 * number with a series of thresholds and runs data migrations along the way, while the navigation,
 * update-check and mail helpers read state held by MainApp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.OS;
using NorveTor.Internal;
using NorveTor.Public;
using NorveTor.Xaml;
using Plugin.VersionTracking;
using Xamarin.Auth;
using Xamarin.Forms;

namespace App
{
    internal class AccountHelper
    {
        /// <summary>
        /// Returns false for zero. Otherwise the checks run in the order shown, and every threshold
        /// the value falls below sets the flag; some of them also migrate data. The result is also
        /// true whenever IsLegacyAndroid is false. For example, a nonzero value below none of the
        /// thresholds, on a device where IsLegacyAndroid returns true, gives false.
        /// </summary>
        public static bool EvaluateLaunchState(int i)
        {
            if (i == 0)
                return false;

            var flag = false;
            if (i < ConstantProvider.c(68))
            {
                flag = true;
            }

            if (i < ConstantProvider.c(604))
            {
                flag = true;
            }

            if (i < ConstantProvider.c(613))
            {
                // Runs only for values below this threshold, and it runs before the table rebuild
                // further down when both thresholds apply.
                Init_App.databaseConfig.resetChapitreDossiersClients(ConstantProvider.c(0));
                flag = true;
            }

            if (i < ConstantProvider.c(268))
            {
                flag = true;
            }

            if (i < ConstantProvider.c(238))
            {
                flag = true;
            }

            if (i < ConstantProvider.c(140))
            {
                SqliteDatabase.Instance.DeleteTable<Entreprise>();
                // The old rows are read before DossierClientWithReponses is deleted, so they still
                // exist when read. They are then inserted again with OR REPLACE under the shared
                // lock, and the insert is skipped when nothing was read.
                IList<DossierClient> list = ReadLegacyDossiers();
                SqliteDatabase.Instance.DeleteTable<DossierClientWithReponses>();
                if (0 < list.Count)
                    lock (SqliteDatabase.SyncRoot) SqliteDatabase.Connection.InsertAll(list, "OR REPLACE");
                flag = true;
            }

            flag |= !IsLegacyAndroid();
            return flag;
        }

        /// <summary>
        /// Reads the client files stored in the build-115 layout of the same table and turns them
        /// into current files, so they can be written back once the table is rebuilt.
        /// </summary>
        private static IList<DossierClient> ReadLegacyDossiers()
        {
            lock (SqliteDatabase.SyncRoot)
            {
                // Both ToList calls run inside the lock, so the rows and the converted list are in
                // memory before the lock is released.
                return SqliteDatabase.Connection.Table<DossierClientBuild115>().ToList().Select(d => new DossierClient(d)).ToList();
            }
        }

        /// <summary>
        /// Counts launches per calendar day. If the stored date equals today, the counter goes up
        /// by one; otherwise the date becomes today and the counter restarts at 0. For example, a
        /// counter of 2 stored today becomes 3, while a date stored yesterday becomes today with 0.
        /// Dates go through the current culture's ToString and Parse.
        /// </summary>
        public static void RecordDailyLaunch()
        {
            AccountStore store = GetAccountStore();
            Account account = FindStoredAccount(store);
            DateTime today = DateTime.Now.Date;
            if (account.Properties.ContainsKey(StringTable.ConfigText26) && DateTime.Parse(account.Properties[StringTable.ConfigText26]) == today)
                account.Properties[StringTable.ConfigText27] = (int.Parse(account.Properties[StringTable.ConfigText27]) + 1).ToString();
            else
            {
                account.Properties[StringTable.ConfigText26] = today.ToString();
                account.Properties[StringTable.ConfigText27] = int.Parse("0").ToString();
            }

            store.Save(account, StringTable.ConfigText1);
        }

        public static DateTime GetLastLaunchDate()
        {
            Account account = FindStoredAccount();
            // Throws if the date property has never been stored, because the dictionary indexer is
            // used without a key check.
            return DateTime.Parse(account.Properties[StringTable.ConfigText26]);
        }

        public static bool IsReminderDue()
        {
            Account account = FindStoredAccount();
            // The reminder is due when the stored date plus StringTable.ConfigNumber days is today
            // or earlier. With ConfigNumber 7, a date stored seven days ago is due today, and one
            // stored six days ago is not.
            return DateTime.Parse(account.Properties[StringTable.ConfigText29]).AddDays(StringTable.ConfigNumber).Date <= DateTime.Now.Date;
        }

        public static void MarkReminderShown()
        {
            AccountStore store = GetAccountStore();
            Account account = FindStoredAccount(store);
            account.Properties[StringTable.ConfigText29] = DateTime.Now.Date.ToString();
            store.Save(account, StringTable.ConfigText1);
        }

        public static int GetLaunchCount()
        {
            Account account = FindStoredAccount();
            return int.Parse(account.Properties[StringTable.ConfigText27]);
        }

        public static bool GetOptInFlag()
        {
            Account account = FindStoredAccount();
            // True only when the property exists and equals "N". SetOptInFlag(true) writes "N" and
            // false writes "O", so a missing property reads as false.
            return account.Properties.ContainsKey(StringTable.ConfigText28) && account.Properties[StringTable.ConfigText28].Equals("N");
        }

        public static void SetOptInFlag(bool flag)
        {
            AccountStore store = GetAccountStore();
            Account account = FindStoredAccount(store);
            account.Properties[StringTable.ConfigText28] = !flag ? "O" : "N";
            store.Save(account, StringTable.ConfigText1);
        }

        public static string GetLastUpdateStamp()
        {
            Account account = FindStoredAccount();
            string s = account.Properties[StringTable.ConfigText24];
            return s;
        }

        public static void SetLastUpdateStamp()
        {
            AccountStore store = GetAccountStore();
            Account account = FindStoredAccount(store);
            // Stores only the UTC year as a four-digit string, which GetLastUpdateStamp returns
            // without parsing.
            account.Properties[StringTable.ConfigText24] = DateTime.UtcNow.ToString("yyyy");
            store.Save(account, StringTable.ConfigText1);
        }

        public static void StoreSessionValue(string s)
        {
            AccountStore store = GetAccountStore();
            Account account = FindStoredAccount(store);
            account.Properties[StringTable.ConfigText22] = s;
            store.Save(account, StringTable.ConfigText1);
        }

        public static void NavigateToStartPage(bool flag = false)
        {
            // In the default account state, a standard client file is created when the client-file count
            // reports zero; otherwise the selected file is refreshed. Navigation then happens in
            // place and the method returns early.
            if (IsDefaultState())
            {
                if (Init_App.databaseConfig.countDossiersClients() == 0)
                {
                    // The new file is saved before it is applied as the current client state.
                    DossierClient dossierClient = new DossierClient("Client", "Standard", "", DossierClient.EnumPays.FRANCE);
                    dossierClient.save(false);
                    MainApp.GetInstance().clientState.ApplyResponses(dossierClient, false);
                }
                else if (MainApp.GetCurrentDossierClient() == null && MainApp.GetInstance().selectedDossierId > 0)
                    MainApp.GetInstance().RefreshDossierClient(true);

                // The flag chooses between resetting the navigation stack and running on the main
                // thread, and both calls pass null.
                if (flag)
                    MainApp.GetInstance().ResetNavigationStack(null);
                else
                    MainApp.GetInstance().RunOnMainThread(null);
                return;
            }

            // Outside the default state, an empty client-file table leads to the tutorial in its
            // start state; otherwise the app opens the client-file chooser.
            if (Init_App.databaseConfig.countDossiersClients() == 0)
                MainApp.GetInstance().SetMainPage(new TutorialPage(EState.Start, null));
            else
                MainApp.GetInstance().SetMainPage(new DossierClientChoixPage());
        }

        public static bool IsDefaultState() => MainApp.GetInstance().accountType == StringTable.ConfigText31;

        /// <summary>
        /// Removes any "V " from the version before passing it to Helpers.FormatParsedRounded with
        /// 0; RunStartupAsync parses the result as an int.
        /// </summary>
        public static string GetCleanedVersion() =>
            Helpers.FormatParsedRounded(CrossVersionTracking.Current.CurrentVersion.Replace("V ", ""), 0);

        public static async void RunStartupAsync()
        {
            // A failed parse leaves 0, so an unparsable lastMessage never shows the alert. The
            // alert appears only when lastMessage is a larger number than the installed version
            // and a main page exists. For example, installed 12 with "13" prompts, while "12"
            // returns. Because the method is async void, its exceptions do not reach the caller.
            int.TryParse(GetCleanedVersion(), out int result1);
            int.TryParse(MainApp.GetInstance().lastMessage, out int result2);
            if (result2 <= result1) return;
            if (MainApp.GetInstance().MainPage == null) return;
            if (await MainApp.GetInstance().MainPage.DisplayAlert("Mise à jour disponible",
                string.Format("Version installée : {0}\n\nLa dernière version du Bois d'Installation est la {1}.",
                    StringTable.ConfigText1, result2), "Télécharger", "Non"))
                Device.OpenUri(new Uri(StringTable.ConfigText16));
        }

        /// <summary>
        /// Puts the user's server id and the current client-file number in front of body and builds
        /// a mailto URI from them; the user and the current file must both be non-null. On UWP,
        /// markup tags are removed from every part and all parts except the subject are
        /// URL-encoded.
        /// </summary>
        public static string BuildSupportMailBody(string body)
        {
            User user = DatabaseSetup.GetUserByServerId(MainApp.GetInstance().userEmail);
            DossierClient dossierClient = MainApp.GetInstance().clientState.Dossier;
            string subject = StringTable.ConfigText14;
            string userDetail = user.prenom;
            string address = "b.i";
            string content = string.Format("{0}\n\nDossier : {1}\n\n", user.IdServer, dossierClient.NumDossierString) + body;
            if (Device.RuntimePlatform == "UWP")
            {
                address = WebUtility.UrlEncode(Regex.Replace(address, "<[^>]*>", string.Empty));
                content = WebUtility.UrlEncode(Regex.Replace(content, "<[^>]*>", string.Empty));
                subject = Regex.Replace(subject, "<[^>]*>", string.Empty);
                userDetail = WebUtility.UrlEncode(Regex.Replace(userDetail, "<[^>]*>", string.Empty));
            }

            // The placeholders place the address first, then the subject, then userDetail followed
            // directly by content as the body.
            return string.Format("mailto:{2}?subject={0}&body={1}{3}", subject, userDetail, address, content);
        }

        public static AccountStore GetAccountStore() => AccountStore.Create();

        /// <summary>
        /// Uses the given store when one is supplied, so a setter saves through the same store it
        /// read from. Returns null when no account exists for the service.
        /// </summary>
        public static Account FindStoredAccount(AccountStore store = null) =>
            (store != null ? store : GetAccountStore()).FindAccountsForService(StringTable.ConfigText1).FirstOrDefault();

        /// <summary>
        /// True on Android 7.0 (API 24) or later.
        /// </summary>
        public static bool IsLegacyAndroid() => Build.VERSION.SdkInt >= BuildVersionCodes.N;

        /// <summary>
        /// Shows the alert without awaiting it when the check is false, then returns the check's
        /// result so callers can stop on false.
        /// </summary>
        public static bool WarnIfLegacyAndroid(ContentPage page)
        {
            var flag = IsLegacyAndroid();
            if (!flag) page.DisplayAlert("Non disponible", "Cette fonction nécessite Android version Nougat", "ok");
            return flag;
        }

        /// <summary>
        /// Table creation starts and account properties load before the first-run property is
        /// written and the synchronisation page is shown. Add throws ArgumentException when the key
        /// already exists; that exception is swallowed so later runs continue.
        /// </summary>
        public static async Task LoadTutorialAsync()
        {
            DatabaseSetup.CreateTablesAsync();
            MainApp.GetInstance().LoadAccountProperties();
            try
            {
                Application.Current.Properties.Add(StringTable.ConfigText19, true);
                await Application.Current.SavePropertiesAsync();
            }
            catch (ArgumentException)
            {
            }

            SqliteDatabase.Instance.Initialize();
            DeviceRepository.CreateTablesAsync();
            MainApp.GetInstance().SetMainPage(new SynchronisationPage(true, true, true, false));
        }
    }
}
