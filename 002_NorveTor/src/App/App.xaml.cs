/*
 * Holds the running app's single session object. At launch it restores a saved login from the
 * device account store and picks the welcome page, the login page or the start page. Afterwards
 * other pages read and change the session fields through GetInstance. Login state is kept in three
 * places that must agree: the account store entries, the ConfigText19 key in the application
 * properties, and the fields here. LoadAccountProperties copies the store into the fields, and
 * LogoutAsync clears the entries and the key. SynchronizeDataAsync and SelectUserAsync fill the
 * local database from the server.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

using Xamarin.Auth;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using NorveTor;
using NorveTor.Xaml;
using NorveTor.Public;
using static NorveTor.Public.WebServices;
using NorveTor.Shared;
using NorveTor.Internal;

using Plugin.VersionTracking;

namespace App
{
    internal class MainApp : Xamarin.Forms.Application
    {
        #region static members
        /// <summary>
        /// Set by the constructor to the most recently built instance and null until then, so
        /// GetInstance and GetCurrentDossierClient must not be called before the app is
        /// constructed.
        /// </summary>
        private static MainApp m_Instance;
        public static MainApp GetInstance()
        {
            return m_Instance;
        }

        public static DossierClient GetCurrentDossierClient()
        {
            return GetInstance().clientState.Dossier;
        }
        #endregion

        #region public fields
        public string storedToken;

        /// <summary>
        /// Created first in the constructor because LoadAccountProperties calls ApplyFlags on it.
        /// </summary>
        public ScreenFlags sessionStore;

        public string accountType;

        /// <summary>
        /// Replaced by a fresh ProjectReport in ShowStartPage; its Dossier is what
        /// GetCurrentDossierClient returns and what crash attachments name.
        /// </summary>
        public ProjectReport clientState;

        /// <summary>
        /// Loaded from the ConfigText23 account entry, written back by SetCurrentDossier, and used
        /// by RefreshDossierClient to pick the file to load.
        /// </summary>
        public int selectedDossierId;

        public string userEmail;

        public string lastMessage;
        #endregion

        /// <summary>
        /// Set by the connection check at start-up, cleared when the server turns the session
        /// away; customer files are then kept on the device only.
        /// </summary>
        private bool connected = true;

        public bool IsOfflineMode
        {
            get { return !connected; }
        }

        public void SetConnected(bool isConnected)
        {
            connected = isConnected;
        }

        public MainApp(bool isSandboxed = false)
        {
            // The order matters: sessionStore, m_Instance and clientState must exist before
            // LoadAccountProperties and the page choice below use them.
            sessionStore = new ScreenFlags();

            m_Instance = this;

            // Fixes French formatting (dates, numbers) for the UI thread, whatever the device
            // locale.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");

            clientState = new ProjectReport();

            // The ConfigText19 key marks a saved session; LogoutAsync removes it, so without it
            // any leftover account entries are cleared too.
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey(StringTable.ConfigText19))
            {
                try
                {
                    FileManager.InitFileManager();
                    // LoadAccountProperties throws if no account is stored, an entry is missing or
                    // the file id is not an integer. The catch then drops the token, which may
                    // already have been read, so the start falls to WelcomePage.
                    LoadAccountProperties();
                }
                catch (Exception)
                {
                    storedToken = null;
                    // Not awaited: the account edits and key removal run at once, and only the
                    // save of the application properties finishes later.
                    LogoutAsync();
                }
            }
            else
                LogoutAsync();

            // A sandboxed instance skips version tracking and page choice, so MainPage stays
            // unset.
            if (!isSandboxed)
            {
                // Track must run before IsFirstLaunchForBuild and PreviousBuild are read below.
                CrossVersionTracking.Current.Track();
                if (storedToken == null)
                    SetMainPage(new WelcomePage());
                else
                {
                    int previousBuild;
                    // A missing or non-numeric previous build leaves previousBuild at 0.
                    int.TryParse(CrossVersionTracking.Current.PreviousBuild, out previousBuild);
                    bool isUpdateNeeded = false;
                    bool isConnected = true;
                    bool isSessionValid = false;
                    string noAutoSyncMessage = null;

                    if (CrossVersionTracking.Current.IsFirstLaunchForBuild)
                    {
                        // The update check only runs on the first launch of a new build; later
                        // launches of the same build keep isUpdateNeeded false.
                        isUpdateNeeded = AccountHelper.EvaluateLaunchState(previousBuild);
                    }

                    // Accounts of type ConfigText31 skip the update message, the connection check
                    // and the session check, so they always reach the start page.
                    if (accountType != StringTable.ConfigText31)
                    {
                        if (isUpdateNeeded)
                        {
                            noAutoSyncMessage = StringResources.a(178614);
                        }
                        else
                        {
                            isConnected = Utils.CheckConnection();
                            SetConnected(isConnected);
                            try
                            {
                                isSessionValid = IsSessionValid();
                            }
                            catch (Exception)
                            {
                                // A missing user or company row makes IsSessionValid throw; this
                                // message is then passed on, and isSessionValid is set to true, so
                                // the throw redirects to the login page.
                                noAutoSyncMessage = StringResources.a(177918);
                                isSessionValid = true;
                            }
                            // A message set in the catch is kept; only a plain true result gets
                            // the generic message.
                            if (isSessionValid && noAutoSyncMessage == null)
                                noAutoSyncMessage = StringResources.a(177673);
                        }
                    }
                    // Despite its name, a true isSessionValid sends the user to the login page,
                    // because IsSessionValid returns true when an automatic sync must not run.
                    // The saved session goes on to the start page (the customer files) only when
                    // no update is needed, the device is connected and no reason to block was
                    // found.
                    if (isUpdateNeeded || !isConnected || isSessionValid)
                    {
                        // Example: connected, no update, IsSessionValid false leads to the start
                        // page. If offline and IsSessionValid is false, the login page opens with
                        // a null message.
                        SetMainPage(new LoginPage(noAutoSyncMessage));
                    }
                    else
                        AccountHelper.NavigateToStartPage(true);
                }
            }
        }

        /// <summary>
        /// Drops the session without awaiting LogoutAsync, discards the loaded file state, then
        /// shows either the welcome page or the login page.
        /// </summary>
        public void ShowStartPage(bool showWelcome = false)
        {
            LogoutAsync();
            clientState = new ProjectReport();

            if (showWelcome)
            {
                SetMainPage(new WelcomePage());
                return;
            }
            SetMainPage(new LoginPage());
        }

        /// <summary>
        /// Each call replaces the whole navigation stack with a single-page NavigationPage.
        /// </summary>
        public void SetMainPage(Page page)
        {
            MainPage = new NavigationPage(page)
            {
                BarBackgroundColor = Constants.COLOR_PRIMARY,
                BarTextColor = Color.White
            };
        }

        /// <summary>
        /// Leaves the user on ServicesPage. If the stack already starts with
        /// DossierClientChoixPage, that root is kept and ServicesPage becomes the second page.
        /// </summary>
        public void ResetNavigationStack(Action postActionOnMainThreaded = null)
        {
            if (MainPage != null && MainPage.Navigation != null && MainPage.Navigation.NavigationStack.Count > 1 && MainPage.Navigation.NavigationStack[0] is DossierClientChoixPage)
            {
                // Walks downward so removals do not shift the indices still to visit. Example:
                // [Choix, A, B, C] removes B then A, inserting ServicesPage gives [Choix,
                // Services, C], and the pop leaves [Choix, Services].
                for (int i = MainPage.Navigation.NavigationStack.Count - 2; i > 0; i -= 1)
                {
                    MainPage.Navigation.RemovePage(MainPage.Navigation.NavigationStack[i]);
                }
                MainPage.Navigation.InsertPageBefore(new ServicesPage(), MainPage.Navigation.NavigationStack[MainPage.Navigation.NavigationStack.Count - 1]);
                // The continuation hands the action back to the UI thread.
                MainPage.Navigation.PopAsync(false).ContinueWith(r =>
                {
                    if (postActionOnMainThreaded != null)
                        Device.BeginInvokeOnMainThread(postActionOnMainThreaded);
                });
                return;
            }
            // Off phones, ServicesPage becomes the only page and the action runs at once on the
            // calling thread.
            if (Device.Idiom != TargetIdiom.Phone)
            {
                SetMainPage(new ServicesPage());
                if (postActionOnMainThreaded != null)
                    postActionOnMainThreaded();
                return;
            }
            // On phones, the file list is the root and ServicesPage is pushed on it, so back
            // returns to the list.
            SetMainPage(new DossierClientChoixPage());
            MainPage.Navigation.PushAsync(new ServicesPage()).ContinueWith(r => {
                if (postActionOnMainThreaded != null)
                    Device.BeginInvokeOnMainThread(postActionOnMainThreaded);
            });
        }

        public void RunOnMainThread(Action postActionOnMainThreaded = null)
        {
            // The whole reset is posted to the UI thread, so callers on background threads can use
            // it.
            Device.BeginInvokeOnMainThread(() => ResetNavigationStack(postActionOnMainThreaded));
        }

        /// <summary>
        /// The open file's services menu, as RunOnMainThread shows it; with no file open yet, the
        /// customer files instead.
        /// </summary>
        public void ShowSettings(Action postActionOnMainThreaded = null)
        {
            if (GetCurrentDossierClient() == null)
                AccountHelper.NavigateToStartPage();
            else
                RunOnMainThread(postActionOnMainThreaded);
        }

        public async Task LogoutAsync()
        {
            // Only the listed session entries are removed; the account itself stays in the store
            // under the ConfigText1 service.
            AccountStore store = AccountHelper.GetAccountStore();

            var account = AccountHelper.FindStoredAccount(store);

            if (account != null)
            {
                // These include every entry LoadAccountProperties reads, so after a logout it
                // throws until a new session is stored.
                account.Properties.Remove(StringTable.ConfigText21);
                account.Properties.Remove(StringTable.ConfigText22);
                account.Properties.Remove(StringTable.ConfigText23);
                account.Properties.Remove(StringTable.ConfigText24);
                account.Properties.Remove(StringTable.ConfigText25);
                account.Properties.Remove(StringTable.ConfigText26);
                account.Properties.Remove(StringTable.ConfigText27);
                account.Properties.Remove(StringTable.ConfigText28);

                store.Save(account, StringTable.ConfigText1);
            }

            // Removing the marker is what makes the next launch skip the saved session.
            Xamarin.Forms.Application.Current.Properties.Remove(StringTable.ConfigText19);
            await Xamarin.Forms.Application.Current.SavePropertiesAsync();
        }

        public void LoadAccountProperties()
        {
            // The indexers throw on any missing entry, which the constructor turns into a logout.
            Account account = AccountHelper.FindStoredAccount(null);

            storedToken = account.Properties[StringTable.ConfigText21];
            accountType = account.Properties[StringTable.ConfigText22];
            // May overwrite the stored account type according to StringTable.DefaultFlags, so
            // ApplyFlags on the next line uses the final value.
            InitializeAccountType();
            sessionStore.ApplyFlags(accountType);
            selectedDossierId = int.Parse(account.Properties[StringTable.ConfigText23]);
            userEmail = account.Properties[StringTable.ConfigText25];
        }

        public bool HasRestrictedRole()
        {
            // True only for the ConfigText31 and ConfigText35 account types.
            return StateExtensions.IsOneOf<string>(accountType, new string[] { StringTable.ConfigText31, StringTable.ConfigText35 });
        }

        public string GetAccountTypeLabel()
        {
            if (accountType == StringTable.ConfigText31)
                return StringTable.ConfigText36;
            if (accountType == StringTable.ConfigText32)
                return StringTable.ConfigText37;
            if (accountType == StringTable.ConfigText33)
                return StringTable.ConfigText38;
            if (accountType == StringTable.ConfigText34)
                return StringTable.ConfigText39;
            if (accountType == StringTable.ConfigText35)
                return StringTable.ConfigText40;
            // Any type not matched above, including null, gets this resource label.
            return StringResources.a(150543);
        }

        protected override void OnStart()
        {
            AppCenter.Start("android={APP_CENTER_SECRET};", typeof(Crashes), typeof(Analytics));
            // Every crash report gets a text attachment naming the current file.
            Crashes.GetErrorAttachments = CreateAttachmentsData;
        }

        protected override void OnSleep()
        {

        }

        protected override void OnResume()
        {
        }

        /// <summary>
        /// The file becomes the selected one; it is kept in the saved account, where
        /// LoadAccountProperties reads it back at the next start.
        /// </summary>
        public void SetCurrentDossier(int idDossier)
        {
            selectedDossierId = idDossier;

            AccountStore store = AccountHelper.GetAccountStore();
            Account account = AccountHelper.FindStoredAccount(store);
            // With no stored account, only the in-memory selection changes and is lost at the next
            // start.
            if (account != null)
            {
                account.Properties[StringTable.ConfigText23] = idDossier.ToString();
                store.Save(account, StringTable.ConfigText1);
            }
        }

        public void RefreshDossierClient(bool keepExistingStack = true)
        {
            // Reads the file from the local database by selectedDossierId.
            clientState.Dossier = Init_App.databaseConfig.getDossierClient(selectedDossierId);
            if (keepExistingStack)
            {
                // ApplyResponses runs only when the lookup found a file; otherwise Dossier simply
                // stays null.
                if (GetCurrentDossierClient() != null)
                {
                    GetInstance().clientState.ApplyResponses(GetCurrentDossierClient(), true);
                }
            }
        }

        public async Task<bool> SynchronizeDataAsync(MyContentPage contentPage)
        {
            // Waits half a second before the request starts.
            await System.Threading.Tasks.Task.Delay(TimeSpan.FromMilliseconds(500));

            try
            {
                InGetDataPackage reponseServeur = await WebServices.getDataPackage();

                // The six reference tables are inserted in turn; a failure partway leaves the
                // earlier tables written and returns false.
                await DeviceRepository.InsertAllItems<AppareilBDD>(reponseServeur.appareils);
                await DeviceRepository.InsertAllItems<Conduit>(reponseServeur.conduits);
                await DeviceRepository.InsertAllItems<Marque>(reponseServeur.marques);
                await DeviceRepository.InsertAllItems<Accessoire>(reponseServeur.accessoires);
                await DeviceRepository.InsertAllItems<Caracteristique>(reponseServeur.caracteristiques);
                await DeviceRepository.InsertAllItems<Designation>(reponseServeur.designations);

                // Reached only after all six inserts succeed.
                AccountHelper.RecordDailyLaunch();

                return true;
            }
            catch (Refit.ApiException refitEx)
            {
                // A 401 shows an alert and returns to the login page; other HTTP errors return
                // false with no message.
                if (refitEx.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    await contentPage.DisplayAlertAsync(StringResources.a(16150), DossierSyncService.DefaultMessage, StringResources.a(16137));
                    GetInstance().ShowStartPage(false);
                }

                return false;
            }
            catch (Exception ex)
            {
                await contentPage.DisplayErrorAsync(ex);

                return false;
            }
        }

        public async Task<bool> SelectUserAsync(MyContentPage thisPage)
        {
            InSelectUserPackage reponseServeur = null;
            try
            {
                // The user list is fetched before the local tables are reset, so a failed request
                // leaves the database untouched.
                reponseServeur = await WebServices.getListUsers();
            }
            catch (Refit.ApiException refitEx)
            {
                if (refitEx.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    await thisPage.DisplayAlertAsync(StringResources.a(16150), DossierSyncService.DefaultMessage, StringResources.a(16137));
                    GetInstance().ShowStartPage(false);
                }

                return false;
            }
            catch (Exception ex)
            {
                await thisPage.DisplayErrorAsync(ex);

                return false;
            }

            // Tables are emptied before the company and users are written, so no rows from an
            // earlier account remain.
            await DatabaseSetup.ResetTablesAsync();

            if (reponseServeur.Entreprise == null)
            {
                // No company in the response means the ConfigText31 account type.
                accountType = StringTable.ConfigText31;
            }
            else
            {
                accountType = Utils.chiffreChaine(reponseServeur.Entreprise);
                // This row is written synchronously; the users below go through an awaited bulk insert.
                SqliteDatabase.Instance.SaveItem<Entreprise>(reponseServeur.Entreprise, true);
            }

            if (reponseServeur.Users != null)
            {
                await DeviceRepository.InsertAllItems<User>(reponseServeur.Users);
            }

            // The type is stored first so LoadAccountProperties can read it back; that reload runs
            // InitializeAccountType, which may replace it before flags are applied again.
            AccountHelper.StoreSessionValue(accountType);
            this.LoadAccountProperties();
            sessionStore.ApplyFlags(accountType);

            return true;
        }

        /// <summary>
        /// Returns true when automatic sync must be held back and false when it may run; it throws
        /// if the user or company row is missing locally.
        /// </summary>
        internal bool IsSessionValid()
        {
            User userInDB = DatabaseSetup.GetUserByServerId(userEmail);
            if (userInDB == null)
                throw new Exception(StringResources.a(177956));

            if (accountType == StringTable.ConfigText31)
            {
                return false;
            }

            Entreprise entreprise = DatabaseSetup.GetEnterpriseByServerId(userInDB.entreprise);
            if (entreprise == null)
                throw new Exception(StringResources.a(177346));

            // today is midnight of the current day, so an expiry stamped later on the same day
            // still counts as not yet passed.
            DateTime now = DateTime.Now;
            DateTime today = now.Date;
            DateTime lastSync = AccountHelper.GetLastLaunchDate();

            // A last-launch date after today, as when the device clock is set back, blocks sync.
            if (today < lastSync)
                return true;

            // On the same day, sync is blocked once the launch count exceeds
            // StringTable.ConfigCount.
            if (today == lastSync && AccountHelper.GetLaunchCount() > StringTable.ConfigCount)
                return true;

            // Sync stays allowed while the company's subscription runs to today or later; once its
            // expiry date is in the past, sync is blocked.
            if (today <= entreprise.dthExpiration)
                return false;

            return true;
        }

        private void InitializeAccountType()
        {
            // Values of DefaultFlags not listed leave the account type as read from the store.
            switch (StringTable.DefaultFlags)
            {
                case StringTable.BitFlags.Bit4:
                    accountType = StringTable.ConfigText31;
                    break;

                case StringTable.BitFlags.Bit5:
                    accountType = StringTable.ConfigText32;
                    break;

                case StringTable.BitFlags.Bit6:
                    accountType = StringTable.ConfigText33;
                    break;

                case StringTable.BitFlags.Bit7:
                    accountType = StringTable.ConfigText35;
                    break;
            }
        }

        IEnumerable<ErrorAttachmentLog> CreateAttachmentsData(ErrorReport arg)
        {
            // Because of the null-conditional chain, a crash before any file is loaded still
            // attaches text, just without a name.
            return new ErrorAttachmentLog[] {
                ErrorAttachmentLog.AttachmentWithText("DossierClient = " + clientState?.Dossier?.Nom, "hello.txt")
            };
        }
    }
}
