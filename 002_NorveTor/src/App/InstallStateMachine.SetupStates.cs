using NorveTor.Internal;
using NorveTor.Public;
using Answer = App.QuestionView.Answer;

namespace App
{
    internal partial class InstallStateMachine : StepBase
    {
        private void SelectStateFromSetting(StateTracker tracker, EState matchingState, EState otherState)
        {
            // Compares the live setting with the value saved on the record; when nothing was saved
            // yet, the matching state is chosen, so a record that has never stored this setting is
            // treated as unchanged.
            string currentValue = Session.GetDefaultLabel();
            string storedValue = Session.GetFieldText((RecordState)ConstantProvider.Get(360));
            // Both sides get the same substring replacement before comparing, so values that
            // differ only by that substring count as equal. currentValue is dereferenced here
            // without a null check, so a null from GetDefaultLabel throws once storedValue is non-null.
            if (storedValue == null
                || storedValue.Replace(StringResources.Get(15423), StringResources.Get(15421)) == currentValue.Replace(StringResources.Get(15423), StringResources.Get(15421)))
            {
                tracker.AddState(matchingState);
                return;
            }
            tracker.AddState(otherState);
        }

        /// <summary>
        /// Queues the default answers for the first setup path. It is identical to the second setup
        /// except for the final state, which is 328 here and 325 there, so an edit to the shared
        /// lines should be made in both.
        /// </summary>
        private void AdvanceFirstSetup(StateTracker tracker)
        {
            // The order of AddWithResult calls is the order the steps are queued, so reordering
            // these lines changes the step order.
            tracker.AddWithResult((EState)ConstantProvider.Get(65), new Answer { Id = (FieldFlags)ConstantProvider.Get(2) });
            tracker.AddWithResult((EState)ConstantProvider.Get(147), new Answer { Id = (FieldFlags)ConstantProvider.Get(2) });
            tracker.AddWithResult((EState)ConstantProvider.Get(140), new Answer { Id = (FieldFlags)ConstantProvider.Get(2) });
            tracker.AddWithResult((EState)ConstantProvider.Get(361), new Answer { FirstText = StringResources.Get(16381) });
            tracker.AddWithResult((EState)ConstantProvider.Get(162), new Answer
            {
                Id = (FieldFlags)ConstantProvider.Get(3),
                FirstText = Session.GetFieldText((RecordState)ConstantProvider.Get(102))
            });
            tracker.AddWithResult((EState)ConstantProvider.Get(248), new Answer { Id = (FieldFlags)ConstantProvider.Get(2) });
            tracker.AddWithResult((EState)ConstantProvider.Get(180), new Answer { FirstText = StringResources.Get(16373) });
            tracker.AddWithResult((EState)ConstantProvider.Get(339), new Answer());
            tracker.AddWithResult((EState)ConstantProvider.Get(341), new Answer());
            tracker.AddWithResult((EState)ConstantProvider.Get(338), new Answer());
            tracker.AddWithResult((EState)ConstantProvider.Get(328), new Answer { Id = (FieldFlags)ConstantProvider.Get(2) });
        }

        private void AdvanceSecondSetup(StateTracker tracker)
        {
            tracker.AddWithResult((EState)ConstantProvider.Get(65), new Answer { Id = (FieldFlags)ConstantProvider.Get(2) });
            tracker.AddWithResult((EState)ConstantProvider.Get(147), new Answer { Id = (FieldFlags)ConstantProvider.Get(2) });
            tracker.AddWithResult((EState)ConstantProvider.Get(140), new Answer { Id = (FieldFlags)ConstantProvider.Get(2) });
            tracker.AddWithResult((EState)ConstantProvider.Get(361), new Answer { FirstText = StringResources.Get(16381) });
            tracker.AddWithResult((EState)ConstantProvider.Get(162), new Answer
            {
                Id = (FieldFlags)ConstantProvider.Get(3),
                FirstText = Session.GetFieldText((RecordState)ConstantProvider.Get(102))
            });
            tracker.AddWithResult((EState)ConstantProvider.Get(248), new Answer { Id = (FieldFlags)ConstantProvider.Get(2) });
            tracker.AddWithResult((EState)ConstantProvider.Get(180), new Answer { FirstText = StringResources.Get(16373) });
            tracker.AddWithResult((EState)ConstantProvider.Get(339), new Answer());
            tracker.AddWithResult((EState)ConstantProvider.Get(341), new Answer());
            tracker.AddWithResult((EState)ConstantProvider.Get(338), new Answer());
            tracker.AddWithResult((EState)ConstantProvider.Get(325), new Answer { Id = (FieldFlags)ConstantProvider.Get(2) });
        }

