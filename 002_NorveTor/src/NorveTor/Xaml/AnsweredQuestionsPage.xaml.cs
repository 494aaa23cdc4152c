/*
 * Shows the session's answered questions in a list grouped by page title. Tapping an entry trims
 * the navigation stack so the user lands back on that question's page. The constructor stores the
 * question flow, its session report and the question list, and hooks the list's selection event.
 * OnAppearing rebuilds the grouped items each time the page appears, reading each answer from the
 * report. Read-only entries show a popup instead of navigating.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NorveTor.Internal;
using App;

namespace NorveTor.Xaml
{
    public partial class AnsweredQuestionsPage : MyContentPage
    {
        QuestionStep diagflux;
        ProjectReport Projet;
        List<FormFactory.Question> AnsweredQuestions;

        public AnsweredQuestionsPage(QuestionStep diagFlux, List<FormFactory.Question> answeredQuestions)
        {
            InitializeComponent();

            diagflux = diagFlux;
            Projet = diagFlux.Session;
            AnsweredQuestions = answeredQuestions;

            MyListView lst = lv;
            // Attached once here, so every row selection goes to OnItemSelected.
            lst.ItemSelected += this.OnItemSelected;
        }
        public struct Item
        {
            public string Question { get; set; }
            public string Answer { get; set; }
            public int PageIndex { get; set; }
            public bool IsHidden { get; set; }
            public string PageTitle { get; set; }
        }

        /// <summary>
        /// One list group: Key holds the page title, and the given items are copied into the
        /// collection when it is built.
        /// </summary>
        public class Grouping<K, T> : ObservableCollection<T>
        {
            public K Key { get; private set; }
            public Grouping(K key, IEnumerable<T> items)
            {
                Key = key;
                foreach (var item in items)
                    this.Items.Add(item);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Rebuilt on every appearance, so answers changed on other pages show when the user
            // comes back.
            ObservableCollection<Item> lst = new ObservableCollection<Item>();
            Item iLst;
            foreach (FormFactory.Question q in AnsweredQuestions)
            {
                // Mandatory questions are left out of the list.
                if (q.IsMandatory)
                    continue;

                try
                {
                    String r = Projet.GetAnswer(q);
                    iLst = new Item();
                    iLst.Question = Settings.DebugMode ? string.Format("{0} : {1}", q.State, q.Note) : q.Note;
                    iLst.Answer = r;
                    iLst.IsHidden = q.IsReadOnly;
                    iLst.PageTitle = q.GetText(diagflux, null);
                    iLst.PageIndex = q.Index;

                    lst.Add(iLst);
                }
                catch (Exception)
                {
                    // Any failure while reading the answer or building the entry is replaced by
                    // this exception, whose message carries the question's State.
                    throw new ArgumentException(String.Format("Question '{0}' bugge.", q.State));
                }
            }

            // Groups keep the order in which each page title first appears in the answered list.
            ObservableCollection<Grouping<string, Item>> orderedCollection = new ObservableCollection<Grouping<string, Item>>(
                from item in lst
                group item by item.PageTitle into ItemGroup
                select new Grouping<string, Item>(ItemGroup.Key, ItemGroup)
            );

            lv.ItemsSource = orderedCollection;
        }
        public void OnBackButtonClicked(object sender, EventArgs args)
        {
            Navigation.PopAsync();
        }
        void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            // A null selection, as when the selection is cleared, is ignored.
            if (args.SelectedItem == null)
                return;

            Item Selection = (Item)args.SelectedItem;
            if (Selection.IsHidden)
            {
                showPopup(EState.IncoherenceAReglerDansParcours, Projet);
                return;
            }

            // The loop walks downward from the page under this one, one page at a time as in
            // RecapPage, so lower positions stay valid while pages are removed. With 8 pages and
            // index 2, it removes positions 6 to 3.
            int index = Selection.PageIndex;
            // A page index of -1 makes the tap do nothing.
            if (index == -1)
                return;

            // c'est pas elegant mais ca marche (semblinat).
            for (int i = Navigation.NavigationStack.Count - ConstantProvider.c(3); i > index; i -= ConstantProvider.c(2))
                Navigation.RemovePage(Navigation.NavigationStack[i]);

            // Pops the top page after the removals, showing the page left beneath it.
            Navigation.PopAsync();
        }
    }
}
