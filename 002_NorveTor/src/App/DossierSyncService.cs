/*
 * Sends locally stored dossier records to the server, downloads the server's dossiers into the
 * local database, and turns API failures into alerts on a page. One eagerly created instance is
 * shared through Instance. ValidateSessionAsync runs SyncPageAsync, which first creates new
 * dossiers and then updates changed ones, and after that SyncAllAsync. An exception anywhere in
 * that chain skips the remaining steps and yields false. RegisterDeviceAsync sends credentials and
 * the app version through WebServices and maps failures in a similar way.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NorveTor.Public;
using NorveTor.Xaml;
using Plugin.VersionTracking;
using Refit;

namespace App
{
    internal class DossierSyncService
    {
        /// <summary>
        /// Read once when the type is initialized; both handlers use it as the alert body when the
        /// status equals ConstantProvider.Get(41).
        /// </summary>
        public static readonly string DefaultMessage = StringResources.Get(147951);

        /// <summary>
        /// The private constructor leaves this field, exposed through Instance, as the only
        /// instance.
        /// </summary>
        private static DossierSyncService _instance = new DossierSyncService();

        private DossierSyncService() { }

        public static DossierSyncService Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Loads the dossiers waiting to be created and posts them one at a time. The page argument
        /// is not used. An exception from any post leaves the loop, so later dossiers in the list
        /// are not sent.
        /// </summary>
        public async Task UploadDossiersAsync(MyContentPage page)
        {
            List<DossierClient> listDossierClients = Init_App.databaseConfig.getDossiersToCreateAsync().Result;
            foreach (DossierClient dossierClient in listDossierClients)
            {
                await WebServices.createDossierClient(dossierClient);
            }
        }

        public async Task RefreshPageAsync(MyContentPage page)
        {
            // Each dossier has its own try, so a handled conflict does not stop the dossiers after
            // it.
            foreach (DossierClient dossierClient in Init_App.databaseConfig.getDossiersToUpdate())
            {
                try
                {
                    await WebServices.updateDossierClient(dossierClient);
                }
                catch (ApiException e)
                {
                    // Only the status from ConstantProvider.Get(703) is handled here. Any other
                    // status is rethrown and ends the whole loop.
                    if ((int)e.StatusCode != ConstantProvider.Get(703))
                    {
                        throw e;
                    }
                    // The response body is read as an array, and its first element is taken as the
                    // server's copy. That copy's timestamp is formatted next to the local one in
                    // the alert.
                    DossierClient serverDossier = e.GetContentAs<DossierClient[]>()[0];
                    await page.DisplayAlert(
                        StringResources.Get(179752),
                        string.Format(StringResources.Get(179744), dossierClient.getDthModifOrCreationLocalString(), serverDossier.getDthModifOrCreationLocalString()),
                        StringResources.Get(180053),
                        StringResources.Get(180037))
                        .ContinueWith(async answer =>
                        {
                            // When the answer is false, the local dossier takes the server's
                            // Version and is sent again.
                            if (!answer.Result)
                            {
                                dossierClient.Version = serverDossier.Version;
                                await WebServices.updateDossierClient(dossierClient);
                            }
                        });
                }
            }
        }

        public async Task SyncPageAsync(MyContentPage page)
        {
            // New dossiers are uploaded before existing ones are updated.
            await UploadDossiersAsync(page);
            await RefreshPageAsync(page);
        }

        public async Task SyncAllAsync()
        {
            List<DossierClient> listDossierClients = await WebServices.getListDossierClients();
            foreach (DossierClient current in listDossierClients)
            {
                await Init_App.databaseConfig.saveDossierFromServerAsync(current);
            }
            // These run only after every downloaded dossier has been saved, so a failed download
            // or save leaves the sync date and flag unchanged.
            UserManager.setLastDateSyncDossierClient();
            AccountHelper.SetOptInFlag(true);
        }

        public async Task<bool> ValidateSessionAsync(MyContentPage page)
        {
            try
            {
                await SyncPageAsync(page);
                await SyncAllAsync();
                return true;
            }
            catch (ApiException e)
            {
                // A status matching ConstantProvider.Get(41) shows DefaultMessage and then returns
                // to the start page.
                if ((int)e.StatusCode == ConstantProvider.Get(41))
                {
                    await page.DisplayAlertAsync(StringResources.Get(16150), DefaultMessage, StringResources.Get(16137));
                    MainApp.GetInstance().ShowStartPage(false);
                }
                else if ((int)e.StatusCode == ConstantProvider.Get(332))
                {
                    await page.DisplayAlertAsync(StringResources.Get(180085), StringResources.Get(179992), StringResources.Get(16137));
                }
                else
                {
                    // Any other status shows its own number as the title, for example "500".
                    await page.DisplayAlertAsync(((int)e.StatusCode).ToString(), StringResources.Get(179264), StringResources.Get(16137));
                }
                return false;
            }
            catch (Exception e)
            {
                // Non-API errors are written to the console with their stack trace and then passed
                // to the page's error display.
                Console.WriteLine(e.Message + StringResources.Get(180087) + e.StackTrace);
                page.DisplayError(e, null);
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the generatePDF call succeeds; every failure path shows an alert
        /// or error first and then returns false.
        /// </summary>
        public async Task<bool> RegisterDeviceAsync(MyContentPage page, string userName, string password)
        {
            try
            {
                // The report request: the file's server id and the user's id (SynchronisationPage),
                // with the app's current version so the server knows which build asks.
                await WebServices.generatePDF(userName, password, CrossVersionTracking.Current.CurrentVersion);
                return true;
            }
            catch (ApiException e)
            {
                if ((int)e.StatusCode == ConstantProvider.Get(41))
                {
                    await page.DisplayAlertAsync(StringResources.Get(16150), DefaultMessage, StringResources.Get(16137));
                    MainApp.GetInstance().ShowStartPage(false);
                }
                else if ((int)e.StatusCode == ConstantProvider.Get(332))
                {
                    page.DisplayAlert(StringResources.Get(180085), StringResources.Get(179598), StringResources.Get(179606));
                }
                else
                {
                    page.DisplayAlert(((int)e.StatusCode).ToString(), StringResources.Get(179264), StringResources.Get(179606));
                }
                return false;
            }
            catch (TaskCanceledException)
            {
                // This catch must come before the general Exception catch because C# rejects a
                // catch for a derived type placed after one for its base type.
                page.DisplayAlert(StringResources.Get(16150), StringResources.Get(179298), StringResources.Get(179606));
                return false;
            }
            catch (Exception e)
            {
                page.DisplayError(e, null);
                return false;
            }
        }
    }
}
