/*
 * Shows the chapter 5 result page. The constructor reads the current state from the StateTracker
 * and picks one of seven ForecastTextBuilder texts for it. It then shows that text's title and
 * detail in the two labels. It also builds a hidden, read-only question that holds the text's
 * subtitle and keeps it in _currentQuestion. The summary button appears only when answered
 * questions were passed in, and it opens a page listing them; the other handler goes back to the
 * main menu through MainApp.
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
    public partial class AnswersPageChap5 : AnswersPageBase
    {
        /// <summary>
        /// Set by the constructor's switch before the question build and
        /// RefreshCurrentQuestionSummary read it, so it must be assigned before either of them
        /// runs.
        /// </summary>
        private ForecastTextBuilder.ForecastText _postType;
        private FormFactory.Question _currentQuestion;
        #region CONSTRUCTEUR
        public AnswersPageChap5(QuestionStep diagFlux, StateTracker state, List<FormFactory.Question> answeredQuestions) : base(diagFlux, answeredQuestions)
        {
            // Loads the XAML that creates LabelMain, LabelSub and btnSummary; the later calls in
            // this constructor write to them, so this call has to come first.
            InitializeComponent();

            _diagFlux = diagFlux;

            EState stateEnum = state.GetCurrentState();

            // Only these seven states set _postType; any other state leaves it null, and reading
            // Subtitle below then throws a NullReferenceException.
            switch (stateEnum)
            {
                // Each state calls its own builder on the same _projet: three petitbois states,
                // two petitpan states and two potelet states, seven in all.
                case EState.petitbois_menuiseries_pose_pose:
                    _postType = ForecastTextBuilder.CreateSummary(_projet);
                    break;
                case EState.petitbois_menuiseries_pose_pose2:
                    _postType = ForecastTextBuilder.CreateDetailed(_projet);
                    break;
                case EState.petitbois_menuiseries_pose_pose3:
                    _postType = ForecastTextBuilder.CreateForecast(_projet);
                    break;
                case EState.petitpan_menuiseries_pose_pose:
                    _postType = ForecastTextBuilder.BuildCompact(_projet);
                    break;
                case EState.petitpan_menuiseries_pose_pose2:
                    _postType = ForecastTextBuilder.BuildShortSummary(_projet);
                    break;
                case EState.potelet_menuiseries_pose_pose:
                    _postType = ForecastTextBuilder.BuildTextReport(_projet);
                    break;
                case EState.potelet_menuiseries_pose_pose2:
                    _postType = ForecastTextBuilder.BuildWindReport(_projet);
                    break;
            }

			// The question is tagged with the current state and marked mandatory, but it is hidden
			// and read-only. Its only choice holds a one-slot fields array whose element starts as
			// null, as new array elements do.
			FormFactory.Question q = new FormFactory.Question
			{
				State = stateEnum,
                IsMandatory = true,
                Kind = RecordState.Active,
                Text = AllStrings.Postpos_ChoixTypeDeMSaisie,
                Subtitle = _postType.Subtitle,
                IsVisible = false,
                IsReadOnly = true,
                Choices = new FormFactory.Choix[1]
				{
					new FormFactory.Choix
					{
						answerText = AllStrings.Postpos_Sentence_EntreDeux,
                        fields 	   = new FormFactory.ChoiceField[1]
					}
                }
            };

            _currentQuestion = q;

            // Both calls run only after _postType is set, and the labels are filled before the
            // button visibility is decided.
            RefreshCurrentQuestionSummary();
            UpdateButtons();
        }
        #endregion

        #region METHODS

        private void RefreshCurrentQuestionSummary()
        {
            LabelMain.Text = _postType.Title;
            LabelSub.Text  = _postType.Detail;
        }

        /// <summary>
        /// The summary button shows only when there are answers to list.
        /// </summary>
        private void UpdateButtons()
        {
            btnSummary.IsVisible = _answeredQuestions != null && _answeredQuestions.Count > 0;
        }

        #endregion

        #region EVENTS
        /// <summary>
        /// Method received from the summary button.
        /// </summary>
        public void OnSummary(Object sender, EventArgs args)
        {
            // The summary page gets the same step and answer list this page was built with, so it
            // lists exactly what was answered so far.
            Navigation.PushAsync(new AnsweredQuestionsPage(_diagFlux, _answeredQuestions));
        }

        /// <summary>
        /// Method received from Back to main menu button.
        /// </summary>
        public void OnBackMainMenu(Object sender, EventArgs args)
        {
            // Passes null as the action, so only what RunOnMainThread itself does takes effect
            // here.
            MainApp.GetInstance().RunOnMainThread(null);
        }
        #endregion
    }
}
