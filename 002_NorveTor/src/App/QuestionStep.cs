/*
 * An abstract base for one step of a question flow. It holds the session report, the current state
 * and a skip flag. Subclasses supply the step's order and how the next states are resolved. Filter
 * and CanAdvance default to passing everything through.
 */
using NorveTor.Internal;

namespace App
{
    public abstract class QuestionStep
    {
        public ProjectReport Session;

        public EState State;

        public bool IsSkippable;

        public abstract int GetOrder();

        public abstract StateTracker ResolveNext(StateTracker flow);

        public virtual StateTracker Filter(StateTracker flow)
        {
            return flow;
        }

        public virtual bool CanAdvance()
        {
            return true;
        }

        /// <summary>
        /// Clears the skip flag and sets State to the no-target marker c(706).
        /// </summary>
        public void Reset()
        {
            IsSkippable = false;
            State = (EState)ConstantProvider.c(706);
        }

        /// <summary>
        /// Only the flow's high states are copied into the new tracker; all other states are left
        /// out.
        /// </summary>
        protected StateTracker ExpandStates(StateTracker flow)
        {
            StateTracker route = new StateTracker();

            foreach (EState item in flow.GetHighStates())
            {
                route.AddState(item);
            }

            return route;
        }
    }
}
