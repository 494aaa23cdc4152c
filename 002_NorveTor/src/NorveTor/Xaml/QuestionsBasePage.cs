/*
 * Base class for question pages. The constructor stores the step, its session report, the tracker
 * and the questions, clears the step state with RemoveStates, calls the subclass Init, and then
 * makes sure a next button exists and is wired to NextButton_Clicked. OnAppearing re-enables taps,
 * runs LoadPage and then NavigateAsync; on a page's first appearance this calls SetReachedScanner,
 * which may reset the step or queue NextAsync or NotFoundAsync. A subclass NextAsync can use
 * RecordAllAndGoOnAsync, which runs the checks through CheckAsync, records the answers in the
 * report and queues the next page through QuestionFlow.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using App;
using NorveTor.Core;
using NorveTor.Internal;
using NorveTor.Public;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace NorveTor.Xaml

{
    public abstract class QuestionsBasePage : MyContentPage
    {       
        /// <summary>
        /// The step whose State and IsSkippable this page reads and changes; _projet is taken from
        /// its Session.
        /// </summary>
        protected QuestionStep _diagFlux;
        protected ProjectReport _projet;
        protected StateTracker _state;
        protected QuestionView CurrentQuestion;

        /// <summary>
        /// This list may be null or empty; RemoveStates and SetReachedScanner handle both cases.
        /// </summary>
        protected List<QuestionView> _listQUI;

        /// <summary>
        /// Answers from earlier pages. RecordAllAndGoOnAsync copies them, so this list itself is
        /// not extended there.
        /// </summary>
        protected List<FormFactory.Question> _answeredQuestions;

        /// <summary>
        /// Init must set either _nextButton or _nextLayout, because the constructor adds a fallback
        /// button to _nextLayout when _nextButton is still null.
        /// </summary>
        protected StackLayout _nextLayout;
        protected MyParentButton _nextButton;
        protected Image _boostButton;

        /// <summary>
        /// Set in the constructor and cleared by the first NavigateAsync, so SetReachedScanner runs
        /// at most once per page instance.
        /// </summary>
        private bool hasReachedScanner = false;

        /// <summary>
        /// This field is static, so one flag covers every page: a tap on one page blocks taps on
        /// all pages until allowNewClick runs.
        /// </summary>
        protected static bool alreadyClicked;
        /// <summary>
        /// Holds states from _unaskableStates for which showPopup has been called. goToNextScreen
        /// empties it.
        /// </summary>
        private HashSet<EState> _pendingStates = new HashSet<EState>();

        private EState[] _unaskableStates = new[]
        {
            (EState)ConstantProvider.c(706)
        };

        /// <summary>
        /// The page shows questions (the first is CurrentQuestion), or, with null, only what
        /// tracker holds. Init builds the view; a page whose view has no next button gets one in
        /// _nextLayout.
        /// </summary>
        protected QuestionsBasePage(QuestionStep diagFlux, StateTracker state, List<QuestionView> questions, List<FormFactory.Question> answeredQuestions)
        {
            _diagFlux = diagFlux;
            _projet = diagFlux.Session;
            _state = state;
            _listQUI = questions;
            // A null value becomes an empty list, so the later copy and hand-off to ShowNextPage
            // never receive null.
            _answeredQuestions = answeredQuestions ?? new List<FormFactory.Question>();
            CurrentQuestion = (questions != null && questions.Count > 0) ? questions[0] : null;

            // A new page may go on by itself once, on its first appearance (NavigateAsync).
            hasReachedScanner = ConstantProvider.c(2) != 0;
            // This runs before Init, so Init already sees the step state as RemoveStates leaves
            // it.
            RemoveStates();

            Init();

            if (_nextButton == null)
            {
                _nextButton = new MyButton { Text = AllStrings.Action_QuestionSuivante };
                _nextLayout.Children.Add(_nextButton);
            }
            // Taps pass the same constant as the popup handlers, which is not the one
            // SetReachedScanner passes to NextAsync. This lets NextAsync tell a tap from the
            // automatic advance.
            _nextButton.Clicked += (sender, e) => NextButton_Clicked(ConstantProvider.c(1) != 0);
        }

        protected abstract void Init();
        protected abstract Task LoadPage();
        protected abstract Task NextAsync(bool automatic);

        /// <summary>
        /// NextAsync of QuestionPage and ChoicePage: each question is recorded as
        /// DiagnosticQuestionPage records its own; the step goes on once, after the last. A false result ends the automatic advance and lets the next button
        /// be tapped again.
        /// </summary>
        protected async Task RecordAllAndGoOnAsync(bool automatic)
        {
            List<FormFactory.Question> answers = new List<FormFactory.Question>(_answeredQuestions);
            // Returns false after showing the error when ProcessState or goToNextScreen throws an
            // ArgumentException.
            Func<bool> func = () =>
            {
                try
                {
                    foreach (QuestionView q in _listQUI)
                    {
                        // Views whose Kind is Unknown are neither processed nor added. For
                        // example, with three views where the second is Unknown, answers gains
                        // only the first and the third.
                        if (q.questionData.Kind != RecordState.Unknown)
                        {
                            _projet.ProcessState(q);
                            answers.Add(q.questionData);
                        }
                    }

                    // This only queues the navigation on the main thread, so func returns before
                    // the next page is shown.
                    goToNextScreen(answers);
                }
                catch (ArgumentException ex)
                {
                    DisplayError(ex, ex.Message);
                    return false;
                }

                return true;
            };

            // The automatic path skips the per-question checks of CheckAsync and records the
            // answers directly.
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
            // Trace with three questions: CheckAsync(0) runs the step for question 0 with a
            // condition that starts CheckAsync(1). That condition starts CheckAsync(2), which runs
            // the step for question 2 with func.
            if (index == _listQUI.Count - 1)
            {
                return QuestionFlow.RunStepAsync(this, _diagFlux, _listQUI[index], func);
            }

            return QuestionFlow.RunStepAsync(this, _diagFlux, _listQUI[index], () =>
            {
                // The condition returns true without waiting for this chain. A failure further
                // down reaches stopBoostMode through this continuation instead.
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

        /// <summary>
        /// The page on top takes taps again, whichever page the last tap was on; LoadPage runs, then
        /// the automatic advance of NavigateAsync.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            allowNewClick();
            // ContinueWith has no options, so NavigateAsync runs once LoadPage's task ends,
            // whether it succeeded or faulted.
            LoadPage().ContinueWith(NavigateAsync);
        }

        /// <summary>
        /// Puts the state built from c(706) into the step when the step's state is one this page
        /// asks about. Without questions, the tracker's current state is used for the comparison.
        /// </summary>
        private void RemoveStates()
        {
            if (_listQUI is null)
            {
                if (_diagFlux.State == _state.GetCurrentState())
                {
                    _diagFlux.State = (EState)ConstantProvider.c(706);
                }
                return;
            }

            // With an empty list the state is always replaced, and the loop below does nothing.
            if (_listQUI.Count == 0)
            {
                _diagFlux.State = (EState)ConstantProvider.c(706);
            }

            foreach (var qui in _listQUI)
            {
                if (_diagFlux.State == qui.GetState())
                {
                    _diagFlux.State = (EState)ConstantProvider.c(706);
                    break;
                }
            }
        }

        private void SetReachedScanner()
        {
            // Returns early only when the step is not skippable and its state is already the one
            // RemoveStates writes.
            bool skippable = _diagFlux.IsSkippable;
            if (!skippable
                && _diagFlux.State == (EState)ConstantProvider.c(706))
            {
                return;
            }

            bool reachedScanner = ConstantProvider.c(2) != 0;
            if (_listQUI != null)
            {
                foreach (QuestionView qUI in _listQUI)
                {
                    if (qUI.GetKind() != 0)
                    {
                        QuestionView.Answer answer = _projet.GetState(qUI.GetKind());
                        // The first question with an unset answer in the report resets the step
                        // and prevents NextAsync from being queued.
                        if (answer.IsUnset())
                        {
                            reachedScanner = ConstantProvider.c(1) != 0;
                            _diagFlux.Reset();
                            break;
                        }

                        // A question with this layout whose answer Id is 0 queues NotFoundAsync
                        // instead and ends the method.
                        if ((int)qUI.questionData.Layout == ConstantProvider.c(5))
                        {
                            if (answer.Id == 0)
                            {
                                Device.BeginInvokeOnMainThread(() => NotFoundAsync(ConstantProvider.c(2) != 0));
                                return;
                            }
                        }
                    }
                }
            }

            if (reachedScanner)
            {
                // The Task returned by NextAsync is discarded here.
                Device.BeginInvokeOnMainThread(() => NextAsync(ConstantProvider.c(2) != 0));
            }
        }

        public static void allowNewClick()
        {
            alreadyClicked = ConstantProvider.c(1) != 0;
        }

        private async void NextButton_Clicked(bool automatic)
        {
            if (alreadyClicked)
            {
                return;
            }
            // The guard is set before the await, so a second tap during NextAsync returns at once.
            // Only allowNewClick clears it, called from OnAppearing and stopBoostMode.
            alreadyClicked = ConstantProvider.c(2) != 0;

            await NextAsync(automatic);
        }

        /// <summary>
        /// Called when the checks or the recording fail: it resets the step and takes taps again.
        /// </summary>
        protected void stopBoostMode()
        {
            _diagFlux.Reset();
            allowNewClick();
        }

        public List<QuestionView> getListQUI()
        {
            return _listQUI;
        }

        public bool shouldDisplayPopup(EState s)
        {
            // For these states, the answer depends on whether showPopup has already recorded the
            // state. Any other state is compared with the c(706) state.
            if (_unaskableStates.Contains(s))
            {
                return _pendingStates.Contains(s) == (ConstantProvider.c(1) != 0);
            }

            return (s == (EState)ConstantProvider.c(706)) == (ConstantProvider.c(1) != 0);
        }

        public override async Task<bool> showPopup(NorveTor.Internal.EState s, ProjectReport projet)
        {
            if (_unaskableStates.Contains(s))
            {
                // The state is recorded before the base popup is shown, so shouldDisplayPopup
                // already answers differently while that popup is open.
                _pendingStates.Add(s);
            }
            return await base.showPopup(s, projet);
        }

        protected void goToNextScreen(List<FormFactory.Question> answeredQ)
        {
            _pendingStates.Clear();
            // Both the newly gathered answers and the page's original list are passed on.
            Device.BeginInvokeOnMainThread(() => QuestionFlow.ShowNextPage(this, _diagFlux, _state, answeredQ, _answeredQuestions, ConstantProvider.c(2) != 0));
        }

        /// <summary>
        /// Subclasses override this; SetReachedScanner discards the returned task.
        /// </summary>
        protected virtual Task NotFoundAsync(bool automatic)
        {
            return null;
        }

        private void PopupModal_ClientUnknownEvent(object sender, EventArgs e)
        {
            // Sets the step's skippable flag and then acts like a tap, so the alreadyClicked guard
            // still applies.
            _diagFlux.IsSkippable = ConstantProvider.c(1) != 0;
            NextButton_Clicked(ConstantProvider.c(1) != 0);
        }

        
        private void PopupModal_ClientWrongEvent(object sender, EventArgs e)
        {
            // Same as the handler above, but sets IsSkippable from a different constant.
            _diagFlux.IsSkippable = ConstantProvider.c(2) != 0;

            NextButton_Clicked(ConstantProvider.c(1) != 0);    
        }

        private async void PopupModal_WithoutDSEEvent(object sender, EventArgs e)
        {
            // Opens a client file creation page built from the dossier in MainApp's client state.
            await Navigation.PushAsync(new DossierClientCreationPage(new DossierClient(MainApp.GetInstance().clientState.Dossier, ConstantProvider.c(1) != 0), ConstantProvider.c(2) != 0));
        }

        private async Task NavigateAsync(Task previousTask)
        {
            if (hasReachedScanner)
            {
                // A page the user comes back to waits for a tap.
                hasReachedScanner = ConstantProvider.c(1) != 0;
                // Polls every c(236) milliseconds until the navigation stack has an entry, so
                // SetReachedScanner only queues navigation once there is a stack to act on.
                while (Navigation.NavigationStack.Count == 0)
                {
                    await Task.Delay(ConstantProvider.c(236));
                }

                SetReachedScanner();
            }
        }
    }
}
