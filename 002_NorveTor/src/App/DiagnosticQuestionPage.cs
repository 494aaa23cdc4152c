/*
 * A diagnostic page that shows one question from a flow, then records its answer and moves to the
 * next screen. Init takes the title from the question's text and builds the question's layout.
 * LoadPage refreshes the session state for that question. NextAsync wraps the answer-and-navigate
 * work in one delegate, which runs either directly or through QuestionFlow.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Xamarin.Forms;

namespace App
{
    class DiagnosticQuestionPage : NorveTor.Xaml.QuestionsBasePage
    {
        /// <summary>
        /// The single question is wrapped in a one-item list so the shared base page can handle it
        /// like a multi-question page.
        /// </summary>
        public DiagnosticQuestionPage(QuestionStep diagFlux, StateTracker state, QuestionView question, List<FormFactory.Question> lastQ)
            : base(diagFlux, state, new List<QuestionView> { question }, lastQ)
        {}

        protected override void Init()
        {
            Title = CurrentQuestion.questionData.GetText(_diagFlux, _state);
            // This row is created empty and added after the question's own controls, so it always
            // sits below them.
            _nextLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };
            StackLayout layout = CurrentQuestion.BuildLayout(this);

            layout.Children.Add(_nextLayout);
            Content = layout;
        }

        protected override async Task LoadPage()
        {
            _diagFlux.Session.RefreshState(CurrentQuestion);
        }

        /// <summary>
        /// Automatic advances run the step directly; otherwise the check gets the step to run, and
        /// a false result from either calls stopBoostMode on the page.
        /// </summary>
        protected override async Task NextAsync(bool automatic = false)
        {
            // This is a copy, so answers added during a failed attempt never reach the page's own
            // _answeredQuestions list.
            List<FormFactory.Question> answers = new List<FormFactory.Question>(_answeredQuestions);
            Func<bool> func = () =>
            {
                try
                {
                    QuestionView q = CurrentQuestion;
                    // A question of Unknown kind is neither processed nor added to the answers,
                    // but navigation still goes ahead.
                    if (q.questionData.Kind != RecordState.Unknown)
                    {
                        _projet.ProcessState(q);
                        answers.Add(q.questionData);
                    }

                    goToNextScreen(answers);
                }
                catch (ArgumentException ex)
                {
                    // Only ArgumentException is turned into an alert and a false result; other
                    // exceptions propagate out of the delegate.
                    DisplayAlert(string.Format(""), ex.Message, NorveTor.Xaml.AppControls.TextButtonOk);
                    return false;
                }

                return true;
            };

            if (automatic)
            {
                if (!func())
                {
                    this.stopBoostMode();
                }
                return;
            }

            if (!await QuestionFlow.RunStepAsync(this, _diagFlux, CurrentQuestion, func))
            {
                this.stopBoostMode();
            }
        }
    }
}
