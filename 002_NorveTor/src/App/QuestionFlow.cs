/*
 * Decides what follows a submitted answer: RunStepAsync compares the stored answer with the one on
 * screen and, on a change, clears dependent record fields, picks a popup through ResolveNextState
 * and either runs the caller's condition at once or defers it until the popup closes. Most states
 * and record fields are looked up at run time by ConstantProvider index, and the dispatch methods
 * test a state's offset from a base code, so the order of their if-chains decides which branch
 * wins. ShowNextPage builds the next page from the step's remaining states, and
 * RestartFromFirstPage resets the session and re-enters ShowNextPage from the root page.
 */
#nullable disable
#pragma warning disable 1591

using NorveTor.Internal;
using NorveTor.Xaml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;


namespace App
{
    /// <summary>
    /// Enchaînement des questions : états suivants, réponses à effacer et popups
    /// </summary>
    internal class QuestionFlow
    {
        /// <summary>
        /// Every constant in this class comes from ConstantProvider by index, so a numeric literal
        /// here is a lookup key, not the value compared against.
        /// </summary>
        private static int Code(int index) => ConstantProvider.c(index);

        /// <summary>
        /// Same lookup as Code, cast to a question state so it can be assigned to EState variables
        /// and compared with them.
        /// </summary>
        private static EState State(int index) => (EState)ConstantProvider.c(index);

        /// <summary>
        /// Same lookup as Code, cast to a record field key for ClearField and the item lists.
        /// </summary>
        private static RecordState Field(int index) => (RecordState)ConstantProvider.c(index);

        /// <summary>
        /// Unsigned subtraction folds two comparisons into one: the result is true only for
        /// Code(index) itself and the code just after it. For example, if the base were 10, code 11
        /// gives 1 (true), while code 9 wraps to a huge unsigned value (false).
        /// </summary>
        private static bool IsInPair(int code, int index) => (uint)(code - Code(index)) <= 1u;

        #region Public Asynchronous Methods

