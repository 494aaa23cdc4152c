using System.Collections.Generic;
using NorveTor.Internal;

namespace App
{
    internal partial class FlowStateMachine : StepBase
    {
        /// <summary>
        /// Chapter 5, as AnswersPageChap5 shows.
        /// </summary>
        public override int GetOrder()
        {
            return ConstantProvider.c(0);
        }

        /// <summary>
        /// ChooseP_stTypePage opens the chapter with this state, the other entries with the enum
        /// default.
        /// </summary>
        protected override bool IsStart(StateTracker states)
        {
            return base.IsStart(states) || states.MatchesExactly(EState.petitbois_menuiseries_pose);
        }

        /// <summary>
        /// The chapter is seeded with its answered steps, then asks what ReportFlagState picks.
        /// The opening state is not kept: the base expansion carries it over when its number lies
        /// above c(902), and a tracker holding it alone would open the chapter again.
        /// </summary>
        protected override void ResolveStart(StateTracker tracker)
        {
            tracker.RemoveState(EState.petitbois_menuiseries_pose);
            this.ResolveInitialState(tracker);
        }

        /// <summary>
        /// Closes the chapter on firstChoice when the question of record was answered with its
        /// first choice c(2), else on otherChoice.
        /// </summary>
        private void CloseOnAnswer(StateTracker tracker, RecordState record, EState firstChoice, EState otherChoice)
        {
            tracker.AddState(this.Session.HasFieldKind(record, (FieldFlags)ConstantProvider.c(2)) ? firstChoice : otherChoice);
        }

        /// <summary>
        /// Each rule reads the record of the question whose state it answers (the builder of that
        /// state sets it as Kind). The stage groups are InstallStepHandler's states: this class
        /// holds their gates, StepBase their rules. Start reads the markers it checks itself, so
        /// it answers each of them.
        /// </summary>
        protected override List<Rule> BuildRules()
        {
            return new List<Rule>
            {
                // While this state is tracked no rule runs, as in InstallStepHandler.
                new Rule((EState)ConstantProvider.c(591), this.DoNothing),
                new Rule((EState)ConstantProvider.c(119), this.ProcessSecondStage),
                new Rule((EState)ConstantProvider.c(120), this.ProcessThirdStage),
                new Rule((EState)ConstantProvider.c(25), this.ProcessAlternateStatus),
                new Rule((EState)ConstantProvider.c(111), this.ReportOutcomeCode),
                new Rule((EState)ConstantProvider.c(101), this.ProcessFirstStage),
                new Rule((EState)ConstantProvider.c(114), this.ProcessFifthStage),
                new Rule((EState)ConstantProvider.c(27), this.ResumeOrStart),
                new Rule((EState)ConstantProvider.c(121), this.ResumeOrRestart),
                new Rule((EState)ConstantProvider.c(117), this.ResumeOrExit),
                new Rule((EState)ConstantProvider.c(102), this.ResumeOrPause),
                new Rule((EState)ConstantProvider.c(112), this.ResumeOrLeave),
                new Rule((EState)ConstantProvider.c(115), this.ResumeOrStop),

                new Rule((EState)ConstantProvider.c(551), this.ReportAccessState),
                // The chapter's last questions: each answer closes it on a forecast state of its
                // own, from which AnswersPageChap5 picks its text.
                new Rule((EState)ConstantProvider.c(553), t => this.CloseOnAnswer(t, (RecordState)ConstantProvider.c(28), EState.petitbois_menuiseries_pose_pose2, EState.petitbois_menuiseries_pose_pose3)),
                new Rule((EState)ConstantProvider.c(554), t => this.CloseOnAnswer(t, (RecordState)ConstantProvider.c(28), EState.petitpan_menuiseries_pose_pose, EState.petitpan_menuiseries_pose_pose2)),
                new Rule((EState)ConstantProvider.c(24), t => this.CloseOnAnswer(t, (RecordState)ConstantProvider.c(471), EState.potelet_menuiseries_pose_pose, EState.potelet_menuiseries_pose_pose2)),
                new Rule((EState)ConstantProvider.c(342), this.ApplyTypeState),
                new Rule((EState)ConstantProvider.c(506), this.ReportEnvironmentState),
                new Rule((EState)ConstantProvider.c(507), this.ReportDiskSpace),
                new Rule((EState)ConstantProvider.c(508), this.DispatchSetupPhase),
                new Rule((EState)ConstantProvider.c(510), this.ReportNetworkStatus),
                new Rule((EState)ConstantProvider.c(511), this.ReportLicenseState),
                new Rule((EState)ConstantProvider.c(438), this.ApplyCompletionState),
                new Rule((EState)ConstantProvider.c(289), this.RunInitialChecks),
                new Rule((EState)ConstantProvider.c(500), this.ApplyEndState),
                new Rule((EState)ConstantProvider.c(499), this.ReportRemoteState),
                new Rule((EState)ConstantProvider.c(491), this.CheckSecondaryFlag),
                new Rule((EState)ConstantProvider.c(492), this.CheckTertiaryFlag),
                new Rule((EState)ConstantProvider.c(493), this.CheckQuaternaryFlag),
                new Rule((EState)ConstantProvider.c(170), this.ApplyRangeState),
                new Rule((EState)ConstantProvider.c(174), this.ReportSelectionState),
                new Rule((EState)ConstantProvider.c(454), this.RouteSyncOption),
                new Rule((EState)ConstantProvider.c(546), this.CheckAndAdvance),
                new Rule((EState)ConstantProvider.c(518), this.CheckInstalledVersion),
                new Rule((EState)ConstantProvider.c(562), this.ShowIntro),
                new Rule((EState)ConstantProvider.c(519), this.HandleBoisInstall),
                // Both ask record c(282): c(202) with the choices c(2), c(3), c(5) that
                // ProcessPendingState tells apart (its c(2) case is what HandleBoisInstall does
                // after presetting c(202) at c(2)), c(559) with c(2) and c(3) alone.
                new Rule((EState)ConstantProvider.c(202), this.ProcessPendingState),
                new Rule((EState)ConstantProvider.c(559), this.CheckPendingUpdate),
                // Record c(485) is asked by c(457); what follows it is what ResolveInitialState
                // queues after c(457): c(59), then c(94) or c(460).
                new Rule((EState)ConstantProvider.c(457), this.CheckPendingChanges),
                // 578 and 513 both ask record c(509); ShowDone presets the answer of c(250), which
                // ReportRegistryOutcome presets only when it does not queue 578.
                new Rule((EState)ConstantProvider.c(578), this.ShowDone),
                new Rule((EState)ConstantProvider.c(513), this.ReportPathValidity),
                // The flag chain: each link asks the next flag once the earlier one is shown.
                new Rule((EState)ConstantProvider.c(539), this.EvaluateSecondaryFlags),
                new Rule((EState)ConstantProvider.c(540), this.EvaluateTertiaryFlags),

                new Rule((EState)ConstantProvider.c(626), this.Start),
                new Rule((EState)ConstantProvider.c(628), this.Start),
                new Rule((EState)ConstantProvider.c(588), this.Start),
                new Rule((EState)ConstantProvider.c(589), this.Start),
                new Rule((EState)ConstantProvider.c(590), this.Start),
                new Rule((EState)ConstantProvider.c(639), this.Start),
            };
        }
    }
}
