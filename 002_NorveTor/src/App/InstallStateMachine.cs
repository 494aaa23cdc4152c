using NorveTor.Internal;

namespace App
{
    internal partial class InstallStateMachine : StepBase
    {
        private void ValidateEndpoint(StateTracker tracker)
        {
            Session state = this.Session.State;
            // All three endpoint values must be present: a null session state, either empty string
            // or a zero package status sends the tracker back to its fallback state instead of
            // going on.
            if (state == null
                || string.IsNullOrEmpty(state.Label)
                || string.IsNullOrEmpty(state.Hint)
                || (int)state.Mode == 0)
            {
                // SetState replaces the current state rather than queueing one, so any stages
                // still pending are dropped.
                tracker.SetState((EState)ConstantProvider.c(171));
                return;
            }
            // Only checked once the endpoint data is complete; a matching recorded answer sends
            // the flow to its own state before the default one.
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(19), (FieldFlags)ConstantProvider.c(1)))
            {
                tracker.SetState((EState)ConstantProvider.c(175));
                return;
            }
            tracker.SetState((EState)ConstantProvider.c(5));
        }

        private void ProcessPackageStatus(StateTracker tracker)
        {
            FieldFlags status = this.Session.State.Mode;
            FieldFlags[] accepted = new FieldFlags[ConstantProvider.c(3)];
            accepted[ConstantProvider.c(1)] = (FieldFlags)ConstantProvider.c(11);
            accepted[ConstantProvider.c(2)] = (FieldFlags)ConstantProvider.c(8);
            // Only the two accepted statuses set in accepted are checked here; the slot at index
            // zero is left at the default enum value, so that value also counts as accepted.
            if (StateExtensions.IsOneOf<FieldFlags>(status, accepted))
            {
                // The answer is recorded for the stage before ValidateCredentials runs, so the
                // stages it queues follow this one.
                tracker.AddWithResult((EState)ConstantProvider.c(56), new QuestionView.Answer
                {
                    Id = (FieldFlags)ConstantProvider.c(2)
                });
                this.ValidateCredentials(tracker);
                return;
            }
            FieldFlags rights = this.Session.State.Options;
            // The rights are read as bit flags, so both bits, one bit or neither can be set.
            // Exactly one set bit picks a fixed answer and follow-up stage; both or neither add
            // the stage with no preset answer.
            bool hasFirst = rights.HasFlag((FieldFlags)ConstantProvider.c(2));
            bool hasSecond = rights.HasFlag((FieldFlags)ConstantProvider.c(3));
            if (hasFirst && !hasSecond)
            {
                tracker.AddWithResult((EState)ConstantProvider.c(29), new QuestionView.Answer
                {
                    Id = (FieldFlags)ConstantProvider.c(2)
                });
                tracker.AddState((EState)ConstantProvider.c(94));
                return;
            }
            if (hasSecond && !hasFirst)
            {
                tracker.AddWithResult((EState)ConstantProvider.c(29), new QuestionView.Answer
                {
                    Id = (FieldFlags)ConstantProvider.c(3)
                });
                tracker.AddState((EState)ConstantProvider.c(54));
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(29));
        }

        private void ValidateCredentials(StateTracker tracker)
        {
            // All four appliance values must be non-empty for the answer to be preset; if any is
            // missing the stage is queued with no answer, so the installer fills it in and no flag
            // stages are queued.
            if (string.IsNullOrEmpty(this.Session.Appliance.DebitMassiquePn)
                || string.IsNullOrEmpty(this.Session.Appliance.TempFumee)
                || string.IsNullOrEmpty(this.Session.Appliance.TiragePwMin)
                || string.IsNullOrEmpty(this.Session.Appliance.TauxCO2))
            {
                tracker.AddState((EState)ConstantProvider.c(51));
                return;
            }
            tracker.AddWithResult((EState)ConstantProvider.c(51), new QuestionView.Answer
            {
                Id = (FieldFlags)ConstantProvider.c(3)
            });
            // The argument is a comparison of the constant with zero, so which branch of
            // ReportFlagState runs depends only on that constant, not on the session.
            this.ReportFlagState(tracker, ConstantProvider.c(1) != 0);
        }

        private void ReportAvailability(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(217), (FieldFlags)ConstantProvider.c(2)))
            {
                tracker.AddState((EState)ConstantProvider.c(94));
            }
            else
            {
                tracker.AddState((EState)ConstantProvider.c(54));
            }
        }

        private void ApplyFlagState(StateTracker tracker)
        {
            this.ReportFlagState(tracker, this.Session.HasFieldKind((RecordState)ConstantProvider.c(218), (FieldFlags)ConstantProvider.c(2)));
        }

        /// <summary>
        /// The true branch queues two stages and the false branch four; in each case the last stage
        /// added is the one that continues the flow, so new stages go before it.
        /// </summary>
        private void ReportFlagState(StateTracker tracker, bool value)
        {
            if (value)
            {
                tracker.AddState((EState)ConstantProvider.c(219));
                tracker.AddState((EState)ConstantProvider.c(52));
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(220));
            tracker.AddState((EState)ConstantProvider.c(221));
            tracker.AddState((EState)ConstantProvider.c(222));
            tracker.AddState((EState)ConstantProvider.c(53));
        }

        /// <summary>
        /// The optional stage is added first when the answer matches, so it is shown before the two
        /// stages that always follow.
        /// </summary>
        private void ReportUpdateState(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(217), (FieldFlags)ConstantProvider.c(4)))
            {
                tracker.AddState((EState)ConstantProvider.c(223));
            }
            tracker.AddState((EState)ConstantProvider.c(11));
            tracker.AddState((EState)ConstantProvider.c(55));
        }

        /// <summary>
        /// The same recorded answer as in ReportUpdateState controls the optional stage; the
        /// remaining four stages are always queued in this order.
        /// </summary>
        private void ReportPrerequisiteState(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(217), (FieldFlags)ConstantProvider.c(4)))
            {
                tracker.AddState((EState)ConstantProvider.c(223));
            }
            tracker.AddState((EState)ConstantProvider.c(224));
            tracker.AddState((EState)ConstantProvider.c(225));
            tracker.AddState((EState)ConstantProvider.c(226));
            tracker.AddState((EState)ConstantProvider.c(56));
        }

        /// <summary>
        /// Optional stage first, then the two fixed stages.
        /// </summary>
        private void ReportRebootState(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(217), (FieldFlags)ConstantProvider.c(4)))
            {
                tracker.AddState((EState)ConstantProvider.c(227));
            }
            tracker.AddState((EState)ConstantProvider.c(228));
            tracker.AddState((EState)ConstantProvider.c(95));
        }

        /// <summary>
        /// Optional stage first, then the four fixed stages, always in this order.
        /// </summary>
        private void ReportDriverState(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(217), (FieldFlags)ConstantProvider.c(4)))
            {
                tracker.AddState((EState)ConstantProvider.c(227));
            }
            tracker.AddState((EState)ConstantProvider.c(16));
            tracker.AddState((EState)ConstantProvider.c(229));
            tracker.AddState((EState)ConstantProvider.c(230));
            tracker.AddState((EState)ConstantProvider.c(96));
        }

        private void ReportDriverStatus(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(217), (FieldFlags)ConstantProvider.c(4)))
            {
                tracker.AddState((EState)ConstantProvider.c(94));
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(57));
        }

        private void HandleVersionState(StateTracker tracker)
        {
            FieldFlags kind = this.Session.GetFieldKind((RecordState)ConstantProvider.c(52));
            // The switch works on the stored kind minus the constant offset, so case 0 is the
            // offset value itself, and cases 1 and 3 are one and three above it; any other kind,
            // including offset plus two, queues nothing and leaves the flow where it is.
            switch ((int)kind - ConstantProvider.c(2))
            {
                case 0:
                    this.HandleLicenseState(tracker);
                    return;
                case 1:
                    tracker.AddState((EState)ConstantProvider.c(59));
                    return;
                case 3:
                    tracker.AddState((EState)ConstantProvider.c(58));
                    return;
                default:
                    return;
            }
        }

        private void HandleVersionCheck(StateTracker tracker)
        {
            FieldFlags kind = this.Session.GetFieldKind((RecordState)ConstantProvider.c(52));
            // Same offset scheme as HandleVersionState, except that offset plus three also goes to
            // the license check instead of its own stage; kinds not listed queue nothing.
            switch ((int)kind - ConstantProvider.c(2))
            {
                case 0:
                case 3:
                    this.HandleLicenseState(tracker);
                    return;
                case 1:
                    tracker.AddState((EState)ConstantProvider.c(59));
                    return;
                default:
                    return;
            }
        }

        private void ReportPageState(StateTracker tracker)
        {
            tracker.AddState((EState)ConstantProvider.c(231));
            tracker.AddState((EState)ConstantProvider.c(232));
            tracker.AddState((EState)ConstantProvider.c(60));
        }

        private void ReportPageStatus(StateTracker tracker)
        {
            tracker.AddState((EState)ConstantProvider.c(233));
            tracker.AddState((EState)ConstantProvider.c(234));
            tracker.AddState((EState)ConstantProvider.c(61));
        }

        /// <summary>
        /// A matching answer reuses the credential check instead of queueing the sync stage.
        /// </summary>
        private void ReportSyncState(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(224), (FieldFlags)ConstantProvider.c(2)))
            {
                this.ValidateCredentials(tracker);
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(63));
        }

        /// <summary>
        /// Differs from ReportSyncState only in the fallback: without the answer the flow goes
        /// straight to the done stage.
        /// </summary>
        private void ReportSyncOrRemove(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(224), (FieldFlags)ConstantProvider.c(2)))
            {
                this.ValidateCredentials(tracker);
                return;
            }
            this.ReportDone(tracker);
        }

        private void HandleLicenseState(StateTracker tracker)
        {
            // Without the recorded answer only the license stage is queued. With it, that stage is
            // skipped and the later stage gets a preset answer before the done stage.
            if (!this.Session.HasFieldKind((RecordState)ConstantProvider.c(217), (FieldFlags)ConstantProvider.c(3)))
            {
                tracker.AddState((EState)ConstantProvider.c(97));
                return;
            }
            tracker.AddWithResult((EState)ConstantProvider.c(100), new QuestionView.Answer
            {
                Id = (FieldFlags)ConstantProvider.c(2)
            });
            this.ReportDone(tracker);
        }

        private void ReportPathState(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(217), (FieldFlags)ConstantProvider.c(4)))
            {
                tracker.AddState((EState)ConstantProvider.c(57));
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(97));
        }

        /// <summary>
        /// The first answer kind is checked before the second, so when both are recorded the first
        /// one wins.
        /// </summary>
        private void ReportConnectionState(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(74), (FieldFlags)ConstantProvider.c(3)))
            {
                tracker.AddState((EState)ConstantProvider.c(99));
                return;
            }
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(74), (FieldFlags)ConstantProvider.c(2)))
            {
                tracker.AddState((EState)ConstantProvider.c(100));
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(98));
        }

        private void ReportAccessState(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(74), (FieldFlags)ConstantProvider.c(3)))
            {
                tracker.AddState((EState)ConstantProvider.c(99));
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(100));
        }

        private void ReportMenuOption(StateTracker tracker)
        {
            tracker.AddState((EState)ConstantProvider.c(235));
            tracker.AddState((EState)ConstantProvider.c(236));
            tracker.AddState((EState)ConstantProvider.c(42));
        }

        private void ReportFeatureState(StateTracker tracker)
        {
            tracker.AddState((EState)ConstantProvider.c(237));
            tracker.AddState((EState)ConstantProvider.c(238));
            tracker.AddState((EState)ConstantProvider.c(239));
            tracker.AddState((EState)ConstantProvider.c(100));
        }

        /// <summary>
        /// A matching answer skips the start stage and goes straight to done.
        /// </summary>
        private void ReportStartState(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(12), (FieldFlags)ConstantProvider.c(2)))
            {
                this.ReportDone(tracker);
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(62));
        }

        private void ReportDone(StateTracker tracker)
        {
            tracker.AddState((EState)ConstantProvider.c(64));
        }

        private void HandleNavigation(StateTracker tracker)
        {
            FieldFlags kind = this.Session.GetFieldKind((RecordState)ConstantProvider.c(60));
            // This exact kind is tested before the offset switch so that it always takes the abort
            // path, whatever the switch would map it to.
            if ((int)kind == ConstantProvider.c(7))
            {
                this.ReportAbort(tracker);
                return;
            }
            // Case 0 queues its stage before the reset, so that stage stays ahead of whatever
            // SetInitialState adds; unlisted kinds leave the tracker untouched.
            switch ((int)kind - ConstantProvider.c(2))
            {
                case 0:
                    tracker.AddState((EState)ConstantProvider.c(240));
                    base.SetInitialState(tracker);
                    return;
                case 1:
                    this.ReportFailure(tracker);
                    return;
                case 3:
                    this.ReportCancel(tracker);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Both stages are queued before the reset so they stay ahead of the stages SetInitialState
        /// adds.
        /// </summary>
        private void ReportCancel(StateTracker tracker)
        {
            tracker.AddState((EState)ConstantProvider.c(241));
            tracker.AddState((EState)ConstantProvider.c(45));
            base.SetInitialState(tracker);
        }

        /// <summary>
        /// The failure stage is queued before SetInitialState restarts the flow.
        /// </summary>
        private void ReportFailure(StateTracker tracker)
        {
            tracker.AddState((EState)ConstantProvider.c(242));
            base.SetInitialState(tracker);
        }

        /// <summary>
        /// Unlike cancel and failure, abort does not call SetInitialState, so the flow does not go
        /// back to its start.
        /// </summary>
        private void ReportAbort(StateTracker tracker)
        {
            tracker.AddState((EState)ConstantProvider.c(43));
        }

        private void ReportDefault(StateTracker tracker)
        {
            base.SetInitialState(tracker);
        }

        private void HandleSubmitState(StateTracker tracker)
        {
            FieldFlags kind = this.Session.GetFieldKind((RecordState)ConstantProvider.c(232));
            // Kinds outside cases 0, 1 and 3 after the offset is removed queue nothing.
            switch ((int)kind - ConstantProvider.c(2))
            {
                case 0:
                    this.ReportDefault(tracker);
                    return;
                case 1:
                    tracker.AddState((EState)ConstantProvider.c(66));
                    return;
                case 3:
                    // Either the appliance check or the recorded answer is enough to take the
                    // short route; nothing is queued when both are false.
                    if (this.Session.Appliance.IsBuseConcentrique()
                        || this.Session.HasFieldKind((RecordState)ConstantProvider.c(2), (FieldFlags)ConstantProvider.c(2)))
                    {
                        tracker.AddState((EState)ConstantProvider.c(67));
                        return;
                    }
                    this.DoNothing(tracker);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// A matching answer takes the second failure path; otherwise HandleMenuSelection routes on.
        /// </summary>
        private void HandleLaunchState(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(234), (FieldFlags)ConstantProvider.c(2)))
            {
                this.DoNothing(tracker);
                return;
            }
            this.HandleMenuSelection(tracker);
        }

        /// <summary>
        /// Only this answer kind queues the retry stage; every other value, including none, is
        /// ends the questionnaire here.
        /// </summary>
        private void HandleRetryState(StateTracker tracker)
        {
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(234), (FieldFlags)ConstantProvider.c(7)))
            {
                tracker.AddState((EState)ConstantProvider.c(65));
                return;
            }
            this.DoNothing(tracker);
        }
    }
}
