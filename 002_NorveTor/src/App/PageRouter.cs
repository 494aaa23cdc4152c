using System.Collections.Generic;
using NorveTor.Internal;

namespace App
{
    /// <summary>
    /// The dwelling questionnaire (ServicesPage, Menu_Logement): the questions c(171) to c(175)
    /// and c(432) (list, works, source, diagnostic, conception, building), the chain that
    /// RecapPage rebuilds when one of its answers is tapped. InstallStateMachine asks the same questions
    /// before chapter 4; here the questionnaire ends after the conception question.
    /// </summary>
    internal class PageRouter : StepBase
    {
        /// <summary>
        /// The same chapter as InstallStateMachine, whose opening these questions are.
        /// </summary>
        public override int GetOrder()
        {
            return ConstantProvider.c(5);
        }

        protected override void ResolveStart(StateTracker tracker)
        {
            tracker.AddState((EState)ConstantProvider.c(171));
        }

        /// <summary>
        /// InstallStepHandler's rules for these states (InstallStepHandler.cs:35-53). c(175) has
        /// no rule, so its answer ends the questionnaire.
        /// </summary>
        protected override List<Rule> BuildRules()
        {
            return new List<Rule>
            {
                new Rule((EState)ConstantProvider.c(171), this.HandleDrawing),
                new Rule((EState)ConstantProvider.c(172), this.HandleTutorialInfo),
                new Rule((EState)ConstantProvider.c(173), tracker => tracker.AddState((EState)ConstantProvider.c(174))),
                new Rule((EState)ConstantProvider.c(174), tracker => tracker.AddState((EState)ConstantProvider.c(175))),
            };
        }
    }
}
