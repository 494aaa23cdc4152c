using System.CodeDom.Compiler;
using System.Reflection;
using System.Xml.Linq;
using Android.OS;
using App;
using NorveTor.Droid;
using NorveTor.Internal;
using NorveTor.Public;
using NorveTor.Xaml;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xunit;

namespace NorveTor.Tests
{
    /// <summary>
    /// What the device does around a page: the test's thread is the main thread (Forms.Init), so
    /// what the app posts to it, and what its async void handlers throw, come out in Settle; the
    /// page becomes the app's page and appears, and the main thread's queue runs until it stays
    /// empty. The alerts opened meanwhile are kept.
    /// </summary>
    internal sealed class Shown : IDisposable
    {
        public readonly List<AlertArguments> Alerts = new List<AlertArguments>();
        readonly SynchronizationContext before = SynchronizationContext.Current;

        public Shown()
        {
            Forms.Init(new MainActivity(), new Bundle());
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => Alerts.Add(alert));
        }

        /// <summary>
        /// Shows the page; the alerts kept are those opened from then on.
        /// </summary>
        public void Show(Page page)
        {
            Settle();
            Alerts.Clear();
            MainApp.GetInstance().SetMainPage(page);
            MainApp.GetInstance().MainPage.IsPlatformEnabled = true;
            page.IsPlatformEnabled = true;
            page.SendAppearing();
            Settle();
        }

        public static void Settle()
        {
            while (Forms.Pump(TimeSpan.FromMilliseconds(100)) > 0)
            {
            }
        }

        /// <summary>
        /// Runs the main thread's queue until the task is done, as the device does.
        /// </summary>
        public static T Wait<T>(Task<T> task)
        {
            Wait((Task)task);
            return task.Result;
        }

