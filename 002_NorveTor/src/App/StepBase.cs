using System;
using System.Collections.Generic;
using NorveTor.Internal;

namespace App
{
    /// <summary>
    /// Base of the chapter steps whose rules are one method per state. ResolveNext hands the
    /// first tracked state of the step's table to the rule for it, the way InstallStepHandler
    /// tests its trigger states one after the other. The rules of the dwelling questions and of
    /// the six stage groups live here, since more than one step routes into them.
    /// </summary>
    internal abstract class StepBase : QuestionStep
    {
        /// <summary>
        /// One line of a step's table: the state a rule answers, and the rule, which queues what
        /// follows that state.
        /// </summary>
        protected class Rule
        {
            public EState State;

            public Action<StateTracker> Apply;

            public Rule(EState state, Action<StateTracker> apply)
            {
                State = state;
                Apply = apply;
            }
        }

        private List<Rule> rules;

        /// <summary>
        /// The step's rules in the order they are tested. The first tracked state wins, so when
        /// several of them are tracked together the order decides which rule runs.
        /// </summary>
        protected abstract List<Rule> BuildRules();

        /// <summary>
        /// The rule for the tracker a questionnaire starts from, which holds one unset state.
        /// </summary>
        protected abstract void ResolveStart(StateTracker tracker);

        /// <summary>
        /// The start is recognised the way InstallerPipeline does: the tracker holds exactly one
        /// state, the enum default.
        /// </summary>
        protected virtual bool IsStart(StateTracker states)
        {
            return states.MatchesExactly(new EState[ConstantProvider.c(2)]);
        }

        /// <summary>
        /// Starts from the base expansion and lets at most one rule add to it. A tracker whose
        /// tracked states have no rule gets the base expansion alone, which ends the questionnaire.
        /// </summary>
        public override StateTracker ResolveNext(StateTracker states)
        {
            StateTracker result = base.ExpandStates(states);

            if (this.IsStart(states))
            {
                this.ResolveStart(result);
                return result;
            }

            if (this.rules == null)
            {
                this.rules = this.BuildRules();
            }

            foreach (Rule rule in this.rules)
            {
                if (states.IsTracked(rule.State))
                {
                    rule.Apply(result);
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Queues the step's own chapter state, whose number is the step's order (GetOrder), after
        /// the stages already queued. It is no question (it lies below c(43)), so the summary
        /// comes next; going on from the summary runs the step's rule for that state, if it has
        /// one, else opens the chapter's results.
        /// </summary>
        protected void SetInitialState(StateTracker tracker)
        {
            tracker.AddState((EState)this.GetOrder());
        }

        /// <summary>
        /// Adds nothing, so the questionnaire ends after the states already queued.
        /// </summary>
        protected void DoNothing(StateTracker tracker)
        {
        }

        /// <summary>
        /// Rule of the first list question c(171): without a choice in the list (record c(195)
        /// at c(1)) the building c(432) and the source c(173) are asked on one page; otherwise
        /// the works list c(172) follows (RecapPage rebuilds the same chain).
        /// </summary>
        protected void HandleDrawing(StateTracker tracker)
        {
            if (!this.Session.HasFieldKind((RecordState)ConstantProvider.c(195), (FieldFlags)ConstantProvider.c(1)))
            {
                tracker.AddState((EState)ConstantProvider.c(172));
                return;
            }

            tracker.AddState((EState)ConstantProvider.c(432));
            tracker.AddState((EState)ConstantProvider.c(173));
        }

        /// <summary>
        /// Rule of the works list c(172): without a choice in the list (record c(358) at c(1))
        /// the source c(173) follows; otherwise the diagnostic c(174) is answered with the
        /// session's mode and the conception question c(175) follows.
        /// </summary>
        protected void HandleTutorialInfo(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(358), (FieldFlags)ConstantProvider.c(1)))
            {
                tracker.AddState((EState)ConstantProvider.c(173));
                return;
            }

            tracker.AddWithResult((EState)ConstantProvider.c(174), new QuestionView.Answer
            {
                Id = this.Session.State.Mode,
            });
            tracker.AddState((EState)ConstantProvider.c(175));
        }

        /// <summary>
        /// The six stage groups share one shape: with record c(1) on the group's record, the
        /// group's two closing states are queued in this order; otherwise its gate state, whose
        /// own rule decides on a later pass. Rule of c(101), gate c(102).
        /// </summary>
        protected void ProcessFirstStage(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(229), (FieldFlags)ConstantProvider.c(1)))
            {
                tracker.AddState((EState)ConstantProvider.c(316));
                tracker.AddState((EState)ConstantProvider.c(103));
                return;
            }

            tracker.AddState((EState)ConstantProvider.c(102));
        }

        /// <summary>
        /// Rule of c(119), gate c(27).
        /// </summary>
        protected void ProcessSecondStage(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(374), (FieldFlags)ConstantProvider.c(1)))
            {
                tracker.AddState((EState)ConstantProvider.c(376));
                tracker.AddState((EState)ConstantProvider.c(28));
                return;
            }

            tracker.AddState((EState)ConstantProvider.c(27));
        }

        /// <summary>
        /// Rule of c(120), gate c(121).
        /// </summary>
        protected void ProcessThirdStage(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(374), (FieldFlags)ConstantProvider.c(1)))
            {
                tracker.AddState((EState)ConstantProvider.c(377));
                tracker.AddState((EState)ConstantProvider.c(122));
                return;
            }

            tracker.AddState((EState)ConstantProvider.c(121));
        }

        /// <summary>
        /// Rule of c(25), gate c(117).
        /// </summary>
        protected void ProcessAlternateStatus(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(374), (FieldFlags)ConstantProvider.c(1)))
            {
                tracker.AddState((EState)ConstantProvider.c(375));
                tracker.AddState((EState)ConstantProvider.c(118));
                return;
            }

            tracker.AddState((EState)ConstantProvider.c(117));
        }

        /// <summary>
        /// Rule of c(111), gate c(112).
        /// </summary>
        protected void ReportOutcomeCode(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(229), (FieldFlags)ConstantProvider.c(1)))
            {
                tracker.AddState((EState)ConstantProvider.c(365));
                tracker.AddState((EState)ConstantProvider.c(113));
                return;
            }

            tracker.AddState((EState)ConstantProvider.c(112));
        }

        /// <summary>
        /// Rule of c(114), gate c(115).
        /// </summary>
        protected void ProcessFifthStage(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(229), (FieldFlags)ConstantProvider.c(1)))
            {
                tracker.AddState((EState)ConstantProvider.c(379));
                tracker.AddState((EState)ConstantProvider.c(116));
                return;
            }

            tracker.AddState((EState)ConstantProvider.c(115));
        }
    }
}
