using System.CodeDom.Compiler;
using System.Reflection;
using System.Xml.Linq;
using App;
using NorveTor.Internal;
using NorveTor.Xaml;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xunit;

namespace NorveTor.Tests
{
    /// <summary>
    /// What the device does around a page: the page becomes the app's page and appears, and the
    /// main thread's queue runs until it stays empty. The alerts opened meanwhile are kept.
    /// </summary>
    internal sealed class Shown : IDisposable
    {
        public readonly List<AlertArguments> Alerts = new List<AlertArguments>();

        public Shown()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => Alerts.Add(alert));
        }

        public static void Show(Page page)
        {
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

        public void Dispose() => MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
    }

    [Collection("app")]
    public class PageTests
    {
        public PageTests(LocalDatabase database) { }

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
            yield return () => new AnswersPageChap5(new FlowStateMachine { Session = new ProjectReport() }, new StateTracker(EState.NONE), none);
            yield return () => new AnswersPageChap6(new InstallStepHandler { Session = new ProjectReport() }, none);
            yield return () => new AnswersPageChap8(new InstallerPipeline { Session = new ProjectReport() }, new StateTracker(EState.NONE), none);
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
            foreach (Func<Page> make in Pages())
            {
                Page page = make();
                Shown.Show(page);

                Type type = page.GetType();
                var views = type.Assembly.GetCustomAttributes<XamlResourceIdAttribute>();
                string view = null;
                for (var t = type; view == null; t = t.BaseType)
                    view = views.FirstOrDefault(v => v.Type == t)?.ResourceId;
                var xaml = XDocument.Load(type.Assembly.GetManifestResourceStream(view));
                var methods = type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Select(m => m.Name).ToHashSet();
                var wired = Handlers(page).ToHashSet();
                foreach (XAttribute handler in xaml.Descendants().Attributes().Where(a => methods.Contains(a.Value)))
                    Assert.True(wired.Contains(handler.Value), type.Name + ": " + handler.Value + " is not wired");
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.GetCustomAttribute<GeneratedCodeAttribute>() != null))
                    Assert.True(field.GetValue(page) != null, type.Name + ": " + field.Name + " is not found");
            }
        }

        [Fact]
        public void TheLoginPageRefusesAnEmptyLogin()
        {
            using var shown = new Shown();
            var page = new LoginPage();
            Shown.Show(page);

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
            Shown.Show(page);
            int files = Init_App.databaseConfig.countDossiersClients();

            page.FindByName<Switch>("eSwitchClient").IsToggled = true;
            page.FindByName<Switch>("eSwitchCivilite1").IsToggled = true;
            page.FindByName<Entry>("eNom").Text = "Martin";
            page.FindByName<Editor>("eAdresse").Text = "1 rue de la Paix";
            page.FindByName<Picker>("picker_pays").SelectedIndex = 0;
            page.FindByName<Entry>("eCp").Text = "750";
            page.FindByName<Entry>("eVille").Text = "Paris";
            shown.Alerts.Clear();
            ((IButtonController)page.FindByName<Button>("bValider")).SendClicked();
            Shown.Settle();

            Assert.Equal(StringResources.a(171408), Assert.Single(shown.Alerts).Message);
            Assert.Equal(files, Init_App.databaseConfig.countDossiersClients());
        }
    }
}
