using Android.OS;
using App;
using NorveTor.Droid;
using NorveTor.Public;
using NorveTor.Xaml;
using Xamarin.Forms;
using Xunit;

namespace NorveTor.Tests
{
    /// <summary>
    /// The app started as the device starts it (MainActivity.OnCreate), and the back key.
    /// </summary>
    [Collection("app")]
    public class StartTests
    {
        public StartTests(LocalDatabase database) { }

        static Page Root() => Application.Current.MainPage.Navigation.NavigationStack[0];

        [Fact]
        public void WithNoSavedLoginTheAppOpensOnTheWelcomePage()
        {
            using var shown = new Shown();
            Shown.Wait(MainApp.GetInstance().LogoutAsync());

            new MainActivity().PerformCreate(new Bundle());

            Assert.IsType<WelcomePage>(Root());
        }

        [Theory]
        [InlineData(true, true)]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void WithASavedLoginTheAppOpensOnTheCustomerFilesOnlyWhileTheSubscriptionRunsAndItsUserIsKnown(bool subscribed, bool userKept)
        {
            using var shown = new Shown();
            var page = new MyContentPage();
            Shown.Wait(MainApp.GetInstance().LogoutAsync());
            string login = "u" + Guid.NewGuid().ToString("N");
            Assert.True(Shown.Wait(WebServices.SignInUp(true, login, "pw", login + "@exemple.fr", page)));
            // As after a sign-in: the login is kept, then the full synchronisation brings the
            // user, the company and the catalogue; a file exists.
            Shown.Wait(AccountHelper.LoadTutorialAsync());
            Assert.True(Shown.Wait(MainApp.GetInstance().SelectUserAsync(page)));
            Assert.True(Shown.Wait(MainApp.GetInstance().SynchronizeDataAsync(page)));
            new DossierClient("S1", "75001", "Paris", DossierClient.EnumPays.FRANCE).save(true);
            // The server stand-in sells no subscription: only the test's own call gives the company one.
            if (subscribed)
            {
                Entreprise company = SqliteDatabase.Connection.Table<Entreprise>().First();
                company.dthExpiration = DateTime.Today.AddDays(1);
                SqliteDatabase.Connection.Update(company);
            }
            // A user row missing from the local database sends the fitter to sign in again.
            if (!userKept)
                SqliteDatabase.Connection.Execute("delete from User where email = ?", login + "@exemple.fr");

            new MainActivity().PerformCreate(new Bundle());

            Assert.IsType(subscribed && userKept ? typeof(DossierClientChoixPage) : typeof(LoginPage), Root());
        }

        [Fact]
        public void TheBackKeyGoesToThePagesOwnHandler()
        {
            using var shown = new Shown();
            var activity = new MainActivity();
            MainApp.GetInstance().SetMainPage(new LoginPage());
            INavigation navigation = Application.Current.MainPage.Navigation;

            // A synchronisation that must succeed is not left by the back key; another is.
            var mustSucceed = new SynchronisationPage(false, false, true, true);
            Shown.Wait(navigation.PushAsync(mustSucceed));
            activity.OnBackPressed();
            Shown.Settle();
            Assert.Same(mustSucceed, navigation.NavigationStack.Last());

            Shown.Wait(navigation.PushAsync(new SynchronisationPage(false, false, true)));
            activity.OnBackPressed();
            Shown.Settle();
            Assert.Same(mustSucceed, navigation.NavigationStack.Last());
        }
    }
}
