/*
 * Keeps an ordered list of states and a separate map of answers per state, and tests that list
 * against given sequences or numeric thresholds. Only AddWithResult writes answers, and clearing
 * or removing from the list leaves them in place, so a state answered once still counts as
 * answered when it is added again. The first list entry serves as the current state.
 */
using System;
using System.Collections.Generic;
using NorveTor.Internal;

namespace App
{
    public class StateTracker
    {
        private List<EState> stateList = new List<EState>();
        private Dictionary<EState, QuestionView.Answer> answers = new Dictionary<EState, QuestionView.Answer>();

        public StateTracker()
        {
        }

        public StateTracker(EState initialEtat)
        {
            SetState(initialEtat);
        }

        public StateTracker(EState[] initialEtat)
        {
            SetStates(initialEtat);
        }

        public void SetState(EState state)
        {
            stateList.Clear();
            AddState(state);
        }

        public void SetStates(EState[] state)
        {
            stateList.Clear();
            AddStates(state);
        }

        /// <summary>
        /// True only when the state is listed and has no recorded answer.
        /// </summary>
        public bool IsTracked(EState etat)
        {
            if (stateList.Contains(etat))
                return !answers.ContainsKey(etat);

            return false;
        }

        /// <summary>
        /// Returns true as soon as any one of the given states is tracked, not only when all are;
        /// no arguments gives false.
        /// </summary>
        public bool ContainsAll(params EState[] etatParam)
        {
            foreach (var etat in etatParam)
                if (IsTracked(etat))
                    return true;

            return false;
        }

        public bool MatchesSequence(params EState[] states)
        {
            // If states is longer than stateList this returns false, as MatchesExactly does.
            for (int i = 0; i < states.Length; i++)
            {
                if (i >= stateList.Count)
                    return false;

                if (stateList[i] != states[i])
                {
                    return false;
                }
            }
            return stateList.Count == states.Length;
        }

        public void AddState(EState state)
        {
            stateList.Add(state);
        }

        public void AddStates(EState[] state)
        {
            stateList.AddRange(state);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if this state already has an answer, and by then
        /// the state has already been appended to the list.
        /// </summary>
        public void AddWithResult(EState state, QuestionView.Answer answer)
        {
            stateList.Add(state);
            answers.Add(state, answer);
        }

        /// <summary>
        /// List.Remove drops only the first occurrence, and any recorded answer stays.
        /// </summary>
        public void RemoveState(EState state)
        {
            stateList.Remove(state);
        }

        public System.Nullable<QuestionView.Answer> GetResult(EState state)
        {
            QuestionView.Answer answer;
            if (answers.TryGetValue(state, out answer))
                return answer;

            return null;
        }

        /// <summary>
        /// Returns true only when the list is empty.
        /// </summary>
        public bool HasSingleState()
        {
            return stateList.Count == 0;
        }

        /// <summary>
        /// Compares the arguments with the head of the list, so extra list entries after them are
        /// ignored. Example: list [A, B, C] matches (A, B) but fails (A, C) at index 1, and (A, B,
        /// C, D) fails when i reaches 3.
        /// </summary>
        public bool StartsWithStates(params EState[] etatParam)
        {
            int i = 0;
            foreach (var etat in etatParam)
            {
                if (i >= stateList.Count)
                    return false;

                if (stateList[i] != etat)
                    return false;

                i++;
            }

            return i == etatParam.Length;
        }

        /// <summary>
        /// Walks both sequences from the end: list [A, B, C] with (B, C) checks C against C at i =
        /// 0, then B against B at i = 1, giving true; more arguments than list entries gives false.
        /// </summary>
        public bool EndsWithStates(params EState[] etatParam)
        {
            int i = 0;
            foreach (var etat in etatParam)
            {
                if (i >= stateList.Count)
                    return false;

                if (stateList[stateList.Count - i - 1] != etatParam[etatParam.Length - i - 1])
                    return false;

                i++;
            }

            return i == etatParam.Length;
        }

        public bool MatchesExactly(params EState[] states)
        {
            for (int i = 0; i < states.Length; i++)
            {
                if (i >= stateList.Count)
                    return false;

                if (stateList[i] != states[i])
                {
                    return false;
                }
            }
            return stateList.Count == states.Length;
        }

        /// <summary>
        /// An empty list yields a fixed fallback value instead of throwing.
        /// </summary>
        public EState GetCurrentState()
        {
            if (stateList.Count <= 0)
                return (EState)ConstantProvider.c(706);

            return stateList[0];
        }

        /// <summary>
        /// With filter true every state is copied; otherwise only states numerically below the
        /// threshold are kept. Either way the caller gets a new list it can change without touching
        /// the tracker.
        /// </summary>
        public List<EState> GetStates(bool filter = false)
        {
            List<EState> copy = new List<EState>();

            foreach (var state in stateList)
            {
                if (filter || (int)state < ConstantProvider.c(902))
                    copy.Add(state);
            }

            return copy;
        }

        /// <summary>
        /// Uses a strict comparison against the same threshold as GetStates.
        /// </summary>
        public List<EState> GetHighStates()
        {
            List<EState> copy = new List<EState>();

            foreach (var state in stateList)
            {
                if ((int)state > ConstantProvider.c(902))
                    copy.Add(state);
            }

            return copy;
        }

        public bool CurrentExceedsLimit()
        {
            return (int)GetCurrentState() == ConstantProvider.c(435);
        }

        public bool CurrentExceedsLowerLimit()
        {
            EState current = GetCurrentState();
            // Both bounds of the range are inclusive.
            return (int)current >= ConstantProvider.c(449) && (int)current <= ConstantProvider.c(450);
        }
        
        public bool IsCurrentNone()
        {
            return (int)GetCurrentState() == ConstantProvider.c(557);
        }

        /// <summary>
        /// True when every state kept by GetStates(false) has an answer, also when none are kept;
        /// the loop stops at the first state without one.
        /// </summary>
        public bool HasAnsweredState()
        {
            bool hasAnsweredState = true;

            foreach (var state in GetStates(false))
            {
                System.Nullable<QuestionView.Answer> answer = GetResult(state);

                if (!answer.HasValue)
                {
                    hasAnsweredState = false;
                    break;
                }
            }

            return hasAnsweredState;
        }
    }
}
