/*
 * Base page that stores the question flow, its session report and the answered questions for
 * derived pages.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NorveTor.Internal;
using App;

namespace NorveTor.Xaml
{
    public class AnswersPageBase : MyContentPage
    {
        protected QuestionStep _diagFlux;
        protected ProjectReport _projet;
        protected List<FormFactory.Question> _answeredQuestions;
        
        public AnswersPageBase(QuestionStep diagFlux, List<FormFactory.Question> answeredQUestions)
        {
            _diagFlux = diagFlux;
            _projet = diagFlux.Session;
            _answeredQuestions = answeredQUestions;

            // Building any derived page resets the question flow.
            _diagFlux.Reset();
        }
    }
}
