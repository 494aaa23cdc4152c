/*
 * Shows a recap list of the answered questions and lets the user go back to one of them by
 * rebuilding or trimming the navigation stack beneath this page. LoadPage turns each entry of
 * _answeredQuestions into an Item whose PageIndex comes from PageNumber. The selection handler
 * registered in Init reads that index to decide where to navigate. NextAsync, when no question has
 * been answered, first fills _answeredQuestions with follow-up questions chosen from field kinds
 * in _projet, then passes the list to QuestionFlow.ShowNextPage.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using App;
using NorveTor.Internal;

namespace NorveTor.Xaml
{
    public partial class RecapPage : QuestionsBasePage
    {
        /// <summary>
        /// One recap row, holding copies of a question's text, answer, state and target page index
        /// taken at load time.
        /// </summary>
        public class Item
        {
            public string Question { get; set; }
            public string Answer { get; set; }
            public EState State { get; set; }
            /// <summary>
            /// Navigation target for the row: either an index to trim the stack back to, or one of
            /// the marker values that PageNumber can return and the selection handler checks.
            /// </summary>
            public int PageIndex { get; set; }
            /// <summary>
            /// Set from the question's IsReadOnly; a hidden row opens a popup instead of
            /// navigating.
            /// </summary>
            public bool IsHidden { get; set; }

            public Item(string q, string a, EState s, int i, bool hidden = false)
            {
                Question = q;
                Answer = a;
                State = s;
                PageIndex = i;
                IsHidden = hidden;
            }
        }

        public RecapPage(QuestionStep diagFlux, StateTracker state, List<FormFactory.Question> answeredQuestions)
            : base(diagFlux, state, null, answeredQuestions)
        {
        }

        /// <summary>
        /// Returns the marker value ConstantProvider.c(6) when the tracker holds state c(462), so
        /// every row then takes the handler's ShowNextPage path. Otherwise it returns the Index of
        /// the first answered question of the same kind, or c(1) if none matches.
        /// </summary>
        int PageNumber(RecordState q)
        {
            if (_state.IsTracked((EState)ConstantProvider.c(462)))
                return ConstantProvider.c(6);
            
            foreach (FormFactory.Question qfa in _answeredQuestions)
            {
                if (qfa.Kind == q)
                    return qfa.Index;
            }

            return ConstantProvider.c(1);
        }

        /// <summary>
        /// Only an empty answer list is filled here; a non-empty list goes to ShowNextPage
        /// unchanged.
        /// </summary>
        protected async override Task NextAsync(bool automatic)
        {
            if (_answeredQuestions.Count == 0)
            {
                // Every question added below gets this same index, derived from the current stack
                // depth.
                int number = Navigation.NavigationStack.Count - ConstantProvider.c(2);

                // Which question is added depends on whether the project has this field kind with
                // the given flags.
                if (_projet.HasFieldKind((RecordState)ConstantProvider.c(195), (FieldFlags)ConstantProvider.c(1)))
                {
                    FormFactory.Question qBat = FormFactory.CreateFinalPage();
                    qBat.Index = number;
                    // The Contains checks keep a question from being listed twice if the list
                    // already holds an equal entry.
                    if (!_answeredQuestions.Contains(qBat))
                        _answeredQuestions.Add(qBat);
                }
                else
                {
                    FormFactory.Question qBat = FormFactory.CreateConfirmPage();
                    qBat.Index = number;
                    _answeredQuestions.Add(qBat);
                }

                if (_projet.HasFieldKind((RecordState)ConstantProvider.c(358), (FieldFlags)ConstantProvider.c(1)))
                {
                    FormFactory.Question qTravaux = FormFactory.CreateFeedbackPage();
                    qTravaux.Index = number;
                    if (!_answeredQuestions.Contains(qTravaux))
                        _answeredQuestions.Add(qTravaux);
                }
                else
                {
                    FormFactory.Question qTravaux = FormFactory.CreateClosingPage();
                    qTravaux.Index = number;
                    if (!_answeredQuestions.Contains(qTravaux))
                        _answeredQuestions.Add(qTravaux);
                }

                FormFactory.Question qSource = FormFactory.CreateInfoPage();
                qSource.Index = number;
                // The read-only flag is whatever the comparison of this constant with zero yields,
                // so this row can be listed as hidden.
                qSource.IsReadOnly = ConstantProvider.c(2) != 0;
                if (!_answeredQuestions.Contains(qSource))
                    _answeredQuestions.Add(qSource);

                // Builds a state pattern whose length and single set slot come from
                // ConstantProvider; the choice question is added only when the tracker does not
                // match it exactly.
                EState[] states = new EState[ConstantProvider.c(2)];
                states[ConstantProvider.c(1)] = (EState)ConstantProvider.c(0);
                if (!_state.MatchesExactly(states))
                {
                    FormFactory.Question qConception = FormFactory.CreateChoicePage();
                    qConception.Index = number;
                    if (!_answeredQuestions.Contains(qConception))
                        _answeredQuestions.Add(qConception);
                }
            }

            // Passes null as the fifth argument, whereas the selection handler passes the answered
            // list again there.
            QuestionFlow.ShowNextPage(this, _diagFlux, _state, _answeredQuestions, null, ConstantProvider.c(2) != 0);
        }

        /// <summary>
        /// One row per answered question, rebuilt on each appearance, with the answer text stored
        /// with the answer; a question the flow answered by itself is listed read-only.
        /// </summary>
        protected override async Task LoadPage()
        {
            var items = new List<Item>();
            foreach (FormFactory.Question q in _answeredQuestions)
            {
                // The answer text is read from the project's state for the question's kind when
                // the page loads, not from the question object.
                items.Add(new Item(q.Note, _projet.GetState(q.Kind).ThirdText, q.State, PageNumber(q.Kind), q.IsReadOnly));
            }
            // A new list is assigned on every load, so rows from an earlier appearance are
            // replaced rather than merged.
            aa.ItemsSource = items;
        }

        protected override void Init()
        {
            // Runs first so that the members read on the next two lines are set before they are
            // used.
            InitializeComponent();
            _nextLayout = dm;
            aa.ItemSelected += OnHomeListItemSelected;
        }

        void OnHomeListItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection below raises this event again with a null item; this return
            // ignores that second call.
            if (e.SelectedItem == null)
                return;

            var item = (Item)e.SelectedItem;
            int pageIndex = item.PageIndex;
            // Clearing the selection lets the same row be tapped again later.
            aa.SelectedItem = null;

            if (item.IsHidden)
            {
                showPopup((EState)ConstantProvider.c(724), _projet);
                return;
            }

            // The marker returned by PageNumber: the state is changed and the flow continues
            // forward instead of going back.
            if (pageIndex == ConstantProvider.c(6))
            {
                _state.SetState((EState)ConstantProvider.c(7));
                QuestionFlow.ShowNextPage(this, _diagFlux, _state, _answeredQuestions, _answeredQuestions, ConstantProvider.c(2) != 0);
                return;
            }

            // A zero index means the pages before this one must be rebuilt, starting from the
            // question for state c(171).
            if (pageIndex == 0)
            {
                // At this exact stack depth, one existing page is removed first so the inserted
                // pages do not duplicate it.
                if (Navigation.NavigationStack.Count == ConstantProvider.c(5))
                    Navigation.RemovePage(Navigation.NavigationStack[ConstantProvider.c(3)]);

                QuestionView qChoix = QuestionView.Create((EState)ConstantProvider.c(171), _projet, null);
                int number = ConstantProvider.c(3);
                qChoix.questionData.Index = number;
                Navigation.InsertPageBefore(new MarqueListPage(_diagFlux, new StateTracker((EState)ConstantProvider.c(171)), qChoix, new List<FormFactory.Question>()), this);

                // The chain of inserted pages stops at the page whose state matches the selected
                // row. For example, a row in state c(172) gets the c(171) and c(172) pages but no
                // source, diagnostic or conception page.
                if ((int)item.State != ConstantProvider.c(171))
                {
                    // Holds the questions answered before the next inserted page. Each page
                    // receives its own copy, so later additions do not reach pages already
                    // inserted.
                    var et = new List<FormFactory.Question>() { qChoix.questionData };

                    if (_projet.HasFieldKind((RecordState)ConstantProvider.c(195), (FieldFlags)ConstantProvider.c(1)))
                    {
                        QuestionView qBat = QuestionView.Create((EState)ConstantProvider.c(432), _projet, null);
                        // Both choice questions share one index because they appear together on a
                        // single ChoicePage.
                        qBat.questionData.Index = number = number + ConstantProvider.c(2);
                        QuestionView qSource = QuestionView.Create((EState)ConstantProvider.c(173), _projet, null);
                        qSource.questionData.Index = number;

                        var choiceState = new StateTracker();
                        choiceState.AddState((EState)ConstantProvider.c(432));
                        choiceState.AddState((EState)ConstantProvider.c(173));

                        Navigation.InsertPageBefore(new ChoicePage(_diagFlux, choiceState, new List<QuestionView>() { qBat, qSource }, new List<FormFactory.Question>(et)), this);
                        et.Add(qBat.questionData);
                        et.Add(qSource.questionData);
                    }
                    else
                    {
                        QuestionView qTravaux = QuestionView.Create((EState)ConstantProvider.c(172), _projet, null);
                        qTravaux.questionData.Index = number = number + ConstantProvider.c(2);
                        Navigation.InsertPageBefore(new MarqueListPage(_diagFlux, new StateTracker((EState)ConstantProvider.c(172)), qTravaux, new List<FormFactory.Question>(et)), this);
                        et.Add(qTravaux.questionData);

                        if (((int)item.State != ConstantProvider.c(172)) && (_projet.HasFieldKind((RecordState)ConstantProvider.c(358), (FieldFlags)ConstantProvider.c(1))))
                        {
                            QuestionView qSource = QuestionView.Create((EState)ConstantProvider.c(173), _projet, null);
                            qSource.questionData.Index = number = number + ConstantProvider.c(2);
                            Navigation.InsertPageBefore(new ChoicePage(_diagFlux, new StateTracker((EState)ConstantProvider.c(173)), new List<QuestionView>() { qSource }, new List<FormFactory.Question>(et)), this);
                            et.Add(qSource.questionData);
                        }
                    }

                    // Diagnostic and conception pages are added only when the selected row lies
                    // beyond the choice and work pages.
                    if ((int)item.State != ConstantProvider.c(172) && (int)item.State != ConstantProvider.c(432) && (int)item.State != ConstantProvider.c(173))
                    {
                        QuestionView qDiagnostic = QuestionView.Create((EState)ConstantProvider.c(174), _projet, null);
                        qDiagnostic.questionData.Index = number = number + ConstantProvider.c(2);
                        Navigation.InsertPageBefore(new DiagnosticQuestionPage(_diagFlux, new StateTracker((EState)ConstantProvider.c(174)), qDiagnostic, new List<FormFactory.Question>(et)), this);

                        if ((int)item.State != ConstantProvider.c(174))
                        {
                            QuestionView qConception = QuestionView.Create((EState)ConstantProvider.c(175), _projet, null);
                            qConception.questionData.Index = number = number + ConstantProvider.c(2);
                            // The conception page also sees the diagnostic question as answered,
                            // unlike the copy given to the diagnostic page itself.
                            var answered = new List<FormFactory.Question>(et);
                            answered.Add(qDiagnostic.questionData);
                            Navigation.InsertPageBefore(new QuestionPage(_diagFlux, new StateTracker((EState)ConstantProvider.c(175)), qConception, answered), this);
                        }
                    }
                }

                // After a rebuild, the target becomes the index given to the last inserted
                // question, so the trim loop below keeps every newly inserted page.
                pageIndex = number;
            }

            // Removes pages from the top index downward in steps of c(2) until the index is no
            // longer above the target. With a stack of N pages, removal starts at N minus c(3).
            int iQuestionNumberMax = Navigation.NavigationStack.Count - ConstantProvider.c(3);
            while (iQuestionNumberMax > pageIndex)
            {
                Navigation.RemovePage(Navigation.NavigationStack[iQuestionNumberMax]);
                iQuestionNumberMax -= ConstantProvider.c(2);
            }

            // Removes this recap page so that the page left below it, the selected question's
            // page, is shown.
            Navigation.PopAsync();
        }     
    }
}