        public static void Wait(Task task)
        {
            while (!task.IsCompleted)
                Forms.Pump(TimeSpan.FromMilliseconds(50));
            task.GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            SynchronizationContext.SetSynchronizationContext(before);
        }
    }

    [Collection("app")]
    public class PageTests
    {
        readonly LocalDatabase database;

        public PageTests(LocalDatabase database) { this.database = database; }

        static EState S(int index) => StepWalk.S(index);

        static QuestionView Question(QuestionStep step, int state) => QuestionView.Create(S(state), step.Session);

        /// <summary>
        /// Every page of the app, made as its callers make it.
        /// </summary>
        static IEnumerable<Func<Page>> Pages()
        {
            var none = new List<FormFactory.Question>();
            var router = new PageRouter { Session = new ProjectReport() };
            yield return () => new WelcomePage();
            yield return () => new LoginPage("message");
            yield return () => new SignUpPage();
            yield return () => new ForgotPassPage();
            yield return () => new TutorialPage(EState.forgotPass);
            yield return () => new SynchronisationPage(false, false, true);
            yield return () => new DossierClientChoixPage();
            yield return () => new DossierClientCreationPage(null, false);
            yield return () => new DossierClientFiltrePage(false);
            yield return () => new ServicesPage();
            yield return () => new ParametreUserPage();
            yield return () => new AboutPage();
            yield return () => new LicensesPopupPage();
            yield return () => new ParagraphesPage();
            yield return () => new ParagraphesQuestionsPage("", none, EState.NONE);
            yield return () => new MarqueListPage(router, new StateTracker(S(171)), Question(router, 171), none);
            yield return () => new ChoicePage(router, new StateTracker(S(173)), new List<QuestionView> { Question(router, 432), Question(router, 173) }, none);
            yield return () => new DiagnosticQuestionPage(router, new StateTracker(S(174)), Question(router, 174), none);
            yield return () => new QuestionPage(router, new StateTracker(S(175)), Question(router, 175), none);
            yield return () => new RecapPage(router, new StateTracker(EState.NONE), none);
            yield return () => new AnsweredQuestionsPage(router, none);
            yield return () => new AnswersPageChap4(new InstallStateMachine { Session = new ProjectReport() }, none);
            // The results of chapter 5 read its answers and the dwelling's.
            var chap5 = new FlowStateMachine { Session = new ProjectReport() };
            chap5.Session.SetField((RecordState)ConstantProvider.c(0), (FieldFlags)ConstantProvider.c(2), "1");
            StepWalk.Run(chap5, new StateTracker(EState.petitbois_menuiseries_pose), s => s == S(551) ? (FieldFlags)ConstantProvider.c(3) : null);
            yield return () => new AnswersPageChap5(chap5, new StateTracker(EState.petitbois_menuiseries_pose_pose), none);
            yield return () => new AnswersPageChap6(new InstallStepHandler { Session = new ProjectReport() }, none);
            yield return () => new AnswersPageChap8(new InstallerPipeline { Session = new ProjectReport() }, new StateTracker(S(692)), none);
        }

        /// <summary>
        /// The names of the handlers that the views of the page and the page itself have.
        /// </summary>
        static IEnumerable<string> Handlers(Element element)
        {
            var names = new List<string>();
            for (var type = element.GetType(); type != null; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (typeof(Delegate).IsAssignableFrom(field.FieldType) && field.GetValue(element) is Delegate handler)
                        names.AddRange(handler.GetInvocationList().Select(h => h.Method.Name));
            foreach (Element child in ((IElementController)element).LogicalChildren)
                names.AddRange(Handlers(child));
            return names;
        }

        [Fact]
        public void EachPageOpensWithItsNamedViewsAndItsHandlers()
        {
            using var shown = new Shown();
            // The pages after the sign-in read the signed-in account and the current file.
            string login = "u" + Guid.NewGuid().ToString("N");
            Assert.True(Shown.Wait(WebServices.SignInUp(true, login, "pw", login + "@exemple.fr", new MyContentPage())));
            MainApp.GetInstance().clientState.ApplyResponses(new DossierClient("P1", "75001", "Paris", DossierClient.EnumPays.FRANCE), false);
            foreach (Func<Page> make in Pages())
            {
                Page page = make();
                shown.Show(page);

                // The pages that build their view in code (the question pages) have no XAML.
                Type type = page.GetType();
                string view = type.Assembly.GetCustomAttributes<XamlResourceIdAttribute>().FirstOrDefault(v => v.Type == type)?.ResourceId;
                var xaml = view == null ? new XDocument() : XDocument.Load(type.Assembly.GetManifestResourceStream(view));
                var methods = type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Select(m => m.Name).ToHashSet();
                var wired = Handlers(page).ToHashSet();
                foreach (XAttribute handler in xaml.Descendants().Attributes().Where(a => methods.Contains(a.Value)))
                    Assert.True(wired.Contains(handler.Value), type.Name + ": " + handler.Value + " is not wired");
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.GetCustomAttribute<GeneratedCodeAttribute>() != null))
                    Assert.True(field.GetValue(page) != null, type.Name + ": " + field.Name + " is not found");
            }
        }

        /// <summary>
        /// "Question suivante" on the diagnostic list with no row chosen: the step's check
        /// refuses it, and the page shows the check's message with the app's OK.
        /// </summary>
        [Fact]
        public void TheDiagnosticListsCheckShowsItsMessageAndKeepsThePage()
        {
            using var shown = new Shown();
            var router = new PageRouter { Session = new ProjectReport() };
            var page = new DiagnosticQuestionPage(router, new StateTracker(S(174)), Question(router, 174), new List<FormFactory.Question>()) { IsPlatformEnabled = true };
            shown.Show(new NavigationPage(page));

            ((IButtonController)page.Descendants().OfType<Button>().Last()).SendClicked();
            Shown.Settle();

            AlertArguments alert = Assert.Single(shown.Alerts);
            Assert.False(string.IsNullOrEmpty(alert.Message));
            Assert.Equal(AppControls.TextButtonOk, alert.Cancel);
            Assert.Same(page, page.Navigation.NavigationStack.Last());
        }

        /// <summary>
        /// A brand typed by hand, then the listed one picked: the change is confirmed in its
        /// popup (here by the test, not the fixture, which declines every alert) and the
        /// questionnaire goes on.
        /// </summary>
        [Fact]
        public void AConfirmedBrandChangeGoesOnToTheNextQuestion()
        {
            DeviceRepository.RecreateTablesAsync().Wait();
            DeviceRepository.InsertAllItems(new[] { new Marque { Id = "7", Nom = "Marque Liste" } }).Wait();
            DeviceRepository.InsertAllItems(new[] { new Conduit { Id = "701", IdMarque = "7", Modele = "Tubage", Type = (int)Conduit.TypeConduit.Tubage } }).Wait();
            DeviceRepository.InsertAllItems(new[] { new Caracteristique { Id = "702", IdProduit = "701", Di = "150" } }).Wait();
            MainApp.GetInstance().clientState = new ProjectReport { Dossier = new DossierClient("B2", "75001", "Paris", DossierClient.EnumPays.FRANCE) };
            var router = new PageRouter { Session = MainApp.GetInstance().clientState };
            router.Session.SetField((RecordState)ConstantProvider.c(195), (FieldFlags)ConstantProvider.c(1), "Ma Marque");
            var page = new MarqueListPage(router, new StateTracker(S(171)), Question(router, 171), new List<FormFactory.Question>()) { IsPlatformEnabled = true };
            MessagingCenter.Unsubscribe<Page, AlertArguments>(database, Page.AlertSignalName);
            try
            {
                using var shown = new Shown();
                shown.Show(new NavigationPage(page));
                var list = page.FindByName<ListView>("list");
                list.SelectedItem = list.ItemsSource.Cast<object>().Single();

                Task next = page.OnNextButtonClickAsync(false);
                Shown.Settle();
                Assert.Single(shown.Alerts).SetResult(true);
                Shown.Settle();

                Assert.True(next.IsCompletedSuccessfully);
                Assert.NotSame(page, page.Navigation.NavigationStack.Last());
            }
            finally
            {
                MessagingCenter.Subscribe<Page, AlertArguments>(database, Page.AlertSignalName, (sender, alert) => alert.SetResult(false));
            }
        }

        /// <summary>
        /// Supprimer on the Client page of the open file, which ServicesPage makes with a copy of
        /// it: the file's own record is deactivated, for the next synchronisation, and the
        /// customer files no longer hold it, as their list or as the last file.
        /// </summary>
        [Fact]
        public void DeletingTheOpenFileFromItsClientPageTakesItOffTheCustomerFiles()
        {
            using var shown = new Shown();
            var dossier = new DossierClient("D" + Guid.NewGuid().ToString("N"), "75001", "Paris", DossierClient.EnumPays.FRANCE);
            dossier.save(true);
            MainApp.GetInstance().clientState.ApplyResponses(dossier, false);
            var page = new DossierClientCreationPage(new DossierClient(dossier, false), readOnly: true);
            shown.Show(page);

            page.OnDelete(null, null);
            Shown.Settle();

            DossierClient stored = Init_App.databaseConfig.getDossierClient(dossier.Id);
            Assert.True(stored.Inactif && stored.ASynchroniser);
            Assert.DoesNotContain(Shown.Wait(Init_App.databaseConfig.getDossiersClientsAsync()), d => d.IdentifiantManuel == dossier.IdentifiantManuel);
            Assert.Null(MainApp.GetCurrentDossierClient());
            Assert.Equal(0, MainApp.GetInstance().selectedDossierId);
        }

        [Fact]
        public void TheProfileTutorialGoesOnWithNoFileOpen()
        {
            using var shown = new Shown();
            MainApp.GetInstance().clientState = new ProjectReport();
            var page = new TutorialPage(EState.settings);
            shown.Show(page);

            ((IButtonController)page.FindByName<Button>("MyButtonClosePopup")).SendClicked();
            Shown.Settle();

            Assert.NotSame(page, MainApp.GetInstance().MainPage.Navigation.NavigationStack.Last());
        }

        [Fact]
        public void TheLoginPageRefusesAnEmptyLogin()
        {
            using var shown = new Shown();
            var page = new LoginPage();
            shown.Show(page);

            ((IButtonController)page.FindByName<Button>("BtnLogin")).SendClicked();
            Shown.Settle();

            Assert.Equal(AppControls.TextErrorTitle, Assert.Single(shown.Alerts).Title);
            Assert.Same(page, MainApp.GetInstance().MainPage.Navigation.NavigationStack.Last());
        }

        [Fact]
        public void TheCustomerFilePageRefusesAnInvalidPostalCode()
        {
            using var shown = new Shown();
            var page = new DossierClientCreationPage(null, false);
            shown.Show(page);

            page.FindByName<Switch>("eSwitchClient").IsToggled = true;
            page.FindByName<Switch>("eSwitchCivilite1").IsToggled = true;
            page.FindByName<Entry>("eNom").Text = "Martin";
            page.FindByName<Editor>("eAdresse").Text = "1 rue de la Paix";
            page.FindByName<Picker>("picker_pays").SelectedIndex = 0;
            page.FindByName<Entry>("eCp").Text = "750";
            page.FindByName<Entry>("eVille").Text = "Paris";
            Shown.Settle();
            shown.Alerts.Clear();
            ((IButtonController)page.FindByName<Button>("bValider")).SendClicked();
            Shown.Settle();

            Assert.Equal(StringResources.a(171408), Assert.Single(shown.Alerts).Message);
            Assert.Same(page, MainApp.GetInstance().MainPage.Navigation.NavigationStack.Last());
        }
    }
}
