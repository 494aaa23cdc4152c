/*
 * Closes chapter 6 as soon as the page is built. The constructor loads the XAML and sets the main
 * label to the text of the question that QuestionView builds for doublefenetre_Composer. It then
 * records chapter 6 with the answered questions in the current client dossier. The handlers open
 * the list of answered questions or go back to the main menu.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NorveTor.Core;
using NorveTor.Internal;
using App;

namespace NorveTor.Xaml
{
    public partial class AnswersPageChap6 : AnswersPageBase
    {
		public AnswersPageChap6(QuestionStep diagFlux, List<FormFactory.Question> answeredQuestions) : base(diagFlux, answeredQuestions)
		{
			InitializeComponent();
            // Builds a QuestionView with two null arguments only to read its question text.
            LabelMain.Text = QuestionView.Create(EState.doublefenetre_Composer, null, null).questionData.Text;

			SkipQuestions();

        }

        void SkipQuestions()
        {
		    // Runs on every construction, so each new page records the chapter again with the
		    // current list.
		    MainApp.GetCurrentDossierClient().CreateChapitreWithResults(6, _answeredQuestions, 6);
        }



        #region EVENTS
		/// <summary>
		/// Method received from the summary button.
		/// </summary>
        public void OnSummary(Object sender, EventArgs args)
        {
            Navigation.PushAsync(new AnsweredQuestionsPage(_diagFlux, _answeredQuestions));
        }

        /// <summary>
        /// Method received from Back to main menu button.
        /// </summary>
        public void OnBackMainMenu(Object sender, EventArgs args)
        {
            MainApp.GetInstance().RunOnMainThread(null);
        }

        #endregion
	}
}
