/*
 * Shows a menu page whose entries are each routed, by a numeric Id, to a handler that either
 * navigates or shows an alert. The constructor sets up the header icon for the device idiom and
 * titles the page from the current client dossier. It then builds the menu items, each with a
 * boolean read from the session flags, and binds them to the list. A tap goes through OnTapMenu to
 * a handler that checks the account type on the app instance and then shows a message or pushes a
 * page or question flow. OnAppearing starts the start-up routine once on non-phone devices.
 */
using System;
using System.Collections.Generic;
using App;
using Xamarin.Forms;

namespace NorveTor.Xaml
{
    public partial class ServicesPage : MyContentPage
    {
        /// <summary>
        /// Static, so it is shared by every instance of this page: the start-up check in
        /// OnAppearing runs at most once per process, not once per page instance.
        /// </summary>
        private static bool FromReset = true;
        Public.Ressources recursos;
        ScreenFlags screenFlags;
        DossierSyncService syncService;
        List<MenuItem> menu;
        public ServicesPage() : base()
        {
            InitializeComponent();
            TapGestureRecognizer tapBack = new TapGestureRecognizer();
            // On non-phone idioms the icon is a back button that pushes ParametreUserPage; on
            // phones it shows the menu image and backIconTapped opens the synchronisation page.
            if (Device.Idiom != TargetIdiom.Phone)
            {
                tapBack.Tapped += async (sender, e) =>
                {
                    await MainApp.GetInstance().MainPage.Navigation.PushAsync(new ParametreUserPage());
                };
                BackIcon.Source = ImageConstants.btnBack;
            }
            else
            {
                tapBack.Tapped += backIconTapped;
                BackIcon.Source = ImageConstants.imgMenu;
            }
            BackIcon.GestureRecognizers.Add(tapBack);
            BackIcon.IsVisible = true;
            Public.DossierClient dossier = MainApp.GetCurrentDossierClient();
            // The title shows NomPrenom when HasAccordClient is true, otherwise IdentifiantManuel.
            Title = dossier.HasAccordClient ? dossier.NomPrenom : dossier.IdentifiantManuel;
            screenFlags = MainApp.GetInstance().sessionStore;

            recursos = Settings.Recurso;
            menu = new List<MenuItem>();
            // The first argument is the Id that OnTapMenu switches on, so this entry reaches
            // Menu_Logement; the boolean comes from the matching session flag.
            menu.Add(new MenuItem(2, screenFlags.HasFlags(FlagSet.FirstFlag), ImageConstants.imgSaisie, recursos.recursoPath + ".Logement.png", recursos.recursoPath + ".Arrow.png"));
            menu.Add(new MenuItem(3, screenFlags.HasFlags(FlagSet.SecondFlag), ImageConstants.imgMotif, recursos.recursoPath + ".Dialogues.png", recursos.recursoPath + ".Arrow.png"));
            menu.Add(new MenuItem(4, screenFlags.HasFlags(FlagSet.ThirdFlag), ImageConstants.imgSaisieLibre, recursos.recursoPath + ".Ecriture.png", recursos.recursoPath + ".Arrow.png"));
            menu.Add(new MenuItem(5, screenFlags.HasFlags(FlagSet.FourthFlag), ImageConstants.imgParametres, recursos.recursoPath + ".Gear.png", recursos.recursoPath + ".Arrow.png"));
            menu.Add(new MenuItem(0, screenFlags.HasFlags(FlagSet.FifthFlag), ImageConstants.imgClient, recursos.recursoPath + ".Client.png", recursos.recursoPath + ".Arrow.png"));
            // The Id 6 entry, handled by Menu_Deconnection, is added only when DefaultFlags cast
            // to int is at least 3; for example 2 leaves the menu at five entries.
            if ((int)StringTable.DefaultFlags >= 3)
            {
                menu.Add(new MenuItem(6, true, recursos.recursoPath + ".Deconn.png", recursos.recursoPath + ".Arrow.png", ""));
            }
            //on retire la sélection
            ListeMenu.ItemSelected += (sender, e) =>
            {
                ((ListView)sender).SelectedItem = null;
            };
            //on associe l'événement de tap sur un élément du menu
            ListeMenu.ItemTapped += OnTapMenu;

            ((MainApp)Application.Current).LoadAccountProperties();
            // The list source is assigned only when it has none yet, so a source already present
            // is kept and this menu is not bound.
            if (ListeMenu.ItemsSource == null)
            {
                ListeMenu.ItemsSource = menu;
            }
        }
        /// <summary>
        /// The alert text comes from a QuestionView created for the given state; DisplayAlert is
        /// not awaited, so the method returns before the alert is closed.
        /// </summary>
        private void AfficheMessage(string titre, Internal.EState state)
        {
            DisplayAlert(titre, QuestionView.Create(state, null, null).questionData.Text, Public.R.Ok);
        }
        private void OnTapMenu(object sender, ItemTappedEventArgs e)
        {
            MenuItem item = e.Item as MenuItem;
            // An Id with no case here, for example 7, falls through and nothing happens.
            switch (item.Id)
            {
                case 0:
                    this.Menu_Clients(item.Title);
                    break;
                case 1:
                    this.Menu_Sync(item.Title);
                    break;
                case 2:
                    this.Menu_Logement(item.Title);
                    break;
                case 3:
                    this.Menu_MotifSollicitationAide(item.Title);
                    break;
                case 4:
                    this.Menu_Saisies(item.Title);
                    break;
                case 5:
                    this.Menu_Parametres(item.Title);
                    break;
                case 6:
                    Menu_Deconnection();
                    break;
            }
        }

