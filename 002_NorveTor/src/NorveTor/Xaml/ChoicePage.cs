using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using App;

namespace NorveTor.Xaml
{
    /// <summary>
    /// Several questions on one page, answered together with one next button.
    /// </summary>
    public class ChoicePage : QuestionsBasePage
    {
        public ChoicePage(QuestionStep diagFlux, StateTracker state, List<QuestionView> questions, List<FormFactory.Question> answeredQuestions)
            : base(diagFlux, state, questions, answeredQuestions)
        {
        }

        /// <summary>
        /// The questions scroll one under the other, and the next-button row stays below them, as
        /// on QuestionPage.
        /// </summary>
        protected override void Init()
        {
            StackLayout baseLayout = new StackLayout()
            {
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0, 0, 0, 18),
                Spacing = 0
            };

            foreach (QuestionView question in _listQUI)
            {
                baseLayout.Children.Add(question.BuildLayout(this));
            }

            _nextLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            StackLayout mainLayout = new StackLayout
            {
                BackgroundColor = Constants.COLOR_BACKGROUND_ANSWER
            };
            mainLayout.Children.Add(new MyScrollView
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                Content = baseLayout,
            });
            mainLayout.Children.Add(_nextLayout);

            Content = mainLayout;
        }

        protected override async Task LoadPage()
        {
            foreach (QuestionView question in _listQUI)
            {
                _projet.RefreshState(question);
            }

            Title = CurrentQuestion.questionData.GetText(_diagFlux, _state);
        }

        /// <summary>
        /// Each question is recorded as DiagnosticQuestionPage records its own; the step goes on
        /// once, after the last. A false result ends the automatic advance and lets the next button
        /// be tapped again.
        /// </summary>
        protected override async Task NextAsync(bool automatic)
        {
            // Works on a copy so a failed step leaves _answeredQuestions unchanged.
            List<FormFactory.Question> answers = new List<FormFactory.Question>(_answeredQuestions);
            Func<bool> func = () =>
            {
                try
                {
                    foreach (QuestionView q in _listQUI)
                    {
                        if (q.questionData.Kind != RecordState.Unknown)
                        {
                            _projet.ProcessState(q);
                            answers.Add(q.questionData);
                        }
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

            if (!await CheckAsync(0, func))
            {
                stopBoostMode();
            }
        }

        /// <summary>
        /// Runs the step's check of each question in turn. The check of the next question is the
        /// condition of the one before it, so a confirmation popup that lets the page go on resumes
        /// with the question after it; func runs after the last one.
        /// </summary>
        private Task<bool> CheckAsync(int index, Func<bool> func)
        {
            if (index == _listQUI.Count - 1)
            {
                return QuestionFlow.RunStepAsync(this, _diagFlux, _listQUI[index], func);
            }

            return QuestionFlow.RunStepAsync(this, _diagFlux, _listQUI[index], () =>
            {
                CheckAsync(index + 1, func).ContinueWith(task =>
                {
                    if (!task.Result)
                    {
                        stopBoostMode();
                    }
                });
                return true;
            });
        }
    }
}
