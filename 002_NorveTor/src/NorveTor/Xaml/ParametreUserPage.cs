/*
 * Builds a settings page whose list offers five actions: two synchronisation screens, a profile
 * screen, an about screen and sign-out. The constructor loads the XAML layout, fills the list,
 * shows the app name and version, and posts the signed-in user's details to the main thread. Taps
 * go through OnItemTapped, which uses the isBusy flag so that only one action runs at a time. That
 * flag is cleared when the pushed page's navigation task completes or when sign-out is declined.
 * The selection-clearing and sign-out delegates are stored once in ClickHandlers and reused by
 * every later instance of the page.
 */
using NorveTor.Internal;
using NorveTor.Public;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using Plugin.VersionTracking;

[assembly: Xamarin.Forms.Xaml.XamlResourceId("NorveTor.src.NorveTor.Xaml.ParametreUserPage.xaml", "src/NorveTor/Xaml/ParametreUserPage.xaml", typeof(NorveTor.Xaml.ParametreUserPage))]

namespace NorveTor.Xaml
{
    public class ParametreUserPage : MyContentPage
    {
        /// <summary>
        /// Set when a row is tapped. While it is true, further taps are ignored. It is cleared by a
        /// navigation continuation or by a declined sign-out, and accepting sign-out leaves it set.
        /// </summary>
        private bool isBusy;

        /// <summary>
        /// A list row: the label shown and the action it maps to, which OnItemTapped reads back
        /// through Id.
        /// </summary>
        public class Item
        {
            public enum Enum_CHOIX
            {
                SYNCHRO_DC,
                SYNCHRO_PRODUITS,
                PROFIL_PERSO,
                ABOUT,
                DECONNEXION
            }

            private string text;

            public Item.Enum_CHOIX Id;

            public String Text
            {
                get
                {
                    return this.text;
                }
                set
                {
                    this.text = value;
                }
            }

            public Item(String txt, Item.Enum_CHOIX id)
            {
                this.Text = txt;
                this.Id = id;
            }
        }

        /// <summary>
        /// The settings menu, the app's name and version, and the signed-in user's details, which
        /// are filled in on the main thread once the user is read.
        /// </summary>
        public ParametreUserPage()
        {
            // Must run first, because it binds the label and list fields used below.
            this.InitializeComponent();
            // The order here is the order of the rows on screen, and each entry's Id picks its
            // branch in OnItemTapped.
            this.lstRapportDay.ItemsSource = new List<Item>
            {
                new Item("Synchroniser les dossiers clients", Item.Enum_CHOIX.SYNCHRO_DC),
                new Item("Synchroniser les produits", Item.Enum_CHOIX.SYNCHRO_PRODUITS),
                new Item("Profil personnel", Item.Enum_CHOIX.PROFIL_PERSO),
                new Item("À propos", Item.Enum_CHOIX.ABOUT),
                new Item("Déconnexion", Item.Enum_CHOIX.DECONNEXION)
            };
            // The handler is created on the first construction and kept in a static field, so
            // every later instance subscribes the same delegate.
            EventHandler<SelectedItemChangedEventArgs> handler = ClickHandlers.selectedItemChanged;
            if (handler == null)
            {
                handler = new EventHandler<SelectedItemChangedEventArgs>(ClickHandlers.instance.ClearSelection);
                ClickHandlers.selectedItemChanged = handler;
            }
            this.lstRapportDay.ItemSelected += handler;

            this.appId.Text = global::App.StringTable.ConfigText1;
            this.version.Text = CrossVersionTracking.Current.CurrentVersion;

            // Looks up the local user by the current session's email. When no user is found, the
            // name and email labels keep their XAML values.
            User user = global::App.DatabaseSetup.GetUserByServerId(global::App.MainApp.GetInstance().userEmail);
            if (user != null)
            {
                UserDetailsUpdater updater = new UserDetailsUpdater { user = user, page = this };
                Device.BeginInvokeOnMainThread(new Action(updater.RefreshUserDetails));
            }
        }

