using System.Collections.Generic;
using NorveTor.Internal;

namespace App
{
    internal partial class InstallStateMachine : StepBase
    {
        /// <summary>
        /// The chapter opens with the endpoint check: without the dwelling data the dwelling
        /// questions come first, then the conception question if it has no choice yet, else the
        /// chapter's own state.
        /// </summary>
        protected override void ResolveStart(StateTracker tracker)
        {
            this.ValidateEndpoint(tracker);
        }

        /// <summary>
        /// The first block is InstallStepHandler's table (InstallStepHandler.cs:25-150), same
        /// states in the same order, each handed to this class's own rule. The second block holds
        /// the states that only this class answers: a rule reads the record that the builder of
        /// its state sets as Kind, or, where no builder sets one, answers the state that the rule
        /// before it queues last (the stage that continues the flow, as ReportFlagState says).
        /// </summary>
        protected override List<Rule> BuildRules()
        {
            return new List<Rule>
            {
                // While this state is tracked no rule runs.
                new Rule((EState)ConstantProvider.c(591), this.DoNothing),
                new Rule((EState)ConstantProvider.c(171), this.HandleDrawing),
                new Rule((EState)ConstantProvider.c(172), this.HandleTutorialInfo),
                new Rule((EState)ConstantProvider.c(173), tracker => tracker.AddState((EState)ConstantProvider.c(174))),
                new Rule((EState)ConstantProvider.c(174), tracker => tracker.AddState((EState)ConstantProvider.c(175))),
                new Rule((EState)ConstantProvider.c(119), this.ProcessSecondStage),
                new Rule((EState)ConstantProvider.c(120), this.ProcessThirdStage),
                new Rule((EState)ConstantProvider.c(25), this.ProcessAlternateStatus),
                new Rule((EState)ConstantProvider.c(111), this.ReportOutcomeCode),
                new Rule((EState)ConstantProvider.c(101), this.ProcessFirstStage),
                new Rule((EState)ConstantProvider.c(114), this.ProcessFifthStage),
                new Rule((EState)ConstantProvider.c(27), this.RouteSecondGate),
                new Rule((EState)ConstantProvider.c(121), this.RouteThirdGate),
                new Rule((EState)ConstantProvider.c(117), this.RouteStartup),
                new Rule((EState)ConstantProvider.c(102), this.ApplyPermissionState),
                new Rule((EState)ConstantProvider.c(112), this.SendDecisionState),
                new Rule((EState)ConstantProvider.c(115), this.RouteFifthGate),
                new Rule((EState)ConstantProvider.c(129), this.ProcessTwelfthStage),
                new Rule((EState)ConstantProvider.c(130), this.ProcessThirteenthStage),
                new Rule((EState)ConstantProvider.c(131), this.ProcessFourteenthStage),
                new Rule((EState)ConstantProvider.c(20), this.RouteEighteenthGate),
                new Rule((EState)ConstantProvider.c(132), this.RouteNineteenthGate),
                new Rule((EState)ConstantProvider.c(133), this.RouteTwentiethGate),
                new Rule((EState)ConstantProvider.c(134), this.ProcessFifteenthStage),
                new Rule((EState)ConstantProvider.c(135), this.ProcessSixteenthStage),
                new Rule((EState)ConstantProvider.c(136), this.ProcessSeventeenthStage),
                new Rule((EState)ConstantProvider.c(137), this.RouteTwentyFirstGate),
                new Rule((EState)ConstantProvider.c(138), this.RouteTwentySecondGate),
                new Rule((EState)ConstantProvider.c(139), this.RouteTwentyThirdGate),

                // The chapter's own state, queued by the start and by the restarts
                // (SetInitialState), opens the chapter's questions.
                new Rule((EState)ConstantProvider.c(5), this.ProcessPackageStatus),
                // The conception question closes the dwelling questions.
                new Rule((EState)ConstantProvider.c(175), this.HandleDeviceCheck),
                new Rule((EState)ConstantProvider.c(29), this.ReportAvailability),
                new Rule((EState)ConstantProvider.c(51), this.ApplyFlagState),
                // These read the record numbered as the state that ReportFlagState and
                // ReportPageState queue last; HandleVersionCheck is the variant without the
                // stage of c(58), so it answers the shorter branch's c(53).
                new Rule((EState)ConstantProvider.c(52), this.HandleVersionState),
                new Rule((EState)ConstantProvider.c(53), this.HandleVersionCheck),
                new Rule((EState)ConstantProvider.c(60), this.HandleNavigation),
                // Both questions ask record c(74); the second is the fallback of the first.
                new Rule((EState)ConstantProvider.c(97), this.ReportConnectionState),
                new Rule((EState)ConstantProvider.c(98), this.ReportAccessState),
                // The question asks record c(12), which only ReportStartState reads; its matching
                // answer goes to done, as HandleLicenseState does after presetting that answer.
                new Rule((EState)ConstantProvider.c(100), this.ReportStartState),
                new Rule((EState)ConstantProvider.c(128), this.RouteSixthGate),
                // Both questions ask record c(316); nothing in the code ties either rule to
                // either state, so this pairing follows the order the rules are declared in.
                new Rule((EState)ConstantProvider.c(147), this.CompleteSixthStage),
                new Rule((EState)ConstantProvider.c(148), this.HandleResultCode),
                new Rule((EState)ConstantProvider.c(142), this.ApplyNinthPanelA),
                new Rule((EState)ConstantProvider.c(143), this.ApplyNinthPanelB),
                new Rule((EState)ConstantProvider.c(144), this.RouteTenthGate),
                new Rule((EState)ConstantProvider.c(145), this.RouteEleventhGate),
                new Rule((EState)ConstantProvider.c(164), this.HandleSkip),
            };
        }

        /// <summary>
        /// The gates of c(137), c(138) and c(139): like the eighteenth to twentieth gates, one
        /// state when record c(239) is at c(1), nothing otherwise (InstallStepHandler's
        /// ApplyRule24 to ApplyRule26).
        /// </summary>
        private void RouteTwentyFirstGate(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(239), (FieldFlags)ConstantProvider.c(1)))
            {
                tracker.AddState((EState)ConstantProvider.c(403));
            }
        }

        private void RouteTwentySecondGate(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(239), (FieldFlags)ConstantProvider.c(1)))
            {
                tracker.AddState((EState)ConstantProvider.c(405));
            }
        }

        private void RouteTwentyThirdGate(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(239), (FieldFlags)ConstantProvider.c(1)))
            {
                tracker.AddState((EState)ConstantProvider.c(406));
            }
        }
    }
}
