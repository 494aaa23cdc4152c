using System;
using System.Collections.Generic;
using App;
using NorveTor.Internal;
using NorveTor.Ressource;
using Xamarin.Forms;

namespace NorveTor.Xaml
{
    public partial class ParagraphesPage : MyContentPage
    {
        /// <summary>
        /// One row of the list. It carries the section state that decides which questions are
        /// opened and the label shown for it.
        /// </summary>
        public class Item
        {
            public string Text { get; set; }
            /// <summary>
            /// This state is passed unchanged to goToQuestion when the row is tapped, so it selects
            /// both the question set and the page title.
            /// </summary>
            public EState _id;

            public Item(EState id)
            {
                // The label is resolved once, when the row is built, and is not refreshed
                // afterwards.
                Text = menu_item_title.GetString(id);
                _id = id;
            }
        }

        QuestionStep _step;
        EState fromParent;

        /// <summary>
        /// The default NONE means the screen shows only the list and opens nothing by itself.
        /// </summary>
        public ParagraphesPage(EState state = EState.NONE)
        {
            InitializeComponent();
            // The report is taken once, when the page is created. If Holder155 later holds a
            // different report, this page keeps the one it captured.
            _step = new InstallStepHandler();
            // Every section opened from this page reads and fills this same report.
            _step.Session = Holder155.Get().Report;
            fromParent = state;
            // Clearing the selection right away means a row never stays highlighted, and the same
            // row can be tapped again. ItemTapped, not ItemSelected, does the navigation.
            listView.ItemSelected += (sender, e) =>
            {
                ((ListView)sender).SelectedItem = null; // de-select the row
            };
            listView.ItemTapped += ListView_ItemTapped;
        }