        private void ConfirmDisconnect()
        {
            string message;
            // Any account type other than ConfigText31 gets the offline-mode warning instead of
            // the plain confirmation.
            if (global::App.MainApp.GetInstance().accountType != global::App.StringTable.ConfigText31)
            {
                message = "Attention tu es en mode hors ligne de données, l'application est allégée au maximum pour vous permettre la saisie depuis un chantier";
            }
            else
            {
                message = "Voulez vqueue Voulez vous vraiment vous déconnecter?";
            }
            // The DisplayAlert task yields true for "Oui". The continuation is not bound to the
            // main thread, so the sign-out call below is posted back with BeginInvokeOnMainThread.
            this.DisplayAlert("Déconnexion", message, "Oui", "Non").ContinueWith(new Action<Task<bool>>(delegate (Task<bool> result)
            {
                if (!result.Result)
                {
                    // Declining re-enables taps on the list.
                    this.isBusy = false;
                    return;
                }
                Action action = ClickHandlers.mainThreadAction;
                if (action == null)
                {
                    action = new Action(ClickHandlers.instance.ApplyPreference);
                    ClickHandlers.mainThreadAction = action;
                }
                Device.BeginInvokeOnMainThread(action);
            }));
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private void InitializeComponent()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ParametreUserPage));
            this.nomUser = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "nomUser");
            this.PrenomUser = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "PrenomUser");
            this.emailUser = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "emailUser");
            this.appId = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "appId");
            this.version = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "version");
            this.lstRapportDay = global::Xamarin.Forms.NameScopeExtensions.FindByName<MyListView>(this, "lstRapportDay");
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs args)
        {
            // A second tap while an action is still pending is dropped.
            if (this.isBusy)
            {
                return;
            }
            this.isBusy = true;
            // Rows are the Item instances built in the constructor, so the cast recovers the
            // chosen action.
            ParametreUserPage.Item.Enum_CHOIX enum_CHOIX = (args.Item as ParametreUserPage.Item).Id;
            switch (enum_CHOIX)
            {
                case ParametreUserPage.Item.Enum_CHOIX.SYNCHRO_DC:
                    // isBusy is reset only once the push task finishes, so repeated taps during
                    // the transition cannot push a second page.
                    base.Navigation.PushAsync(new SynchronisationPage(false, false, true, false)).ContinueWith<bool>(new Func<Task, bool>(delegate (Task ta)
                    {
                        bool flag = this.isBusy = false;
                        return flag;
                    }));
                    return;

                case ParametreUserPage.Item.Enum_CHOIX.SYNCHRO_PRODUITS:
                    base.Navigation.PushAsync(new SynchronisationPage(true, true, false, false)).ContinueWith<bool>(new Func<Task, bool>(delegate (Task ta)
                    {
                        bool flag = this.isBusy = false;
                        return flag;
                    }));
                    return;

                case ParametreUserPage.Item.Enum_CHOIX.PROFIL_PERSO:
                    // The state passed to TutorialPage comes from the constant provider; the
                    // second argument is null.
                    base.Navigation.PushAsync(new TutorialPage((EState)global::App.ConstantProvider.c(763), null)).ContinueWith<bool>(new Func<Task, bool>(delegate (Task ta)
                    {
                        bool flag = this.isBusy = false;
                        return flag;
                    }));
                    break;

                case ParametreUserPage.Item.Enum_CHOIX.ABOUT:
                    base.Navigation.PushAsync(new AboutPage()).ContinueWith<bool>(new Func<Task, bool>(delegate (Task ta)
                    {
                        bool flag = this.isBusy = false;
                        return flag;
                    }));
                    break;

                case ParametreUserPage.Item.Enum_CHOIX.DECONNEXION:
                    // ConfirmDisconnect takes over resetting isBusy for this row, depending on the
                    // user's answer.
                    this.ConfirmDisconnect();
                    break;
            }
        }

        /// <summary>
        /// Carries the user and the page into the main-thread callback posted by the constructor.
        /// </summary>
        private sealed class UserDetailsUpdater
        {
            public User user;

            public ParametreUserPage page;

            internal void RefreshUserDetails()
            {
                // The surname label is made visible only when the combined name is non-empty.
                // First name and email are written in every case.
                if (this.user.NomPrenom.Length > 0)
                {
                    this.page.nomUser.Text = this.user.nom;
                    this.page.nomUser.IsVisible = true;
                }
                this.page.PrenomUser.Text = this.user.prenom;
                this.page.emailUser.Text = this.user.email;
            }
        }

        /// <summary>
        /// Holds one shared instance and its cached delegates. The static fields start null and are
        /// filled on first use by the constructor and by ConfirmDisconnect.
        /// </summary>
        [Serializable]
        private sealed class ClickHandlers
        {
            public static EventHandler<SelectedItemChangedEventArgs> selectedItemChanged;

            public static Action mainThreadAction;

            public static readonly ClickHandlers instance = new ClickHandlers();

            /// <summary>
            /// Setting the selection to null after each ItemSelected leaves no row highlighted and
            /// lets the same row count as a new selection next time.
            /// </summary>
            internal void ClearSelection(object sender, SelectedItemChangedEventArgs args)
            {
                ((MyListView)sender).SelectedItem = null;
            }

            /// <summary>
            /// Runs on the main thread after the user confirms sign-out and shows the start page
            /// with true.
            /// </summary>
            internal void ApplyPreference()
            {
                global::App.MainApp.GetInstance().ShowStartPage(true);
            }
        }

        /// <summary>
        /// These labels and the list stay null until InitializeComponent resolves them by name from
        /// the loaded XAML.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Label nomUser;

        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Label PrenomUser;

        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Label emailUser;

        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Label appId;

        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Label version;

        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private MyListView lstRapportDay;
    }
}