        private void AdvanceThirdSetup(StateTracker tracker)
        {
            tracker.AddWithResult((EState)ConstantProvider.Get(65), new Answer { Id = (FieldFlags)ConstantProvider.Get(5) });
            tracker.AddWithResult((EState)ConstantProvider.Get(268), new Answer { FirstText = StringResources.Get(16373) });
            tracker.AddWithResult((EState)ConstantProvider.Get(75), new Answer { Id = (FieldFlags)ConstantProvider.Get(2) });
            tracker.AddWithResult((EState)ConstantProvider.Get(76), new Answer { Id = (FieldFlags)ConstantProvider.Get(2) });
            tracker.AddWithResult((EState)ConstantProvider.Get(271), new Answer { FirstText = StringResources.Get(15446) });
            tracker.AddWithResult((EState)ConstantProvider.Get(272), new Answer { Id = (FieldFlags)ConstantProvider.Get(2) });
            tracker.AddWithResult((EState)ConstantProvider.Get(269), new Answer
            {
                Id = (FieldFlags)ConstantProvider.Get(2),
                FirstText = Session.GetFieldText((RecordState)ConstantProvider.Get(3))
            });
            tracker.AddWithResult((EState)ConstantProvider.Get(270), new Answer { FirstText = StringResources.Get(15368) });
            tracker.AddWithResult((EState)ConstantProvider.Get(140), new Answer { Id = (FieldFlags)ConstantProvider.Get(5) });
            // The shared block is added in the middle of this sequence rather than at the end, so
            // its states are queued after the first nine entries here and before the rest. The
            // flag controls whether state 274 is included.
            SetStateWithFlag(tracker, ConstantProvider.Get(1) != 0);
            tracker.AddWithResult((EState)ConstantProvider.Get(361), new Answer { FirstText = StringResources.Get(16381) });
            tracker.AddWithResult((EState)ConstantProvider.Get(141), new Answer { Id = (FieldFlags)ConstantProvider.Get(3) });
            tracker.AddWithResult((EState)ConstantProvider.Get(248), new Answer { Id = (FieldFlags)ConstantProvider.Get(5) });
            tracker.AddWithResult((EState)ConstantProvider.Get(180), new Answer { FirstText = StringResources.Get(15446) });
        }

        /// <summary>
        /// Queues a fixed common block of answered states. The optional state is queued only when
        /// flag is true, and the default of true means callers that omit the argument get it.
        /// </summary>
        private void SetStateWithFlag(StateTracker tracker, bool flag = true)
        {
            tracker.AddWithResult((EState)ConstantProvider.Get(147), new Answer { Id = (FieldFlags)ConstantProvider.Get(2) });
            tracker.AddWithResult((EState)ConstantProvider.Get(162), new Answer
            {
                Id = (FieldFlags)ConstantProvider.Get(3),
                FirstText = StringResources.Get(15368)
            });
            if (flag)
            {
                tracker.AddWithResult((EState)ConstantProvider.Get(274), new Answer());
            }
            tracker.AddWithResult((EState)ConstantProvider.Get(15), new Answer { FirstText = StringResources.Get(16381) });
            tracker.AddWithResult((EState)ConstantProvider.Get(338), new Answer());
            tracker.AddWithResult((EState)ConstantProvider.Get(339), new Answer());
            tracker.AddWithResult((EState)ConstantProvider.Get(341), new Answer());
        }

        private void SendAvailabilityState(StateTracker tracker)
        {
            // When the record carries the flag, state 196 is skipped and the flow goes straight to
            // 180.
            if (Session.HasFieldKind((RecordState)ConstantProvider.Get(96), (FieldFlags)ConstantProvider.Get(3)))
            {
                tracker.AddState((EState)ConstantProvider.Get(180));
                return;
            }
            tracker.AddState((EState)ConstantProvider.Get(196));
        }

        private void SendPermissionState(StateTracker tracker)
        {
            // The choice depends on whether state 253 was tracked earlier, so this method must run
            // after whatever step could add 253. State 180 is queued on both paths.
            if (tracker.IsTracked((EState)ConstantProvider.Get(253)))
            {
                tracker.AddState((EState)ConstantProvider.Get(362));
            }
            else
            {
                tracker.AddState((EState)ConstantProvider.Get(363));
            }
            tracker.AddState((EState)ConstantProvider.Get(180));
        }

        private void DispatchFirstByPreference(StateTracker tracker)
        {
            // Both dispatch methods use the same preference check; only the fallback when the flag
            // is absent differs.
            if (Session.HasFieldKind((RecordState)ConstantProvider.Get(364), (FieldFlags)ConstantProvider.Get(2)))
            {
                DoNothing(tracker);
                return;
            }
            DoNothing(tracker);
        }

        private void ReportOutcomeCode(StateTracker tracker)
        {
            // A set flag queues two states in order, 365 and then 113; otherwise only 112 is
            // queued.
            if (Session.HasFieldKind((RecordState)ConstantProvider.Get(229), (FieldFlags)ConstantProvider.Get(1)))
            {
                tracker.AddState((EState)ConstantProvider.Get(365));
                tracker.AddState((EState)ConstantProvider.Get(113));
                return;
            }
            tracker.AddState((EState)ConstantProvider.Get(112));
        }

