using Xamarin.Forms;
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

        protected override Task NextAsync(bool automatic = false)
        {
            return RecordAllAndGoOnAsync(automatic);
        }
    }
}
