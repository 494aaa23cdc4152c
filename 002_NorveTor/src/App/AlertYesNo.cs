using System;
using System.Threading.Tasks;
using NorveTor.Xaml;

namespace App
{
    /// <summary>
    /// Asks yes or no before an answer's callback runs: QuestionFlow.RunStepAsync shows the
    /// confirmation popups of a changed answer and runs the callback once it is confirmed, or at
    /// once when nothing is to be confirmed.
    /// </summary>
    internal static class AlertYesNo
    {
        /// <summary>
        /// False only when the callback ran and the step could not go on; a popup still open or
        /// declined leaves the page as it is.
        /// </summary>
        public static async Task<bool> Construct(QuestionsBasePage page, QuestionStep step, QuestionView view, Func<bool> callback)
        {
            bool goesOn = true;
            await QuestionFlow.RunStepAsync(page, step, view, () => goesOn = callback());
            return goesOn;
        }
    }
}