        /// <summary>
        /// Returns the condition's result only when nothing needs confirming; every popup path
        /// returns false and runs condition later on the main thread.
        /// </summary>
        public static async Task<bool> RunStepAsync(QuestionsBasePage page, QuestionStep step, QuestionView view, Func<bool> condition)
        {
            // The default is a no-op, so a confirmed popup with no clearing or reset still runs
            // condition safely.
            Action onCompleted = () => { };
            // Both start as the State(706) marker; followState keeps it unless a ResolveNextState
            // branch sets one, and that decides between the confirmation path and the information
            // path further down.
            var nextState = State(706);
            var followState = State(706);
            var hasFollowUp = false;
            var isValidated = false;

            // The stored answer is keyed by the view's question kind; it is compared with the
            // view's current selection below.
            var answer = step.Session.GetState(view.GetKind());

            // With no stored answer there is nothing to compare: dependent fields are cleared and
            // hasFollowUp stays false, so the condition runs directly unless a popup state
            // applies.
            if (answer.IsUnset())
            {
                PostStateMessages(view.GetState(), step.Session);
            }
            else
            {
                var answeredChoice = view.questionData.FindChoice(answer.Id);
                FormFactory.Choix displayedChoice = null;
                bool isChanged;

                if ((int)view.questionData.Layout == Code(5))
                {
                    // Catalogue layouts store a numeric id rather than a choice object; a
                    // selectedIndex of -1 is clamped to 0 before the comparison.
                    isChanged = answer.IdNumber != Math.Max(0, view.selectedIndex);
                }
                else
                {
                    // A negative selectedIndex leaves displayedChoice null.
                    if (view.selectedIndex >= 0)
                        displayedChoice = view.questionData.Choices != null ? view.questionData.Choices[view.selectedIndex] : null;

                    // Choices are compared by reference, so the answer counts as unchanged only
                    // when FindChoice yields the same object that sits at selectedIndex. A stored
                    // id with no matching choice never counts as a change.
                    isChanged = answeredChoice != null && !ReferenceEquals(answeredChoice, displayedChoice);
                }

                // Read before the change handling, because the restart branch below replaces it
                // with the validation of a different record field.
                isValidated = step.Session.Dossier.isAnswerValidated(view.questionData.Kind);

                if (isChanged)
                {
                    // For this state and choice, seven fields are cleared and the step ends with
                    // condition alone, skipping feedback, popups and follow-ups.
                    if ((int)view.GetState() == Code(64) && (int)displayedChoice.ChoiceId == Code(7))
                    {
                        step.Session.ClearField(Field(232));
                        step.Session.ClearField(Field(70));
                        step.Session.ClearField(Field(389));
                        step.Session.ClearField(Field(167));
                        step.Session.ClearField(Field(340));
                        step.Session.ClearField(Field(322));
                        step.Session.ClearField(Field(326));

                        return await Helpers.RunFuncOnMainThreadAsync(condition);
                    }

                    // On a real change, ReportStateFeedback clears the fields that depended on the
                    // old answer straight away; the larger item list is cleared only after
                    // confirmation.
                    ReportStateFeedback(view.GetState(), step.Session);

                    var items = GetStateItems(view.GetState());
                    if (items != null)
                    {
                        hasFollowUp = true;
                        // The lambda captures items, so the clearing is deferred until the popup
                        // is confirmed or the follow state is shown.
                        onCompleted = () => step.Session.ClearFields(items);
                    }

                    var chapter = GetStateCode(view.GetState());
                    if (chapter > 0)
                    {
                        hasFollowUp = true;
                        // Assigned after the item clearing, so where a state yields both a list
                        // and a chapter, only the chapter reset runs.
                        onCompleted = () => step.Session.Dossier.ResetChapitre(chapter);
                    }

                    if (ResolveNextState(view.GetState(), displayedChoice, ref nextState, ref followState))
                        hasFollowUp = true;
                }

                // When this returns true no follow-up popup is shown even after a change; the
                // option check below runs only when it is false and then switches the flow to a
                // fixed state pair gated by RestartFromFirstPage.
                if (IsTransitionAllowed(view.GetState(), step.Session, displayedChoice, answeredChoice))
                {
                    hasFollowUp = false;
                }
                else if (IsRestartChoice(view.GetState(), displayedChoice))
                {
                    hasFollowUp = true;
                    condition = () => RestartFromFirstPage(step);
                    isValidated = step.Session.Dossier.isAnswerValidated(Field(195));
                    nextState = State(727);
                    followState = State(737);
                }
            }

            // Only the first popup state the page accepts is shown, and the step ends there with
            // false and without running condition.
            foreach (var popupState in GetPopupStates(view, step.Session))
            {
                if (page.shouldDisplayPopup(popupState))
                {
                    await page.showPopup(popupState, step.Session);
                    return false;
                }
            }

            if (!hasFollowUp)
                return await Helpers.RunFuncOnMainThreadAsync(condition);

            // A follow state exists only for the ResolveNextState branches that set one. Together
            // with an already validated answer, the information path is taken without a
            // confirmation question.
            if (followState != State(706) && isValidated)
            {
                ApplyFollowState(page, step.Session, nextState, followState, onCompleted, condition);
            }
            else
            {
                // Awaiting the ContinueWith task waits for the continuation too. task.Result is
                // the popup's outcome, and a declined popup leaves the record and flow untouched.
                await page.showPopup(nextState, step.Session).ContinueWith(task =>
                {
                    if (task.Result)
                    {
                        onCompleted();
                        // The continuation is not bound to the UI thread, so condition is
                        // marshalled back with BeginInvokeOnMainThread, while onCompleted runs
                        // inside the continuation itself.
                        Device.BeginInvokeOnMainThread(() => condition());
                    }
                });
            }

            // A follow-up always returns false here, because the flow carries on later from the
            // popup or from ApplyFollowState rather than through this return value.
            return false;
        }

        #endregion

