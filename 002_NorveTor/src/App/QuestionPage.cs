using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App
{
    /// <summary>
    /// This ContentPage shows a single question.
    /// </summary>
    class QuestionPage : QuestionPageBase
    {

        public QuestionPage(QuestionStep projet, StateTracker diagFlux, QuestionView question, List<FormFactory.Question> answeredQuestion) : base(projet, diagFlux, question, answeredQuestion) 
        {
            
        }

        /// <summary>
        /// BuildLayout is in the base class
        /// </summary>
        protected override void Init()
        {
            // Init builds the page from the one question passed to the constructor.
            BuildLayout();
        }

        /// <summary>
        /// Override the LoadPage function of QuestionsBasePage
        /// </summary>
        /// <returns></returns>
        protected override async System.Threading.Tasks.Task LoadPage()
        {
            // Each time the page loads, the shown question is recorded in the project before the
            // title is set.
            _projet.RefreshState(CurrentQuestion);

            // The title text depends on the current tracker and page state.
            Title = CurrentQuestion.questionData.GetText(_diagFlux, _state);
        }

        /// <summary>
        /// Automatic advances run the step directly; otherwise the step's check runs it. A false
        /// result from either ends the automatic advance and lets the next button be tapped again.
        /// </summary>
        protected override async Task NextAsync(bool automatic = false)
        {
            // Works on a copy so a failed step leaves _answeredQuestions unchanged.
            List<FormFactory.Question> answers = new List<FormFactory.Question>(_answeredQuestions);
            Func<bool> func = () =>
            {
                try
                {
                    QuestionView q = CurrentQuestion;
                    // Unknown kinds are moved past without being recorded or added to the answers.
                    if (q.questionData.Kind != RecordState.Unknown)
                    {
                        _projet.ProcessState(q);
                        answers.Add(q.questionData);
                    }

                    goToNextScreen(answers);
                }
                catch (ArgumentException ex)
                {
                    DisplayError(ex, ex.Message);
                    return false;
                }

                return true;
            };

            if (automatic)
            {
                if (!func())
                {
                    stopBoostMode();
                }
                return;
            }

            if (!await QuestionFlow.RunStepAsync(this, _diagFlux, CurrentQuestion, func))
            {
                stopBoostMode();
            }
        }
    }
}