        private void SendDecisionState(StateTracker tracker)
        {
            if (Session.HasFieldKind((RecordState)ConstantProvider.Get(230), (FieldFlags)ConstantProvider.Get(1)))
            {
                tracker.AddState((EState)ConstantProvider.Get(113));
                return;
            }
            tracker.AddState((EState)ConstantProvider.Get(123));
        }

        private void SendFallbackState(StateTracker tracker)
        {
            tracker.AddState((EState)ConstantProvider.Get(123));
        }

        private void ProcessConduitSelection(StateTracker tracker)
        {
            // With no conduit there is nothing to prefill, so the conduit state is queued
            // unanswered. The three follow-up states are prefilled with empty answers only when
            // state 241 was tracked earlier; otherwise they stay open for the user.
            if (Session.PrimaryConduit == null)
            {
                tracker.AddState((EState)ConstantProvider.Get(366));
                if (tracker.IsTracked((EState)ConstantProvider.Get(241)))
                {
                    tracker.AddWithResult((EState)ConstantProvider.Get(324), new Answer());
                    tracker.AddWithResult((EState)ConstantProvider.Get(367), new Answer());
                    tracker.AddWithResult((EState)ConstantProvider.Get(368), new Answer());
                }
                else
                {
                    tracker.AddState((EState)ConstantProvider.Get(324));
                    tracker.AddState((EState)ConstantProvider.Get(367));
                    tracker.AddState((EState)ConstantProvider.Get(368));
                }
                tracker.AddState((EState)ConstantProvider.Get(108));
                return;
            }

            // A conduit exists, so its state is auto-answered. If state 253 is tracked, the
            // remaining states stay unanswered and no designation lookup or check runs.
            tracker.AddWithResult((EState)ConstantProvider.Get(366), new Answer());
            if (tracker.IsTracked((EState)ConstantProvider.Get(253)))
            {
                tracker.AddState((EState)ConstantProvider.Get(324));
                tracker.AddState((EState)ConstantProvider.Get(367));
                tracker.AddState((EState)ConstantProvider.Get(368));
                tracker.AddState((EState)ConstantProvider.Get(108));
                return;
            }

            tracker.AddWithResult((EState)ConstantProvider.Get(324), new Answer());
            tracker.AddWithResult((EState)ConstantProvider.Get(367), new Answer());
            tracker.AddWithResult((EState)ConstantProvider.Get(368), new Answer());
            // The designation is derived from the current conduit, which is non-null on this path.
            // It drives both the answer id for state 108 and the argument passed to the follow-up
            // check.
            Designation designation = DeviceRepository.FindDesignationForProduct(Session.PrimaryConduit.Id);
            tracker.AddWithResult((EState)ConstantProvider.Get(108), new Answer
            {
                Id = (FieldFlags)(designation.isClassD() ? ConstantProvider.Get(2) : ConstantProvider.Get(3))
            });
            // Runs only on the path where every preceding state was auto-answered, so the check
            // always sees 108 already filled.
            ReportFlagState(tracker, designation.isClassW());
        }

        private void ProcessConduitSetup(StateTracker tracker)
        {
            // The setup path queues 370, 356, 371 and 108 unanswered regardless of the conduit;
            // only state 369 is prefilled, and only when a conduit exists.
            if (Session.PrimaryConduit == null)
            {
                tracker.AddState((EState)ConstantProvider.Get(369));
            }
            else
            {
                tracker.AddWithResult((EState)ConstantProvider.Get(369), new Answer());
            }
            tracker.AddState((EState)ConstantProvider.Get(370));
            tracker.AddState((EState)ConstantProvider.Get(356));
            tracker.AddState((EState)ConstantProvider.Get(371));
            tracker.AddState((EState)ConstantProvider.Get(108));
        }

        /// <summary>
        /// Queues the three wrap-up states in a fixed order.
        /// </summary>
        private void SendFinalizeStates(StateTracker tracker)
        {
            tracker.AddState((EState)ConstantProvider.Get(372));
            tracker.AddState((EState)ConstantProvider.Get(373));
            tracker.AddState((EState)ConstantProvider.Get(125));
        }

        private void DispatchSecondByPreference(StateTracker tracker)
        {
            if (Session.HasFieldKind((RecordState)ConstantProvider.Get(364), (FieldFlags)ConstantProvider.Get(2)))
            {
                DoNothing(tracker);
                return;
            }
            SendFinalizeStates(tracker);
        }

        private void ProcessAlternateStatus(StateTracker tracker)
        {
            // A set flag queues two states in order, 375 and then 118; otherwise only 117 is
            // queued.
            if (Session.HasFieldKind((RecordState)ConstantProvider.Get(374), (FieldFlags)ConstantProvider.Get(1)))
            {
                tracker.AddState((EState)ConstantProvider.Get(375));
                tracker.AddState((EState)ConstantProvider.Get(118));
                return;
            }
            tracker.AddState((EState)ConstantProvider.Get(117));
        }
    }
}