        /// <summary>
        /// Called when the question has no stored answer yet. It clears fields tied to the state so
        /// no value is left over from an earlier pass, and states outside these groups clear
        /// nothing.
        /// </summary>
        public static void PostStateMessages(EState state, ProjectReport report)
        {
            var code = (int)state;

            if (code == Code(44))
            {
                report.ClearField(Field(186));
                report.ClearField(Field(81));
                report.ClearField(Field(85));
            }
            else if (code == Code(269) || code == Code(291) || code == Code(290))
            {
                report.ClearField(Field(292));
            }
            else if (code == Code(358) || code == Code(372))
            {
                report.ClearField(Field(364));
            }
            else if (code == Code(141) || code == Code(142))
            {
                report.ClearField(Field(394));
            }
            else if (code == Code(143))
            {
                report.ClearField(Field(395));
            }
            else if (code == Code(72))
            {
                report.ClearField(Field(90));
                report.ClearField(Field(184));
            }
        }

        /// <summary>
        /// The first matching rule sets the ref targets and returns true; false leaves both refs as
        /// the caller set them. Offsets from base codes stand for families of states. For example,
        /// code Code(111)+4 gives fromRow 4, so nextState becomes State(661) and followState
        /// State(740).
        /// </summary>
        public static bool ResolveNextState(EState state, FormFactory.Choix choice, ref EState nextState, ref EState followState)
        {
            var code = (int)state;
            var fromRow = code - Code(111);
            var fromPair = code - Code(135);
            var fromGroup = code - Code(171);
            var fromLevel = code - Code(110);

            if (code == Code(43) || code == Code(498))
            {
                nextState = State(728);
                return true;
            }

            if (code == Code(100))
            {
                // This is the only rule that reads the choice, so the caller must pass a non-null
                // choice for this state.
                nextState = (int)choice.ChoiceId == Code(2) ? State(732) : State(731);
                return true;
            }

            if (code == Code(274))
            {
                nextState = State(734);
                return true;
            }

            if (code == Code(64) || IsInPair(code, 247) || IsInPair(code, 176))
            {
                nextState = State(729);
                followState = State(739);
                return true;
            }

            if (code == Code(604) || code == Code(622) || code == Code(603))
            {
                nextState = State(728);
                followState = State(738);
                return true;
            }

            if (code == Code(101) || fromRow == 0 || fromRow == 4)
            {
                nextState = State(661);
                followState = State(740);
                return true;
            }

            if (code == Code(102) || fromRow == 2 || fromRow == 6)
            {
                nextState = State(730);
                followState = State(741);
                return true;
            }

            // These states get a next state but no follow state, so the caller always shows a
            // confirmation popup for them.
            if (code == Code(129) || code == Code(20) || code == Code(134) || code == Code(137)
                || fromRow == 20 || fromRow == 22 || fromRow == 24 || fromRow == 26
                || fromPair == 0 || fromPair == 2 || fromPair == 4 || fromPair == 6)
            {
                nextState = State(733);
                return true;
            }

            if (fromGroup == 0 || fromGroup == 2 || fromGroup == 4 || fromGroup == 5)
            {
                nextState = State(727);
                followState = State(737);
                return true;
            }

            if (code == Code(151))
            {
                nextState = State(663);
                return true;
            }

            if (fromRow == 8 || fromRow == 12 || fromRow == 16)
            {
                nextState = State(735);
                return true;
            }

            if (fromRow == 10 || fromRow == 14 || fromRow == 18)
            {
                nextState = State(736);
                return true;
            }

            // Reached only when none of the explicit codes and offsets above matched; the cases
            // cover offsets 0 to 4 and 7 to 9 from Code(110).
            switch (fromLevel)
            {
                case 0:
                case 1:
                case 3:
                    nextState = State(391);
                    return true;

                case 2:
                case 4:
                    nextState = State(394);
                    return true;

                case 7:
                case 8:
                case 9:
                    nextState = State(407);
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Applies only to state Code(64); every other state returns false. The first choice picks
        /// a case by its offset from Code(2), and the result is false whenever the second choice or
        /// the kind read from Field(249) is in that case's excluded set.
        /// </summary>
        public static bool IsTransitionAllowed(EState state, ProjectReport report, FormFactory.Choix first, FormFactory.Choix second)
        {
            if ((int)state != Code(64))
                return false;

            var kind = (int)report.GetFieldKind(Field(249));
            var firstId = (int)first.ChoiceId;

            // Worked case: firstId = Code(2)+1 is allowed unless the second choice is Code(2) or
            // Code(5), or kind is Code(2), Code(3) or Code(5).
            switch (firstId - Code(2))
            {
                case 0:
                    return !((int)second.ChoiceId == Code(3) || (int)second.ChoiceId == Code(5)
                        || kind == Code(3) || kind == Code(5) || kind == Code(7) || kind == Code(8));

                case 1:
                    return !((int)second.ChoiceId == Code(2) || (int)second.ChoiceId == Code(5)
                        || kind == Code(2) || kind == Code(3) || kind == Code(5));

                case 2:
                    return false;

                case 3:
                    return !((int)second.ChoiceId == Code(2) || (int)second.ChoiceId == Code(3)
                        || kind == Code(2) || kind == Code(5) || kind == Code(7) || kind == Code(8));
            }

            // Outside the four offsets handled above, the transition is allowed only when the
            // first choice is Code(7).
            return firstId == Code(7);
        }

        /// <summary>
        /// Gives the chapter to reset for a changed answer. The caller treats any value of zero or
        /// less as none, which is why -1 is returned.
        /// </summary>
        public static int GetStateCode(EState state)
        {
            var code = (int)state;

            if (code == Code(604) || code == Code(622) || code == Code(603))
                return Code(5);

            return -1;
        }

        /// <summary>
        /// Returns a fresh list of fields to clear once a change is confirmed, or null when the
        /// state has none. The first matching test wins, so a state in several groups gets the
        /// earliest group's list.
        /// </summary>
        public static List<RecordState> GetStateItems(EState state)
        {
            var code = (int)state;
            var fromRow = code - Code(111);
            var fromPair = code - Code(135);
            var fromLevel = code - Code(110);
            var fromBlock = code - Code(129);

            if (code == Code(43))
                return BuildPrimaryItems();

            if (code == Code(100))
                return BuildSingleItem();

            if (code == Code(274) || code == Code(134) || code == Code(137)
                || fromBlock == 0 || fromBlock == 2
                || fromRow == 20 || fromRow == 22 || fromRow == 24 || fromRow == 26
                || fromPair == 0 || fromPair == 2 || fromPair == 4 || fromPair == 6)
                return BuildSecondaryItems();

            if (code == Code(64) || code == Code(101) || fromRow == 0 || fromRow == 4)
                return BuildFullItems();

            // fromBlock 8 to 13 is an inclusive range of six states, and these are the only states
            // that pass the state on to BuildDefaultItems.
            if ((fromBlock >= 8 && fromBlock <= 13) || code == Code(466) || code == Code(496)
                || IsInPair(code, 470) || IsInPair(code, 40))
                return BuildDefaultItems(state);

            if (code == Code(102) || IsInPair(code, 247) || IsInPair(code, 176) || fromRow == 2 || fromRow == 6)
                return BuildAdvancedItems();

            if (code == Code(151))
                return BuildAlternateItems();

            if (fromRow == 8 || fromRow == 12 || fromRow == 16)
                return BuildCompleteItems();

            if (fromRow == 10 || fromRow == 14 || fromRow == 18)
                return BuildExtendedItems();

            switch (fromLevel)
            {
                case 0:
                case 1:
                case 3:
                    return BuildOptionItemsWithExtra();

                case 2:
                case 4:
                    return BuildOptionItems();

                case 7:
                case 8:
                case 9:
                    return BuildBaseItems();
            }

            return null;
        }

        /// <summary>
        /// Called for a changed answer, before any popup. Several groups overlap with
        /// PostStateMessages, while the fromReport families clear wider sets, for example
        /// fromReport 6 clears the fromReport 5 set plus Field(306).
        /// </summary>
        public static void ReportStateFeedback(EState state, ProjectReport report)
        {
            var code = (int)state;
            var fromReport = code - Code(72);

            if (code == Code(269) || code == Code(291))
            {
                report.ClearField(Field(292));
            }
            else if (code == Code(268) || fromReport == 5)
            {
                report.ClearField(Field(84));
                report.ClearField(Field(90));
                report.ClearField(Field(184));
                report.ClearField(Field(186));
                report.ClearField(Field(85));
                report.ClearField(Field(81));
            }
            else if (code == Code(69) || fromReport == 6)
            {
                report.ClearField(Field(84));
                report.ClearField(Field(90));
                report.ClearField(Field(184));
                report.ClearField(Field(186));
                report.ClearField(Field(85));
                report.ClearField(Field(81));
                report.ClearField(Field(306));
            }
            else if (code == Code(71))
            {
                report.ClearField(Field(306));
            }
            else if (code == Code(358) || code == Code(372))
            {
                report.ClearField(Field(364));
            }
            else if (code == Code(141) || code == Code(142))
            {
                report.ClearField(Field(394));
            }
            else if (code == Code(143))
            {
                report.ClearField(Field(395));
            }
            else if (fromReport >= 0 && fromReport <= 2)
            {
                report.ClearField(Field(84));
                report.ClearField(Field(90));
                report.ClearField(Field(184));
            }
            else if (fromReport == 4)
            {
                report.ClearField(Field(292));
                report.ClearField(Field(186));
                report.ClearField(Field(85));
                report.ClearField(Field(81));
            }
            else if (code == Code(45))
            {
                report.ClearField(Field(186));
                report.ClearField(Field(85));
                report.ClearField(Field(81));
            }
        }

        /// <summary>
        /// The choice that starts the questionnaire again. No question names one: a changed brand
        /// (record Field(195)) already gets its popups and clearing from ResolveNextState, and the
        /// restart keeps the answers, so a check on the state alone would restart on every pass
        /// over an answered brand.
        /// </summary>
        private static bool IsRestartChoice(EState state, FormFactory.Choix choice)
        {
            return false;
        }

        /// <summary>
        /// The popups a view asks for before its answer is taken. No question asks for one.
        /// </summary>
        private static IEnumerable<EState> GetPopupStates(QuestionView view, ProjectReport report)
        {
            return Enumerable.Empty<EState>();
        }

        /// <summary>
        /// The answer is already validated, so no confirmation is asked: followState is shown as
        /// information, then onCompleted and the condition run as after a confirmed popup.
        /// </summary>
        private static async void ApplyFollowState(QuestionsBasePage page, ProjectReport report, EState nextState, EState followState, Action onCompleted, Func<bool> condition)
        {
            await page.showPopup(followState, report);
            onCompleted();
            Device.BeginInvokeOnMainThread(() => condition());
        }

        /// <summary>
        /// Shows what follows state. The step names the next states; those it answered itself are
        /// stored read-only (CollectStates), the answers given so far are saved in the customer
        /// file (SaveResponses), and the page that suits the questions left is pushed on page's
        /// stack: several questions on a ChoicePage, a catalogue list on MarqueListPage, a list
        /// layout on DiagnosticQuestionPage (the one question page without a scroll view), any
        /// other question on QuestionPage. With no question left the summary (RecapPage) comes
        /// first; going on from it opens the chapter's results page. A flow opened by hand
        /// (automatic false) does not run on by itself through questions already answered.
        /// </summary>
        public static void ShowNextPage(MyContentPage page, QuestionStep step, StateTracker state, List<FormFactory.Question> answered, List<FormFactory.Question> previous, bool automatic)
        {
            // A flow opened from a menu or a list has no answers yet; the list passed in stays the
            // caller's.
            List<FormFactory.Question> answers = answered == null ? new List<FormFactory.Question>() : new List<FormFactory.Question>(answered);

            // CollectStates receives answers by ref and may extend or replace it, so the local
            // copy, not the caller's list, is what gets saved and handed to the pages.
            StateTracker next = QuestionPageHelper.CollectStates(step.Session, step.ResolveNext(state), ref answers);
            QuestionPageHelper.SaveResponses(page, step, answers, previous);

            if (!automatic)
            {
                // State(706) marks "no state to run on to", so SetReachedScanner waits for the user.
                step.State = State(706);
            }

            // Each question keeps the stack position of its page, which the summaries use to go
            // back to it.
            int pageIndex = page.Navigation.NavigationStack.Count;
            List<QuestionView> views = new List<QuestionView>();
            foreach (EState question in next.GetStates(false))
            {
                // QuestionView.Create builds the states from Code(43) on; those below it (NONE and
                // the steps' closing states) are marks, not questions. Chapter 8's closing texts are
                // not asked either: they stay pending for its results page, which concludes on them.
                if ((int)question < Code(43)
                    || (step.GetOrder() == Code(7) && AnswersPageChap8.Conclusions.Contains(question)))
                    continue;

                QuestionView view = QuestionView.Create(question, step.Session);
                view.questionData.Index = pageIndex;
                views.Add(view);
            }

            Page nextPage;
            // The results page is chosen only when leaving a summary with nothing left to ask;
            // otherwise an empty view list leads to the summary first.
            if (views.Count == 0 && page is RecapPage)
            {
                // The results page of the step's chapter, picked as Question.GetText picks its
                // text: Code(5) is chapter 4.
                switch (step.GetOrder() - Code(5))
                {
                    case 0:
                        nextPage = new AnswersPageChap4(step, answers);
                        break;
                    case 1:
                        nextPage = new AnswersPageChap5(step, state, answers);
                        break;
                    case 2:
                        nextPage = new AnswersPageChap6(step, answers);
                        break;
                    case 4:
                        // The closing text may be what the summary's step queued last.
                        nextPage = new AnswersPageChap8(step, AnswersPageChap8.Conclusions.Any(next.IsTracked) ? next : state, answers);
                        break;
                    default:
                        // Offset 3 and every order outside 0 to 4 have no results page, so
                        // reaching one of them here throws.
                        throw new ArgumentException("Pas de page de résultats pour le chapitre " + step.GetOrder());
                }
            }
            else if (views.Count == 0)
            {
                nextPage = new RecapPage(step, next, answers);
            }
            else if (views.Count > 1)
            {
                nextPage = new ChoicePage(step, next, views, answers);
            }
            else if ((int)views[0].questionData.Layout == Code(5))
            {
                // The layout whose answer is an id picked in a catalogue list, as RunStepAsync and
                // SetReachedScanner read it: the brand, appliance and flue lists.
                nextPage = new MarqueListPage(step, next, views[0], answers);
            }
            else if (views[0].questionData.Layout == FormFactory.ItemKind.listElementTravaux)
            {
                // This layout is a list view, which cannot sit in QuestionPage's scroll view.
                nextPage = new DiagnosticQuestionPage(step, next, views[0], answers);
            }
            else
            {
                nextPage = new QuestionPage(step, next, views[0], answers);
            }

            // The push is not awaited, so the method returns while navigation is still under way.
            page.Navigation.PushAsync(nextPage);
        }

        /// <summary>
        /// Used as a replacement condition, so it returns true at once, before the restarted flow
        /// appears.
        /// </summary>
        private static bool RestartFromFirstPage(QuestionStep step)
        {
            // Replacing the session state with a new Session drops the state tracked so far; the
            // report's answers are not touched here.
            step.Session.State = new Session();

            // The root page of the main navigation stack serves as the base, so the restarted
            // flow's pages are pushed from there.
            var firstPage = MainApp.GetInstance().MainPage.Navigation.NavigationStack.First();

            // ShowNextPage is queued rather than called directly, so it runs after the current
            // popup handling has returned; automatic true lets the flow run on by itself through
            // answers already given.
            MainApp.GetInstance().RunOnMainThread(() => Device.BeginInvokeOnMainThread(() =>
                QuestionFlow.ShowNextPage((MyContentPage)firstPage, step, new StateTracker(default(EState)), null, null, true)));

            return true;
        }

        /// <summary>
        /// Builds the 76 shared fields and then adds extras by the state's offset from Code(171).
        /// For example, offset 3 adds Field(359) and Field(19), giving 78, and an offset outside 0
        /// to 5 adds four fields including Field(195), giving 80.
        /// </summary>
        private static List<RecordState> BuildDefaultItems(EState state)
        {
            var items = new List<RecordState>
            {
                Field(2), Field(3), Field(4), Field(0), Field(12), Field(218), Field(216), Field(43),
                Field(44), Field(448), Field(8), Field(440), Field(100), Field(442), Field(444), Field(445),
                Field(707), Field(51), Field(219), Field(52), Field(221), Field(222), Field(53), Field(54),
                Field(55), Field(11), Field(226), Field(57), Field(58), Field(232), Field(233), Field(217),
                Field(274), Field(18), Field(295), Field(75), Field(314), Field(93), Field(313), Field(708),
                Field(74), Field(607), Field(71), Field(94), Field(95), Field(228), Field(16), Field(129),
                Field(20), Field(15), Field(170), Field(471), Field(23), Field(481), Field(24), Field(598),
                Field(484), Field(485), Field(587), Field(486), Field(487), Field(488), Field(21), Field(489),
                Field(491), Field(492), Field(453), Field(493), Field(594), Field(26), Field(502), Field(506),
                Field(25), Field(376), Field(27), Field(28)
            };

            switch ((int)state - Code(171))
            {
                case 0:
                case 1:
                    items.Add(Field(358));
                    items.Add(Field(359));
                    items.Add(Field(19));
                    break;

                case 2:
                case 3:
                    items.Add(Field(359));
                    items.Add(Field(19));
                    break;

                case 4:
                    break;

                case 5:
                    items.Add(Field(19));
                    break;

                default:
                    items.Add(Field(195));
                    items.Add(Field(358));
                    items.Add(Field(359));
                    items.Add(Field(19));
                    break;
            }

            return items;
        }

        /// <summary>
        /// The lists are layered: Base (9 fields) gives Extended (12) and then Complete (13), and
        /// Base also gives Option (20), OptionWithExtra (21), Advanced (23) and Full (24). Each
        /// call builds a new list, so adding to one result never changes another.
        /// </summary>
        private static List<RecordState> BuildBaseItems()
        {
            return new List<RecordState> { Field(340), Field(415), Field(326), Field(324), Field(166), Field(322), Field(346), Field(368), Field(210) };
        }

        private static List<RecordState> BuildExtendedItems()
        {
            var items = BuildBaseItems();
            items.AddRange(new List<RecordState> { Field(327), Field(406), Field(332) });
            return items;
        }

        private static List<RecordState> BuildCompleteItems()
        {
            var items = BuildExtendedItems();
            items.AddRange(new List<RecordState> { Field(151) });
            return items;
        }

        private static List<RecordState> BuildOptionItems()
        {
            var items = BuildBaseItems();
            // Field(327) and Field(406) also appear in BuildExtendedItems; the two chains share
            // only the base list, so neither repeats them.
            items.AddRange(new List<RecordState> { Field(514), Field(519), Field(560), Field(727), Field(112), Field(327), Field(139), Field(406), Field(248), Field(344), Field(336) });
            return items;
        }

        private static List<RecordState> BuildOptionItemsWithExtra()
        {
            var items = BuildOptionItems();
            items.Add(Field(135));
            return items;
        }

        private static List<RecordState> BuildAdvancedItems()
        {
            var items = BuildOptionItemsWithExtra();
            items.Add(Field(330));
            items.Add(Field(332));
            return items;
        }

        private static List<RecordState> BuildFullItems()
        {
            var items = BuildAdvancedItems();
            items.AddRange(new List<RecordState> { Field(230) });
            return items;
        }

        private static List<RecordState> BuildAlternateItems()
        {
            return new List<RecordState> { Field(118), Field(361), Field(155), Field(158), Field(290) };
        }

        private static List<RecordState> BuildSecondaryItems()
        {
            return new List<RecordState> { Field(115), Field(70), Field(389), Field(167), Field(290) };
        }

        private static List<RecordState> BuildPrimaryItems()
        {
            return new List<RecordState> { Field(232), Field(233), Field(274), Field(491), Field(492), Field(453), Field(493), Field(594), Field(500), Field(501) };
        }

        private static List<RecordState> BuildSingleItem()
        {
            return new List<RecordState> { Field(224) };
        }
    }
}
#pragma warning restore 1591
#nullable restore