        /// <summary>
        /// Builds the question list for one section and pushes a questions page for it. The title
        /// shown on that page is passed in by the caller.
        /// </summary>
        void goToQuestion(EState step, String title)
        {
            List<FormFactory.Question> pl = new List<FormFactory.Question>();
            // The report is read when the section is opened, from the Session set in the
            // constructor. Some questions take the whole report and others only its State, so a
            // question gets the report data when it is created.
            ProjectReport p = _step.Session;
            // Each case builds its section's questions in display order, so the order of the Add
            // calls is the order shown on the page. A state with no case here, for example E1,
            // NONE or FORMULAIREA, leaves the list empty, and a page is still pushed with no
            // questions.
            switch (step)
            {
                case EState.DESCRIPTION:
                    pl.Add(Holder388.Create());
                    pl.Add(Holder390.Create());
                    pl.Add(Holder393.Create());
                    pl.Add(Holder392.Create());
                    pl.Add(Holder421.Create());
                    pl.Add(Holder433.Create(p));
                    pl.Add(Holder584.Create());
                    pl.Add(Holder585.Create());
                    pl.Add(Holder504.Create(p.State));
                    pl.Add(Holder468.Create());
                    pl.Add(InstanceHolder79.Create(p.State));
                    pl.Add(Holder465.Create(p));
                    pl.Add(Holder288.Create(p));
                    pl.Add(Holder435.Create());
                    pl.Add(Holder436.Create());
                    pl.Add(Holder437.Create());
                    pl.Add(Holder438.Create(p));
                    pl.Add(Holder305.Create());
                    pl.Add(Holder439.Create(p));
                    pl.Add(Holder440.Create());
                    pl.Add(Holder441.Create());
                    pl.Add(Holder442.Create());
                    pl.Add(Holder443.Create());
                    pl.Add(Holder466.Create());
                    pl.Add(Holder467.Create());
                    pl.Add(Holder444.Create());
                    pl.Add(Holder420.Create(p));
                    pl.Add(InstanceHolder18.Create(p.State));
                    pl.Add(InstanceHolder19.Create(p.State));
                    pl.Add(InstanceHolder20.Create(p.State));
                    pl.Add(Holder355.Create());
                    pl.Add(Holder296.Create());
                    pl.Add(Holder357.Create());
                    pl.Add(Holder298.Create());
                    break;
                case EState.VERIFICATION:
                    pl.Add(Holder281.Create(p));
                    pl.Add(Holder394.Create());
                    pl.Add(Holder395.Create(p.State));
                    pl.Add(Holder397.Create(p));
                    pl.Add(Holder398.Create(p));
                    pl.Add(Holder401.Create(p));
                    pl.Add(Holder387.Create(p));
                    break;
                case EState.C2:
                    pl.Add(Holder403.Create());
                    pl.Add(Holder406.Create(p));
                    pl.Add(Holder408.Create());
                    pl.Add(Holder409.Create(p));
                    pl.Add(Holder410.Create(p));
                    pl.Add(Holder412.Create(p));
                    pl.Add(Holder469.Create());
                    pl.Add(Holder413.Create(p.State));
                    pl.Add(Holder414.Create(p));
                    pl.Add(Holder415.Create(p));
                    pl.Add(Holder416.Create());
                    pl.Add(Holder417.Create());
                    pl.Add(Holder418.Create());
                    break;
                case EState.C3:
                    pl.Add(Holder320.Create(p.State));
                    pl.Add(Holder327.Create());
                    pl.Add(Holder328.Create());
                    pl.Add(Holder329.Create());
                    pl.Add(Holder330.Create());
                    pl.Add(Holder331.Create());
                    pl.Add(Holder333.Create());
                    pl.Add(Holder340.Create());
                    pl.Add(InstanceHolder2.Create());
                    pl.Add(FactoryHolder5.Create());
                    pl.Add(FactoryHolder6.Create());
                    pl.Add(FactoryHolder7.Create());
                    pl.Add(FactoryHolder8.Create());
                    pl.Add(FactoryHolder9.Create());
                    pl.Add(Holder447.Create());
                    pl.Add(Holder448.Create());
                    pl.Add(Holder449.Create());
                    pl.Add(Holder326.Create());
                    pl.Add(Holder352.Create());
                    pl.Add(Holder336.Create());
                    pl.Add(Holder451.Create());
                    pl.Add(Holder452.Create());
                    pl.Add(Holder453.Create());
                    pl.Add(Holder455.Create());
                    pl.Add(Holder456.Create());
                    pl.Add(Holder458.Create());
                    pl.Add(Holder459.Create(p));
                    pl.Add(Holder460.Create());
                    pl.Add(Holder461.Create(p));
                    pl.Add(Holder462.Create());
                    pl.Add(InstanceHolder30.Create());
                    pl.Add(Holder463.Create());
                    pl.Add(Holder464.Create());
                    pl.Add(FactoryHolder4.Create());
                    pl.Add(FactoryHolder1.Create());
                    pl.Add(FactoryHolder10.Create(p.State));
                    pl.Add(FactoryHolder2.Create());
                    pl.Add(FactoryHolder3.Create());
                    break;
                case EState.C4:
                    pl.Add(Holder428.Create(p.State));
                    pl.Add(FactoryHolder14.Create(p.State));
                    pl.Add(FactoryHolder15.Create());
                    pl.Add(FactoryHolder16.Create());
                    pl.Add(FactoryHolder17.Create());
                    pl.Add(FactoryHolder18.Create());
                    pl.Add(Holder422.Create(p));
                    pl.Add(Holder423.Create());
                    pl.Add(Holder424.Create());
                    pl.Add(Holder425.Create());
                    pl.Add(Holder426.Create(p));
                    pl.Add(Holder427.Create(p));
                    pl.Add(Holder557.Create(p));
                    pl.Add(Holder558.Create(p));
                    pl.Add(Holder559.Create(p));
                    pl.Add(Holder429.Create(p));
                    pl.Add(Holder430.Create());
                    pl.Add(Holder431.Create(p));
                    pl.Add(Holder432.Create());
                    pl.Add(Holder434.Create());
                    break;
                case EState.D1:
                    // The same Create call also appears in the C2 section. Each section builds its
                    // own instance from its own call.
                    pl.Add(Holder413.Create(p.State));
                    pl.Add(Holder471.Create());
                    pl.Add(Holder370.Create());
                    pl.Add(Holder372.Create());
                    pl.Add(Holder472.Create(p.State));
                    pl.Add(InstanceHolder33.Create(p));
                    pl.Add(InstanceHolder34.Create(p));
                    pl.Add(InstanceHolder35.Create(p));
                    pl.Add(InstanceHolder36.Create(p));
                    pl.Add(InstanceHolder37.Create(p));
                    pl.Add(InstanceHolder38.Create());
                    pl.Add(InstanceHolder40.Create(p));
                    pl.Add(InstanceHolder41.Create(p));
                    pl.Add(InstanceHolder42.Create(p));
                    pl.Add(Holder473.Create());
                    pl.Add(Holder474.Create(p.State));
                    pl.Add(Holder475.Create());
                    pl.Add(Holder476.Create());
                    pl.Add(Holder477.Create());
                    pl.Add(Holder568.Create());
                    pl.Add(Holder570.Create());
                    pl.Add(Holder478.Create());
                    pl.Add(FactoryHolder13.Create());
                    pl.Add(Holder479.Create());
                    pl.Add(Holder500.Create(p.State));
                    pl.Add(InstanceHolder31.Create(p.State));
                    pl.Add(Holder501.Create(p));
                    pl.Add(Holder502.Create());
                    pl.Add(Holder503.Create());
                    pl.Add(Holder505.Create());
                    pl.Add(Holder506.Create());
                    pl.Add(Holder507.Create(p));
                    pl.Add(Holder508.Create());
                    pl.Add(Holder509.Create(p));
                    pl.Add(Holder510.Create());
                    pl.Add(Holder511.Create(p));
                    pl.Add(Holder512.Create());
                    pl.Add(Holder513.Create(p));
                    pl.Add(Holder514.Create());
                    pl.Add(Holder515.Create());
                    pl.Add(InstanceHolder1.Create());
                    pl.Add(Holder516.Create());
                    pl.Add(Holder517.Create());
                    pl.Add(Holder598.Create());
                    pl.Add(Holder599.Create(p));
                    pl.Add(Holder518.Create());
                    pl.Add(Holder519.Create());
                    pl.Add(InstanceHolder43.Create());
                    pl.Add(InstanceHolder44.Create(p));
                    pl.Add(InstanceHolder45.Create());
                    pl.Add(InstanceHolder46.Create());
                    pl.Add(InstanceHolder47.Create());
                    pl.Add(InstanceHolder48.Create());
                    pl.Add(InstanceHolder49.Create());
                    pl.Add(InstanceHolder50.Create());
                    pl.Add(InstanceHolder51.Create());
                    pl.Add(InstanceHolder52.Create());
                    pl.Add(InstanceHolder53.Create());
                    pl.Add(InstanceHolder54.Create());
                    pl.Add(InstanceHolder55.Create());
                    pl.Add(InstanceHolder59.Create());
                    pl.Add(InstanceHolder60.Create());
                    pl.Add(InstanceHolder61.Create());
                    pl.Add(InstanceHolder80.Create(p.State));
                    pl.Add(InstanceHolder62.Create());
                    pl.Add(InstanceHolder63.Create());
                    break;
                case EState.D2:
                    pl.Add(Holder313.Create(p));
                    pl.Add(InstanceHolder84.Create());
                    pl.Add(Holder315.Create(p));
                    pl.Add(Holder384.Create(p.State));
                    pl.Add(Holder530.Create());
                    pl.Add(InstanceHolder136.Create());
                    pl.Add(Holder524.Create(p.State));
                    pl.Add(Holder525.Create());
                    pl.Add(Holder527.Create());
                    pl.Add(Holder529.Create());
                    pl.Add(Holder531.Create(p));
                    pl.Add(Holder532.Create());
                    pl.Add(Holder534.Create(p));
                    pl.Add(Holder536.Create());
                    pl.Add(Holder537.Create(p));
                    pl.Add(Holder538.Create());
                    pl.Add(Holder539.Create());
                    pl.Add(Holder533.Create());
                    break;
                case EState.D3:
                    pl.Add(Holder555.Create(p));
                    pl.Add(Holder556.Create(p));
                    break;
                case EState.E1E2:
                    pl.Add(InstanceHolder5.Create());
                    pl.Add(InstanceHolder6.Create());
                    pl.Add(Holder419.Create());
                    pl.Add(Holder541.Create());
                    pl.Add(Holder542.Create(p));
                    pl.Add(Holder543.Create());
                    pl.Add(Holder544.Create());
                    pl.Add(Holder545.Create(p));
                    pl.Add(Holder546.Create());
                    pl.Add(Holder547.Create());
                    pl.Add(Holder548.Create());
                    pl.Add(Holder549.Create());
                    pl.Add(Holder550.Create());
                    pl.Add(Holder551.Create());
                    pl.Add(Holder552.Create());
                    pl.Add(Holder553.Create());
                    pl.Add(Holder554.Create());
                    pl.Add(FactoryHolder11.Create());
                    pl.Add(InstanceHolder25.Create());
                    pl.Add(FactoryHolder12.Create());
                    pl.Add(InstanceHolder26.Create());
                    pl.Add(InstanceHolder27.Create(p));
                    pl.Add(InstanceHolder28.Create());
                    pl.Add(InstanceHolder29.Create());
                    break;
                case EState.E2:
                    pl.Add(InstanceHolder81.Create());
                    pl.Add(InstanceHolder82.Create());
                    break;
                case EState.FORMULAIREB:
                    pl.Add(InstanceHolder22.Create());
                    pl.Add(InstanceHolder23.Create());
                    pl.Add(InstanceHolder24.Create());
                    break;
            }
            // The page gets the title, the built list and the section's state. A fresh list is
            // built on every tap, so questions are never shared between two opened pages.
            Navigation.PushAsync(new ParagraphesQuestionsPage(title, pl, step));
        }
        /// <summary>
        /// Maps a section to its label from the menu resources. This covers more states than the
        /// list shows, including E1 and both forms. Any state not listed, such as NONE, gets an
        /// empty string, never null, so callers can use the result without a null check.
        /// </summary>
        static public string getLibForState(EState state)
        {
            switch (state)
            {
                case EState.DESCRIPTION: return menu.GetString(_R.menu_par_libelle_descr);
                case EState.VERIFICATION: return menu.GetString(_R.menu_par_libelle_checklist);
                case EState.C2: return menu.GetString(_R.menu_par_libelle_c2);
                case EState.C3: return menu.GetString(_R.menu_par_libelle_c3);
                case EState.C4: return menu.GetString(_R.menu_par_libelle_c4);
                case EState.D1: return menu.GetString(_R.menu_par_libelle_d1);
                case EState.D2: return menu.GetString(_R.menu_par_libelle_d2);
                case EState.D3: return menu.GetString(_R.menu_par_libelle_d3);
                case EState.E1:  return menu.GetString(_R.menu_par_libelle_e1);
                case EState.E1E2: return menu.GetString(_R.menu_par_libelle_e1e2);
                case EState.E2 : return menu.GetString(_R.menu_par_libelle_e2);
                case EState.FORMULAIREA: return menu.GetString(_R.menu_par_FormulaireA);
                case EState.FORMULAIREB: return menu.GetString(_R.menu_par_FormulaireB);
            }
            return "";
        }