        //Gestion des menus de navigation
        private void Menu_Clients(string titre)
        {
            // An account type equal to ConfigText31 gets a RESTRICTION alert; any other opens the
            // client page read-only over a new DossierClient built from the session's dossier.
            if (MainApp.GetInstance().accountType == StringTable.ConfigText31)
            {
                AfficheMessage(titre, Internal.EState.RESTRICTION);
            }
            else
            {
                Navigation.PushAsync(new DossierClientCreationPage(new Public.DossierClient(MainApp.GetInstance().clientState.Dossier, false), readOnly: true));
            }
        }
        private void Menu_Saisies(string titre)
        {
            string compte = MainApp.GetInstance().accountType;
            // The checks run in order: ConfigText31 gives RESTRICTION, ConfigText32 gives
            // LICENCESTATUS_CRITICAL, and any other account type opens ChoixTypeSaisie.
            if (compte == StringTable.ConfigText31)
            {
                AfficheMessage(titre, Internal.EState.RESTRICTION);
            }
            else if (compte == StringTable.ConfigText32)
            {
                AfficheMessage(titre, Internal.EState.LICENCESTATUS_CRITICAL);
            }
            else
            {
                Navigation.PushAsync(new ChoixTypeSaisie());
            }
        }
        private void Menu_Sync(string titre)
        {
            // Every branch ends in an alert; only the state differs, LICENCESTATUS_CRITICAL for
            // ConfigText32 and FONCTION_INDISPONIBLE for all others.
            string compte = MainApp.GetInstance().accountType;
            if (compte == StringTable.ConfigText31)
            {
                AfficheMessage(titre, Internal.EState.FONCTION_INDISPONIBLE);
            }
            else if (compte == StringTable.ConfigText32)
            {
                AfficheMessage(titre, Internal.EState.LICENCESTATUS_CRITICAL);
            }
            else
            {
                AfficheMessage(titre, Internal.EState.FONCTION_INDISPONIBLE);
            }
        }
        private void Menu_Logement(string titre)
        {
            // No account-type check is made here; the router receives the session client state and
            // a tracker starting at NONE, and QuestionFlow.ShowNextPage continues from this page.
            PageRouter router = new PageRouter();
            router.Session = MainApp.GetInstance().clientState;
            StateTracker tracker = new StateTracker(Internal.EState.NONE);
            QuestionFlow.ShowNextPage(this, router, tracker, null, null, true);
        }

        private void Menu_MotifSollicitationAide(string titre)
        {
            if (MainApp.GetInstance().accountType == StringTable.ConfigText31)
            {
                AfficheMessage(titre, Internal.EState.RESTRICTION);
                return;
            }
            // Same setup as Menu_Logement but with an InstallStateMachine, reached only after the
            // ConfigText31 check has not returned early.
            InstallStateMachine etapes = new InstallStateMachine();
            etapes.Session = MainApp.GetInstance().clientState;
            StateTracker tracker = new StateTracker(Internal.EState.NONE);
            QuestionFlow.ShowNextPage(this, etapes, tracker, null, null, true);
        }
        private void Menu_Parametres(string titre)
        {
            if (MainApp.GetInstance().accountType == StringTable.ConfigText31)
            {
                AfficheMessage(titre, Internal.EState.RESTRICTION);
                return;
            }
            // Same pattern again with an InstallerPipeline, behind the same ConfigText31
            // restriction.
            InstallerPipeline pipeline = new InstallerPipeline();
            pipeline.Session = MainApp.GetInstance().clientState;
            StateTracker tracker = new StateTracker(Internal.EState.NONE);
            QuestionFlow.ShowNextPage(this, pipeline, tracker, null, null, true);
        }
        private async void Menu_Deconnection()
        {
            // The shared DossierSyncService instance is stored in the field; when
            // ValidateSessionAsync returns false a TitleReset alert with an empty message is
            // shown, and on true nothing more happens here.
            syncService = DossierSyncService.Instance;
            bool reponse = await syncService.ValidateSessionAsync(this);
            if (!reponse)
            {
                DisplayAlert(Public.R.TitleReset, "", Public.R.Ok);
            }
        }

        private async void backIconTapped(object sender, EventArgs e)
        {
            // Only the top of the navigation stack is checked, so a tap while SynchronisationPage
            // is already on top pushes nothing; for example with the stack Services then
            // Synchronisation, Count - 1 is 1 and that entry matches.
            IReadOnlyList<Page> pile = Navigation.NavigationStack;
            if (pile[pile.Count - 1].GetType() != typeof(SynchronisationPage))
            {
                await Navigation.PushAsync(new SynchronisationPage(false, false, true, false));
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The flag is cleared only after the start-up check runs, and only on devices other
            // than phones. On phones the check stays pending and is never run from here.
            if (FromReset && Device.Idiom != TargetIdiom.Phone)
            {
                // RunStartupAsync is not awaited, so the flag is cleared right away, before the
                // start-up work has finished.
                AccountHelper.RunStartupAsync();
                FromReset = false;
            }
        }
    }
}
