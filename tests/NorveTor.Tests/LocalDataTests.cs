using Android.OS;
using App;
using Microsoft.AspNetCore.Builder;
using NorveTor.Public;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace NorveTor.Tests
{
    /// <summary>
    /// The app as the device brings it up, on a fresh temporary data folder (NORVETOR_HOME), with
    /// the replacement server in-process on a free loopback port and a fresh data file
    /// (NORVETOR_API_URL, which StringTable reads once, when it is first used: set before). The
    /// tests that use it run one at a time; every alert they open is dismissed.
    /// </summary>
    public class LocalDatabase : IAsyncLifetime
    {
        WebApplication server;

        public async Task InitializeAsync()
        {
            string home = Directory.CreateTempSubdirectory("norvetor-").FullName;
            Environment.SetEnvironmentVariable("NORVETOR_HOME", home);
            server = NorveTorServer.ServerApp.Build(new[] { "--urls", "http://127.0.0.1:0" }, Path.Combine(home, "server-data.json"));
            await server.StartAsync();
            Environment.SetEnvironmentVariable("NORVETOR_API_URL", server.Urls.First() + "/");
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => alert.SetResult(false));
            new NorveTor.Droid.MainActivity().PerformCreate(new Bundle());
            FileManager.InitFileManager();
        }

        public Task DisposeAsync() => server.StopAsync();
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<LocalDatabase> { }

    [Collection("app")]
    public class LocalDataTests
    {
        public LocalDataTests(LocalDatabase database) { }

        [Fact]
        public void AChapterSavedAgainKeepsEachQuestionAndResultOnce()
        {
            var chapitre = new Chapitre { IdLocalDC = -1, NumChapitre = 4 };
            chapitre.QuestionList.Add(RecordState.Active);
            chapitre.Resultats.Add(new Resultat { Contenu = "r" });
            chapitre.save(true);
            chapitre.save(false);

            var stored = new Chapitre { Id = chapitre.Id };
            stored.loadFromDatabase();

            Assert.Equal(new[] { RecordState.Active }, stored.QuestionList);
            Assert.Equal("r", Assert.Single(stored.Resultats).Contenu);
        }

        [Fact]
        public void AFileIsSavedWithItsAnswersAndChaptersAndReadBack()
        {
            var dc = new DossierClient("M1", "75001", "Paris", DossierClient.EnumPays.FRANCE);
            dc.save(true);
            new Reponse { IdLocalDC = dc.Id, VariableId = RecordState.Active, Field1 = "a" }.save(true);
            var chapitre = new Chapitre { IdLocalDC = dc.Id, NumChapitre = 4 };
            chapitre.QuestionList.Add(RecordState.Active);
            chapitre.save(true);

            DossierClient stored = Init_App.databaseConfig.getDossierClient(dc.Id);
            stored.loadFromDatabase();

            Assert.Equal("M1", stored.IdentifiantManuel);
            Assert.Equal("a", Assert.Single(stored.Reponses).Field1);
            Assert.Equal(RecordState.Active, Assert.Single(Assert.Single(stored.Chapitres).QuestionList));
        }

        [Fact]
        public void TheUpdateFromAnOlderBuildDropsChapterFiveOfEveryFile()
        {
            var chapitre = new Chapitre { IdLocalDC = -2, NumChapitre = 5 };
            chapitre.save(false);

            Init_App.databaseConfig.resetChapitreDossiersClients(ConstantProvider.c(0));

            Assert.Empty(Init_App.databaseConfig.getChapitresForDossierClient(-2));
        }
    }
}
