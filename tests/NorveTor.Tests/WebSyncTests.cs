using App;
using NorveTor.Public;
using NorveTor.Xaml;
using Refit;
using Xunit;

namespace NorveTor.Tests
{
    /// <summary>
    /// The app's web calls and its synchronisation against the replacement server. Each test signs
    /// up a user of its own, so its company's files are its own.
    /// </summary>
    [Collection("app")]
    public class WebSyncTests
    {
        readonly MyContentPage page = new MyContentPage { IsPlatformEnabled = true };

        public WebSyncTests(LocalDatabase database) { }

        async Task<string> SignUp()
        {
            string login = "u" + Guid.NewGuid().ToString("N");
            Assert.True(await WebServices.SignInUp(true, login, "pw", login + "@exemple.fr", page));
            return login;
        }

        [Fact]
        public async Task SignInGivesTheSessionItsTokenAndAWrongKeyIsRefused()
        {
            string login = await SignUp();

            Assert.False(await WebServices.SignInUp(false, login, "wrong", null, page));
            Assert.True(await WebServices.SignInUp(false, login, "pw", null, page));
            Assert.Equal(MainApp.GetInstance().storedToken, AccountHelper.FindStoredAccount().Properties[StringTable.TokenPropertyKey]);
        }

        [Fact]
        public async Task TheDataPackageAndTheUsersReachTheLocalTables()
        {
            await SignUp();

            Assert.True(await MainApp.GetInstance().SynchronizeDataAsync(page));
            Assert.True(await MainApp.GetInstance().SelectUserAsync(page));
            Assert.True(await MainApp.GetInstance().SelectUserAsync(page));

            Assert.NotEmpty(DeviceRepository.GetDevicesByBrandAsync("1").Result);
            Assert.Equal(1, DatabaseSetup.CountUsers());
            Assert.NotNull(DatabaseSetup.GetEnterpriseByServerId(DatabaseSetup.GetAllUsers()[0].entreprise));
        }

        [Fact]
        public async Task AFileChangedOnBothSidesGivesTheConflictWithTheServersCopy()
        {
            await SignUp();
            var dc = new DossierClient("W1", "69000", "Lyon", DossierClient.EnumPays.FRANCE);
            dc.save(true);
            await WebServices.createDossierClient(Init_App.databaseConfig.getDossiersToCreateAsync().Result.Single(d => d.Id == dc.Id));
            Assert.DoesNotContain(Init_App.databaseConfig.getDossiersToUpdate(), d => d.Id == dc.Id);
            DossierClient here = Init_App.databaseConfig.getDossierClient(dc.Id);
            here.Nom = "W1b";
            here.save(true);

            Assert.Equal(2, await WebServices.updateDossierClient(Init_App.databaseConfig.getDossiersToUpdate().Single(d => d.Id == dc.Id)));
            here.Version = 1;
            var e = await Assert.ThrowsAsync<ApiException>(() => WebServices.updateDossierClient(here));
            Assert.Equal(409, (int)e.StatusCode);
            Assert.Equal(2, (await e.GetContentAsAsync<DossierClient[]>())[0].Version);
        }

        [Fact]
        public async Task SyncSendsANewFileAndReceivesOneMadeElsewhere()
        {
            await SignUp();
            var mine = new DossierClient("Here", "75001", "Paris", DossierClient.EnumPays.FRANCE);
            mine.save(true);
            var elsewhere = new DossierClient("There", "13000", "Marseille", DossierClient.EnumPays.FRANCE);
            int idElsewhere = await WebServices.createDossierClient(elsewhere);
            lock (SqliteDatabase.SyncRoot)
                SqliteDatabase.Connection.Table<DossierClient>().Delete(d => d.Id == elsewhere.Id);

            Assert.True(await DossierSyncService.Instance.ValidateSessionAsync(page));

            Assert.NotEqual(0, Init_App.databaseConfig.getDossierClient(mine.Id).IdServerDC);
            Assert.Contains(Init_App.databaseConfig.getDossiersClientsAsync().Result, d => d.IdServerDC == idElsewhere);
        }
    }
}
