/*
 * Helpers for moving answered states into a ProjectReport and for saving responses. CollectStates
 * goes through a child tracker's states and splits them into two groups. States without a result
 * are returned in a new tracker seeded with the child's high states. Answered states are stored in
 * the report as read-only questions and appended to lastQ. SaveResponses sends only the questions
 * answered after firstPass, along with the navigation depth.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using NorveTor.Internal;
using P42.Utils;

namespace App
{
    class QuestionPageHelper
    {
        /// <summary>
        /// lastQ is changed in place, and the Contains check keeps the same question from being
        /// appended twice.
        /// </summary>
        public static StateTracker CollectStates(ProjectReport diagFlux, StateTracker childFlux, ref List<FormFactory.Question> lastQ)
        {
            List<EState> list = childFlux.GetStates(false);
            StateTracker r = new StateTracker(childFlux.GetHighStates().ToArray());

            foreach (var item in list)
            {
                QuestionView.Answer? cgh = childFlux.GetResult(item);
                if (!cgh.HasValue)
                {
                    // States with no result stay pending in the returned tracker.
                    r.AddState(item);
                    continue;
                }

                QuestionView.Answer mee = cgh.Value;
                QuestionView dnx = QuestionView.Create(item, diagFlux, null);
                // An answer with Id 0 and no FirstText counts as empty, so the report resolves it
                // from the question's kind. If it is still unset, the state is dropped: it is
                // neither returned nor stored.
                if (mee.Id == 0 && mee.FirstText == null)
                {
                    mee = diagFlux.ResolveState(item, dnx.GetKind());
                    if (mee.IsUnset())
                        continue;
                }
                dnx.questionData.IsReadOnly = true;

                // Built before StoreState so the stored answer carries its text.
                mee.ThirdText = diagFlux.BuildAnswerText(dnx.questionData, mee);
                diagFlux.StoreState(dnx.questionData.Kind, mee, false);

                if (!lastQ.Contains(dnx.questionData))
                {
                    lastQ.Add(dnx.questionData);
                }
            }

            return r;
        }

        internal static void SaveResponses(ContentPage ui, QuestionStep parent, List<FormFactory.Question> last, List<FormFactory.Question> firstPass)
        {
            // A null or empty list sends nothing.
            if (last.IsNullOrEmpty())
            {
                return;
            }

            var lasts = firstPass;
            if (lasts != null)
            {
                if (!(firstPass.Count() == 0))
                {
                    FormFactory.Question lastQ = firstPass.LastOrDefault();
                    // For example, if last is [A,B,C,D] and firstPass ends with B, then
                    // LastIndexOf gives 1 and lastIndex is 2, so only C and D are kept. If B is
                    // missing from last, lastIndex is 0 and the whole list is kept.
                    int lastIndex = last.LastIndexOf(lastQ) + 1;
                    last = last.GetRange(lastIndex, last.Count - lastIndex);
                }
            }

            // With three pages on the stack, navSize is 2.
            int navSize = (ui.Navigation.NavigationStack.Count) - 1;

            MainApp.GetCurrentDossierClient().setReponses(parent, last, navSize);
        }
    }
}
