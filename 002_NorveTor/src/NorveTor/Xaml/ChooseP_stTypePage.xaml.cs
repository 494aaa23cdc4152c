/*
 * Lets the user choose between guided and free entry, then opens the matching flow. The
 * constructor builds a padded page: the choice question rendered by QuestionView, followed by a
 * next button, inside a stack with the answer background colour. On click, the ChoiceId of the
 * selected choice decides the route. Read starts the question flow at petitbois_menuiseries_pose,
 * and Write pushes the paragraphs page. Any ArgumentException raised during the click is shown
 * through DisplayError instead of escaping the handler.
 */
using System;
using NorveTor.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NorveTor.Internal;
using App;

namespace NorveTor.Xaml
{
   public partial class ChoixTypeSaisie : MyContentPage
   {
        /// <summary>
        /// Kept after BuildChoices so the click handler can read both the selected index and the
        /// choices it points into.
        /// </summary>
        private QuestionView _questionView;

        public ChoixTypeSaisie()
        {
            MyButton myButton = new MyButton
            {
                Text = AllStrings.Action_QuestionSuivante
            };
            myButton.Clicked += OnNextButtonClicked;

            Padding = new Thickness(10);

            StackLayout labelsStack = new StackLayout
            {
                Spacing = 10
            };

            // The choices are added before the button, so the button sits below them in the stack.
            BuildChoices(labelsStack);

            labelsStack.Children.Add(myButton);

            StackLayout stackLayout = new StackLayout
            {
                BackgroundColor = Constants.COLOR_BACKGROUND_ANSWER,
                Children =
                {
                    labelsStack,
                }
            };

            Content = stackLayout;
    }

        /// <summary>
        /// The entry-mode question: guided entry (the questions of chapter 5) or free entry (its
        /// paragraphs). Its choices carry the ids the next button reads, Read and Write.
        /// </summary>
        private void BuildChoices(StackLayout layout)
        {
            _questionView = new QuestionView(new FormFactory.Question
            {
                Text = AllStrings.Postpos_ChoixTypeDeMSaisie,
                Layout = FormFactory.ItemKind.listetext,
                Choices = new FormFactory.Choix[]
                {
                    new FormFactory.Choix { ChoiceId = FieldFlags.Read, title = "Saisie guidée", answerText = "Saisie guidée" },
                    new FormFactory.Choix { ChoiceId = FieldFlags.Write, title = "Saisie libre", answerText = "Saisie libre" }
                }
            });
            // BuildLayout receives this page, and its result becomes the first child of the given
            // stack.
            layout.Children.Add(_questionView.BuildLayout(this));
        }

        /// <summary>
        /// Events received from next question button.
        /// </summary>
        public void OnNextButtonClicked(object sender, EventArgs e)
            {
            try
            {
                // Checks the index before the next line uses it to index Choices.
                InputValidator.EnsureNotNegative(_questionView.selectedIndex);

                FieldFlags postType = _questionView.questionData.Choices[_questionView.selectedIndex].ChoiceId;

                if (postType == FieldFlags.Read)
                {
                    // The new state machine uses the app's clientState as its session, and the
                    // tracker starts at petitbois_menuiseries_pose. The two null arguments and
                    // false are passed as they stand.
                    FlowStateMachine flow = new FlowStateMachine();
                    flow.Session = MainApp.GetInstance().clientState;
                    QuestionFlow.ShowNextPage(this, flow, new StateTracker(EState.petitbois_menuiseries_pose), null, null, false);
                }
                else if (postType == FieldFlags.Write)
                {
                    // The push to ParagraphesPage goes through the app's main page navigation. It
                    // is queued on the UI thread with Device.BeginInvokeOnMainThread, inside the
                    // action handed to RunOnMainThread.
                    MainApp.GetInstance().RunOnMainThread(() =>
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            MainApp.GetInstance().MainPage.Navigation.PushAsync(new ParagraphesPage());
                        });
                    });
                }
            } catch (ArgumentException ex)
            {
                // Passes null as the second argument and leaves the user on this page to choose
                // again.
                DisplayError(ex, null);
            }

        }
   }
}
