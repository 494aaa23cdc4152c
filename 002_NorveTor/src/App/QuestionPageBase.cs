using System.Collections.Generic;
using Xamarin.Forms;
using NorveTor.Xaml;

namespace App
{
    /// <summary>
    /// Base class for pages showing a single question.
    /// </summary>
    abstract class QuestionPageBase : QuestionsBasePage
    {
        /// <summary>
        /// Calls base class constructor with the question wrapped in a list.
        /// </summary>
        /// <param name="projet"></param>
        /// <param name="diagFlux"></param>
        /// <param name="question"></param>
        /// <param name="answeredQuestion"></param>
        public QuestionPageBase(QuestionStep projet, StateTracker diagFlux, QuestionView question, List<FormFactory.Question> answeredQuestion) : base(projet, diagFlux, new List<QuestionView> { question }, answeredQuestion) { }

        /// <summary>
        /// Builds the page layout and sets the Content property.
        /// </summary>
        public void BuildLayout()
        {
            // Declared null and assigned below once baseLayout exists, because the scroll view
            // wraps baseLayout as its content.
            MyScrollView scrollView = null;

            StackLayout baseLayout = new StackLayout()
            {
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0, 0, 0, 18),
                Spacing = 0
            };

            StackLayout mainLayout = new StackLayout
            {
                BackgroundColor = Constants.COLOR_BACKGROUND_ANSWER
            };

            scrollView = new MyScrollView
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                Content = baseLayout,
            };

            // The single question's own layout goes inside the scrolling area, so long questions
            // scroll while the next-button row stays fixed below.
            baseLayout.Children.Add(CurrentQuestion.BuildLayout(this));

            mainLayout.Children.Add(scrollView);

            // _nextLayout is added after the scroll view, so it always sits under the question;
            // the field lets other members fill it later.
            _nextLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            mainLayout.Children.Add(_nextLayout);

            // Content is set only after every child is attached.
            Content = mainLayout;
        }
    }
}
