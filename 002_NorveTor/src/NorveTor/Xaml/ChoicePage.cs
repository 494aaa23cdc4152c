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

        protected override Task NextAsync(bool automatic)
        {
            return RecordAllAndGoOnAsync(automatic);
        }
    }
}
