using App;
using NorveTor.Internal;
using NorveTor.Public;
using NorveTor.Xaml;
using Xamarin.Forms;
using Xunit;

namespace NorveTor.Tests
{
    /// <summary>
    /// The end of a questionnaire: the chapter 4 calculation and its page, the chapter 8
    /// conclusion, and the PDF request that the chapter 4 page sends to the server.
    /// </summary>
    [Collection("app")]
    public class ResultsTests
    {
        public ResultsTests(LocalDatabase database) { }

        static async Task Until(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                await Task.Delay(50);
            Assert.True(condition());
        }

        /// <summary>
        /// A customer file of the session, walked through chapter 4: its step and the questions
        /// it answered, as the navigator hands them to AnswersPageChap4.
        /// </summary>
        static (InstallStateMachine, List<FormFactory.Question>) Chapter4(DossierClient dossier)
        {
            var report = new ProjectReport { Dossier = dossier };
            MainApp.GetInstance().clientState = report;
            var step = new InstallStateMachine { Session = report };
            var answered = StepWalk.Run(step, new StateTracker(EState.NONE)).Select(s => QuestionView.Create(s, report).questionData).ToList();
            return (step, answered);
        }

        static DossierClient NewFile()
        {
            var dossier = new DossierClient("R1", "75001", "Paris", DossierClient.EnumPays.FRANCE);
            dossier.save(true);
            return dossier;
        }

        [Fact]
        public void TheCalculationAnswersInNamesTheAppCannotRead()
        {
            var (step, answered) = Chapter4(NewFile());
            var presenter = new CommissioningPresenter(step.Session, answered, new MyContentPage());

            // The library reads the app's plain element names as absent and answers with its own
            // names (Strings.Lookup), which the app's Projet_Sorties does not know.
            var e = Assert.Throws<InvalidOperationException>(presenter.Refresh);
            Assert.StartsWith("<s", e.InnerException.Message);
        }

        [Fact]
        public async Task AFailedCalculationShowsTheSupportLinkAndKeepsThePdfButton()
        {
            var (step, answered) = Chapter4(NewFile());

            var page = new AnswersPageChap4(step, answered);
            await Until(() => page.FindByName<MyButton>("btnPdfDoc").IsVisible);

            var shown = Assert.IsType<StackLayout>(Assert.Single(page.FindByName<StackLayout>("stkLayout").Children));
            Assert.IsType<Forms9Patch.Label>(Assert.Single(shown.Children));
            Assert.False(page.FindByName<Label>("lblError").IsVisible);
            Assert.True(page.FindByName<MyButton>("btnMoreProducts").IsVisible);
        }

        /// <summary>
        /// The page is given the states the chapter 8 step leaves for the answers (a confirmed
        /// profile leaves its closing text, c(693)); on appearing it records the chapter.
        /// </summary>
        [Fact]
        public void AConfirmedProfileConcludesChapter8OnItsClosingTextAndRecordsTheChapter()
        {
            var report = new ProjectReport { Dossier = NewFile() };
            MainApp.GetInstance().clientState = report;
            var step = new InstallerPipeline { Session = report };
            StepWalk.Answer(report, 697, 2);
            var answered = new List<FormFactory.Question> { QuestionView.Create(StepWalk.S(690), report).questionData };
            StateTracker end = QuestionPageHelper.CollectStates(report, step.ResolveNext(new StateTracker(StepWalk.S(690))), ref answered);

            var page = new AnswersPageChap8(step, end, answered);
            ((IPageController)page).SendAppearing();

            Assert.Equal(StringResources.Get(131970), page.FindByName<Forms9Patch.Label>("lbl_conlusion_body").HtmlText);
            Assert.False(page.FindByName<MyButton>("btn_pdf").IsVisible);
            Chapitre chapter = Assert.Single(Init_App.databaseConfig.getChapitresForDossierClient(report.Dossier.Id));
            Assert.Equal(ConstantProvider.Get(7), chapter.NumChapitre);
            Assert.Equal(answered.Select(q => q.Kind), chapter.QuestionList);
        }

        /// <summary>
        /// The first answer of question c(688) ends chapter 8 with SetState(c(2)): its page
        /// concludes on the closing text of that rank.
        /// </summary>
        [Fact]
        public void AChapter8ExitConcludesOnAClosingText()
        {
            var report = new ProjectReport { Dossier = NewFile() };
            MainApp.GetInstance().clientState = report;
            var step = new InstallerPipeline { Session = report };
            StepWalk.Answer(report, 576, 2);

            var page = new AnswersPageChap8(step, step.ResolveNext(new StateTracker(StepWalk.S(688))), new List<FormFactory.Question>());

            Assert.Equal(QuestionView.Create(StepWalk.S(695), report).questionData.Text, page.FindByName<Forms9Patch.Label>("lbl_conlusion_body").HtmlText);
        }

        [Fact]
        public void Chapter8sPdfButtonSendsTheRequestThroughTheSynchronisationPage()
        {
            var report = new ProjectReport { Dossier = NewFile() };
            var page = new AnswersPageChap8(new InstallerPipeline { Session = report }, new StateTracker(StepWalk.S(692)), new List<FormFactory.Question>());
            var navigation = new NavigationPage(page);

            ((IButtonController)page.FindByName<MyButton>("btn_pdf")).SendClicked();

            Assert.IsType<SynchronisationPage>(navigation.CurrentPage);
        }

        [Fact]
        public async Task ThePdfRequestOfAFileReachesTheServerWithItsUser()
        {
            var root = new MyContentPage { IsPlatformEnabled = true };
            var navigation = new NavigationPage(root);
            string login = "u" + Guid.NewGuid().ToString("N");
            Assert.True(await WebServices.SignInUp(true, login, "pw", login + "@exemple.fr", root));
            Assert.True(await MainApp.GetInstance().SelectUserAsync(root));
            // The profile completed on the device, as the profile page does.
            User user = DatabaseSetup.GetUserByServerId(MainApp.GetInstance().userEmail);
            user.nom = "Nom";
            user.prenom = "Prénom";
            user.fonction = "Fumiste";
            lock (SqliteDatabase.SyncRoot)
                SqliteDatabase.Connection.Update(user);
            // A file saved online gets its server id at once (DossierClientCreationPage).
            DossierClient dossier = NewFile();
            await WebServices.createDossierClient(dossier);
            var (step, answered) = Chapter4(dossier);
            var page = new AnswersPageChap4(step, answered);
            await root.Navigation.PushAsync(page);
            await Until(() => page.FindByName<MyButton>("btnPdfDoc").IsVisible);

            page.OnPDF(null, null);
            ((IPageController)Assert.IsType<SynchronisationPage>(navigation.CurrentPage)).SendAppearing();

            string data = Path.Combine(Environment.GetEnvironmentVariable("NORVETOR_HOME"), "server-data.json");
            NorveTorServer.PdfRequest Request() => System.Text.Json.JsonSerializer.Deserialize<NorveTorServer.ServerData>(File.ReadAllText(data))
                .PdfRequests.SingleOrDefault(r => r.id == dossier.IdServerDC.ToString());
            await Until(() => Request() != null);
            Assert.Equal(user.IdServer.ToString(), Request().idUser);
        }
    }
}