        void ListView_ItemTapped(System.Object sender, ItemTappedEventArgs e)
        {
            // The rows are built from Item, so the tapped object is read back as an Item to reach
            // its section state.
            var item = e.Item as Item;
            // The title is looked up again from the state instead of using item.Text. Both come
            // from the same menu_item_title call, so they match.
            goToQuestion(item._id, menu_item_title.GetString(item._id));
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // NONE is the marker for "no section to open". Any other value given to the
            // constructor opens that section's questions at once, before the list is filled.
            if (fromParent != EState.NONE)
            {
                EState state = fromParent;
                // The field is cleared before navigating away. When the pushed page is popped,
                // OnAppearing runs again and finds NONE, so the section opens only on the first
                // appearance and the user can come back to the list.
                fromParent = EState.NONE; // pour ne pas boucler
                // PushAsync is not awaited here, so the rest of OnAppearing still runs and fills
                // the list underneath the pushed page. The title comes from menu_item_title, the
                // same source used for each row's Text.
                goToQuestion(state, menu_item_title.GetString(state));
            }
            // This order is the order of rows on screen. FORMULAIREA and FORMULAIREB are not
            // listed, so they can only be reached through the constructor argument.
            var items = new List<Item>
            {
                new Item(EState.DESCRIPTION),
                new Item(EState.VERIFICATION),
                new Item(EState.C2),
                new Item(EState.C3),
                new Item(EState.C4),
                new Item(EState.D1),
                new Item(EState.D2),
                new Item(EState.D3),
                new Item(EState.E1),
                new Item(EState.E1E2),
                new Item(EState.E2)
            };
            // A new items list is built on every appearance, but it is assigned only when
            // ItemsSource is empty. The rows and their labels are therefore fixed from the first
            // appearance, and later appearances drop the new list.
            if (listView.ItemsSource == null)
            {
                listView.ItemsSource = items;
            }
        }
    }
}
