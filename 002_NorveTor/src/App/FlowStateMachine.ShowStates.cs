using NorveTor.Internal;

namespace App
{
    internal partial class FlowStateMachine : StepBase
    {
        private void Start(StateTracker tracker)
        {
            // The array is sized by one constant but only two slots are filled here, so any other
            // slot keeps the default EState value and is part of what ContainsAll checks.
            EState[] refreshStates = new EState[ConstantProvider.c(3)];
            refreshStates[ConstantProvider.c(1)] = (EState)ConstantProvider.c(628);
            refreshStates[ConstantProvider.c(2)] = (EState)ConstantProvider.c(626);
            // The checks below run in order and the first match wins. A tracker that holds both
            // refresh states goes straight to target resolution, even if the later marker states
            // are also tracked.
            if (tracker.ContainsAll(refreshStates))
            {
                this.ResolveInstallTarget(tracker);
                return;
            }
            // Under this marker, two settings of the mode record, or one flag on the other record,
            // route to the home step. Anything else closes the flow.
            if (tracker.IsTracked((EState)ConstantProvider.c(588)))
            {
                FieldFlags mode = this.Session.GetFieldKind((RecordState)ConstantProvider.c(509));
                FieldFlags[] homeModes = new FieldFlags[ConstantProvider.c(3)];
                homeModes[ConstantProvider.c(1)] = (FieldFlags)ConstantProvider.c(3);
                homeModes[ConstantProvider.c(2)] = (FieldFlags)ConstantProvider.c(8);
                if (StateExtensions.IsOneOf(mode, homeModes) || this.Session.HasFieldKind((RecordState)ConstantProvider.c(434), (FieldFlags)ConstantProvider.c(2)))
                {
                    this.ShowHome(tracker);
                    return;
                }
                this.Finish(tracker);
                return;
            }
            if (tracker.IsTracked((EState)ConstantProvider.c(589)))
            {
                this.ShowHome(tracker);
                return;
            }
            if (tracker.IsTracked((EState)ConstantProvider.c(590)))
            {
                tracker.AddState((EState)ConstantProvider.c(637));
                tracker.AddState((EState)ConstantProvider.c(638));
                this.EvaluatePrimaryFlags(tracker);
                return;
            }
            // Without this marker none of the branches above matched, so the tracker is left
            // unchanged.
            if (!tracker.IsTracked((EState)ConstantProvider.c(639)))
            {
                return;
            }
            // This branch and the fallback below add the same two state pairs as ShowHome, but
            // with the condition reversed. It also never calls EvaluatePrimaryFlags.
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(470), (FieldFlags)ConstantProvider.c(3)))
            {
                tracker.AddState((EState)ConstantProvider.c(640));
                tracker.AddState((EState)ConstantProvider.c(525));
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(637));
            tracker.AddState((EState)ConstantProvider.c(638));
        }

        private void ShowHome(StateTracker tracker)
        {
            // The same record and the same pair of states are used in Start, but the flag tested
            // here is a different one. Keep the two methods in step when changing either.
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(470), (FieldFlags)ConstantProvider.c(2)))
            {
                tracker.AddState((EState)ConstantProvider.c(637));
                tracker.AddState((EState)ConstantProvider.c(638));
                this.EvaluatePrimaryFlags(tracker);
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(640));
            tracker.AddState((EState)ConstantProvider.c(525));
        }

        private void ShowLegal(StateTracker tracker)
        {
            FieldFlags status = this.Session.GetFieldKind((RecordState)ConstantProvider.c(641));
            FieldFlags[] statuses = new FieldFlags[ConstantProvider.c(3)];
            statuses[ConstantProvider.c(1)] = (FieldFlags)ConstantProvider.c(3);
            statuses[ConstantProvider.c(2)] = (FieldFlags)ConstantProvider.c(5);
            // Matching either listed status skips the confirmation states. State 522 is added on
            // both paths.
            if (StateExtensions.IsOneOf(status, statuses))
            {
                tracker.AddState((EState)ConstantProvider.c(360));
            }
            else
            {
                tracker.AddState((EState)ConstantProvider.c(642));
                // This extra state is only considered when the status did not match.
                if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(129), (FieldFlags)ConstantProvider.c(3)))
                {
                    tracker.AddState((EState)ConstantProvider.c(631));
                }
            }
            tracker.AddState((EState)ConstantProvider.c(522));
        }

        private void ShowLicense(StateTracker tracker)
        {
            FieldFlags status = this.Session.GetFieldKind((RecordState)ConstantProvider.c(549));
            FieldFlags[] statuses = new FieldFlags[ConstantProvider.c(3)];
            statuses[ConstantProvider.c(1)] = (FieldFlags)ConstantProvider.c(3);
            statuses[ConstantProvider.c(2)] = (FieldFlags)ConstantProvider.c(5);
            // Unlike ShowLegal, state 642 is never added here. On a status mismatch the only
            // possible addition is the conditional state.
            if (StateExtensions.IsOneOf(status, statuses))
            {
                tracker.AddState((EState)ConstantProvider.c(360));
            }
            else if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(129), (FieldFlags)ConstantProvider.c(3)))
            {
                tracker.AddState((EState)ConstantProvider.c(631));
            }
            tracker.AddState((EState)ConstantProvider.c(522));
        }

        private void ShowIntro(StateTracker tracker)
        {
            // The intro state is added only when the flag is absent. The options step always runs
            // afterwards.
            if (!this.Session.HasFieldKind((RecordState)ConstantProvider.c(635), (FieldFlags)ConstantProvider.c(2)))
            {
                tracker.AddState((EState)ConstantProvider.c(643));
            }
            this.ShowOptions(tracker);
        }

        private void ShowOptions(StateTracker tracker)
        {
            // If either record has the flag, the flow stops at state 566 and does not finish.
            // Otherwise it finishes straight away.
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(464), (FieldFlags)ConstantProvider.c(2)) || this.Session.HasFieldKind((RecordState)ConstantProvider.c(465), (FieldFlags)ConstantProvider.c(2)))
            {
                tracker.AddState((EState)ConstantProvider.c(566));
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(644));
            this.Finish(tracker);
        }

        /// <summary>
        /// This is the shared exit step. It adds state 518 and nothing else, so several paths can
        /// call it.
        /// </summary>
        private void Finish(StateTracker tracker)
        {
            tracker.AddState((EState)ConstantProvider.c(518));
        }

        private void ShowSummary(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(645), (FieldFlags)ConstantProvider.c(2)))
            {
                tracker.AddState((EState)ConstantProvider.c(563));
                return;
            }
            this.Finish(tracker);
        }

        private void ShowWarning(StateTracker tracker)
        {
            FieldFlags flags = this.Session.GetFieldKind((RecordState)ConstantProvider.c(646));
            // Both flag bits are tested on their own, so both extra states can be added. State 567
            // is always appended last.
            if (flags.HasFlag((FieldFlags)ConstantProvider.c(2)))
            {
                tracker.AddState((EState)ConstantProvider.c(644));
            }
            if (flags.HasFlag((FieldFlags)ConstantProvider.c(3)))
            {
                tracker.AddState((EState)ConstantProvider.c(647));
            }
            tracker.AddState((EState)ConstantProvider.c(567));
        }

        private void ShowProgress(StateTracker tracker)
        {
            FieldFlags flags = this.Session.GetFieldKind((RecordState)ConstantProvider.c(543));
            // A value that passes this test also passes the next one, so it adds both 648 and 649.
            if (flags == (FieldFlags)ConstantProvider.c(3))
            {
                tracker.AddState((EState)ConstantProvider.c(648));
            }
            if (flags == (FieldFlags)ConstantProvider.c(3) || flags == (FieldFlags)ConstantProvider.c(5))
            {
                tracker.AddState((EState)ConstantProvider.c(649));
            }
            tracker.AddState((EState)ConstantProvider.c(650));
            tracker.AddState((EState)ConstantProvider.c(651));
            tracker.AddState((EState)ConstantProvider.c(568));
        }

        private void ShowSetupNotice(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(652), (FieldFlags)ConstantProvider.c(2)))
            {
                tracker.AddState((EState)ConstantProvider.c(653));
            }
            tracker.AddState((EState)ConstantProvider.c(9));
            this.Finish(tracker);
        }

        private void ShowRestart(StateTracker tracker)
        {
            // State 626 is removed first, so the refresh pair that Start checks for is no longer
            // complete while this step runs. Only the last branch adds 628 back.
            tracker.RemoveState((EState)ConstantProvider.c(626));
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(434), (FieldFlags)ConstantProvider.c(2)))
            {
                this.ShowFailure(tracker);
                return;
            }
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(129), (FieldFlags)ConstantProvider.c(5)))
            {
                tracker.AddState((EState)ConstantProvider.c(591));
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(628));
            tracker.AddState((EState)ConstantProvider.c(564));
        }

        private void NavigateTo(StateTracker tracker)
        {
            FieldFlags mode = this.Session.GetFieldKind((RecordState)ConstantProvider.c(249));
            // The switch works on the offset from c(2): a mode equal to c(2) gives case 0, and
            // c(2)+1 and c(2)+3 give cases 1 and 3. Any other offset, including a negative one,
            // does nothing.
            switch ((int)mode - ConstantProvider.c(2))
            {
                case 0:
                    this.ApplyState(tracker, (EState)ConstantProvider.c(101));
                    break;
                case 1:
                case 3:
                    // State 628 is removed before the prompt adds 626. This means the prompt does
                    // not leave both refresh states tracked at once.
                    tracker.RemoveState((EState)ConstantProvider.c(628));
                    this.ShowInstallPrompt(tracker);
                    break;
            }
        }

        /// <summary>
        /// When no state is passed, the default EState.Q93_CF_DP is added.
        /// </summary>
        private void ApplyState(StateTracker tracker, EState state = EState.Q93_CF_DP) => tracker.AddState(state);

        private void ShowInstallPrompt(StateTracker tracker)
        {
            // The answer for state 250 is recorded before the branching, so every path below keeps
            // it.
            tracker.AddState((EState)ConstantProvider.c(626));
            tracker.AddWithResult((EState)ConstantProvider.c(250), new QuestionView.Answer()
            {
                Id = (FieldFlags)ConstantProvider.c(2)
            });
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(249), (FieldFlags)ConstantProvider.c(3)))
            {
                if (this.Session.State.CanSave())
                {
                    // The offset is accepted only when it lies between 0 and c(2), inclusive. For
                    // example, a value of c(2)+1 gives offset 1 and is accepted, while a value
                    // below c(2) gives a negative offset and picks the alternative state.
                    int offset = (int)this.Session.GetFieldKind((RecordState)ConstantProvider.c(20)) - ConstantProvider.c(2);
                    if (offset < 0 || offset > ConstantProvider.c(2))
                    {
                        tracker.AddState((EState)ConstantProvider.c(570));
                        return;
                    }
                    tracker.AddState((EState)ConstantProvider.c(111));
                    return;
                }
                tracker.AddState((EState)ConstantProvider.c(569));
                return;
            }
            // This repeats the range check above, but only for the mode that failed the first flag
            // test, and it leads to different target states.
            if (this.Session.State.CanSave())
            {
                int offset = (int)this.Session.GetFieldKind((RecordState)ConstantProvider.c(20)) - ConstantProvider.c(2);
                if (offset < 0 || offset > ConstantProvider.c(2))
                {
                    tracker.AddState((EState)ConstantProvider.c(572));
                    return;
                }
                tracker.AddState((EState)ConstantProvider.c(114));
                return;
            }
            // This is reached only when the CanSave check fails. State 571 is the fallback when the
            // record does not carry the flag.
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(20), (FieldFlags)ConstantProvider.c(2)))
            {
                this.ShowErrorPage(tracker);
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(571));
        }

        private void ShowErrorPage(StateTracker tracker)
        {
            FieldFlags flags = this.Session.GetFieldKind((RecordState)ConstantProvider.c(15));
            // Any one of the three flag bits is enough to choose state 114.
            if (flags.HasFlag((FieldFlags)ConstantProvider.c(2)) || flags.HasFlag((FieldFlags)ConstantProvider.c(3)) || flags.HasFlag((FieldFlags)ConstantProvider.c(5)))
            {
                tracker.AddState((EState)ConstantProvider.c(114));
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(41));
        }

        private void ShowFailure(StateTracker tracker)
        {
            tracker.AddState((EState)ConstantProvider.c(588));
            tracker.AddState((EState)ConstantProvider.c(247));
        }

        private void ShowInfo(StateTracker tracker)
        {
            // ShowInfo, ShowLoading and ShowCancel all fall back to ShowRestart. They differ only
            // in which flag they test and what they add when it is set.
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(249), (FieldFlags)ConstantProvider.c(3)))
            {
                tracker.AddState((EState)ConstantProvider.c(111));
                return;
            }
            this.ShowRestart(tracker);
        }

        private void ShowLoading(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(249), (FieldFlags)ConstantProvider.c(5)))
            {
                this.ShowErrorPage(tracker);
                return;
            }
            this.ShowRestart(tracker);
        }

        private void ShowCancel(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(249), (FieldFlags)ConstantProvider.c(5)))
            {
                tracker.AddState((EState)ConstantProvider.c(114));
                return;
            }
            this.ShowRestart(tracker);
        }

        private void ShowDialog(StateTracker tracker)
        {
            string scanned = this.Session.GetState((RecordState)ConstantProvider.c(194)).FirstText;
            // Comparing strings with == tolerates null, so the resource match is checked first and
            // a missing scan is then handled separately.
            if (scanned == StringResources.a(16381))
            {
                // A match records answer c(3) for state 519 and adds state 202 with no answer.
                tracker.AddWithResult((EState)ConstantProvider.c(519), new QuestionView.Answer()
                {
                    Id = (FieldFlags)ConstantProvider.c(3)
                });
                tracker.AddState((EState)ConstantProvider.c(202));
                return;
            }
            if (scanned == null)
            {
                // If nothing was scanned, state 519 is added without an answer, so no follow-up
                // states are queued.
                tracker.AddState((EState)ConstantProvider.c(519));
                return;
            }
            tracker.AddWithResult((EState)ConstantProvider.c(519), new QuestionView.Answer()
            {
                Id = (FieldFlags)ConstantProvider.c(2)
            });
            tracker.AddWithResult((EState)ConstantProvider.c(202), new QuestionView.Answer()
            {
                Id = (FieldFlags)ConstantProvider.c(2)
            });
            tracker.AddState((EState)ConstantProvider.c(520));
        }

        private void ShowDone(StateTracker tracker)
        {
            FieldFlags mode = this.Session.GetFieldKind((RecordState)ConstantProvider.c(509));
            // Offsets 0 and 3 open the scan dialog, 1 records the default answer and adds 199, and
            // 2 deliberately adds nothing. Other modes fall through to the checks below.
            switch ((int)mode - ConstantProvider.c(2))
            {
                case 0:
                case 3:
                    this.ShowDialog(tracker);
                    return;
                case 1:
                    tracker.AddWithResult((EState)ConstantProvider.c(250), new QuestionView.Answer()
                    {
                        Id = (FieldFlags)ConstantProvider.c(2)
                    });
                    tracker.AddState((EState)ConstantProvider.c(199));
                    return;
                case 2:
                    return;
            }
            if ((int)mode == ConstantProvider.c(7))
            {
                // Answer c(5) is chosen only when the first record has its flag and the second
                // record lacks its own. Every other combination records answer c(3).
                if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(2), (FieldFlags)ConstantProvider.c(3)) && !this.Session.HasFieldKind((RecordState)ConstantProvider.c(234), (FieldFlags)ConstantProvider.c(7)))
                {
                    tracker.AddWithResult((EState)ConstantProvider.c(250), new QuestionView.Answer()
                    {
                        Id = (FieldFlags)ConstantProvider.c(5)
                    });
                }
                else
                {
                    tracker.AddWithResult((EState)ConstantProvider.c(250), new QuestionView.Answer()
                    {
                        Id = (FieldFlags)ConstantProvider.c(3)
                    });
                }
                // Both answer variants then go through the same phase report.
                this.ReportPhaseWithDefaults(tracker, (EState)ConstantProvider.c(516), (EState)ConstantProvider.c(517));
                return;
            }
            // This repeats the offset-1 case. It matches only if c(8) is not one of the offsets
            // the switch above already handled.
            if ((int)mode == ConstantProvider.c(8))
            {
                tracker.AddWithResult((EState)ConstantProvider.c(250), new QuestionView.Answer()
                {
                    Id = (FieldFlags)ConstantProvider.c(2)
                });
                tracker.AddState((EState)ConstantProvider.c(199));
            }
        }
    }
}
