using NorveTor.Internal;

namespace App
{
    /// <inheritdoc />
    internal partial class FlowStateMachine : StepBase
    {
        private void ApplyDefaultState(StateTracker tracker)
        {
            tracker.AddState((EState)ConstantProvider.c(546));
        }

        /// <summary>
        /// When the test passes nothing is added here.
        /// </summary>
        private void CheckAndAdvance(StateTracker tracker)
        {
            var accepted = this.Session.HasFieldKind((RecordState)ConstantProvider.c(569), (FieldFlags)ConstantProvider.c(13));

            if (accepted)
            {
                this.DoNothing(tracker);

                return;
            }

            tracker.AddState((EState)ConstantProvider.c(547));
        }

        /// <summary>
        /// When the test passes, this method adds its own state and skips CheckAllowedStatus
        /// entirely.
        /// </summary>
        private void ProceedIfAllowed(StateTracker tracker)
        {
            var allowed = this.Session.HasFieldKind((RecordState)ConstantProvider.c(23), (FieldFlags)ConstantProvider.c(2));

            if (allowed)
            {
                tracker.AddState((EState)ConstantProvider.c(485));

                return;
            }

            this.CheckAllowedStatus(tracker);
        }

        private void CheckAllowedStatus(StateTracker tracker)
        {
            // All three session lookups run before the test. The `&` operator evaluates both
            // operands, so neither lookup is skipped.
            var allowed = this.Session.HasFieldKind((RecordState)ConstantProvider.c(2), (FieldFlags)ConstantProvider.c(3));
            var flags = this.Session.GetFieldKind((RecordState)ConstantProvider.c(20));
            var enabled = this.Session.HasFieldKind((RecordState)ConstantProvider.c(12), (FieldFlags)ConstantProvider.c(2));

            // A restart is shown only when both conditions hold and the stored flags match one of
            // the candidates. Every other case falls through to state 487.
            if (allowed & enabled)
            {
                // This candidate set is built the same way in HandleDetailStep. If it changes,
                // change both places together.
                var candidates = new FieldFlags[ConstantProvider.c(3)];
                candidates[ConstantProvider.c(1)] = (FieldFlags)ConstantProvider.c(2);
                candidates[ConstantProvider.c(2)] = (FieldFlags)ConstantProvider.c(3);

                if (StateExtensions.IsOneOf(flags, candidates))
                {
                    this.ShowRestart(tracker);

                    return;
                }
            }

            tracker.AddState((EState)ConstantProvider.c(487));
        }

        /// <summary>
        /// The three flag tests are checked in order, and the first set flag decides the state. A
        /// record with several flags set therefore gets only the earliest matching state.
        /// </summary>
        private void EvaluatePrimaryFlags(StateTracker tracker)
        {
            var flags = this.Session.GetFieldKind((RecordState)ConstantProvider.c(48));

            if (flags.HasFlag((FieldFlags)ConstantProvider.c(3)))
            {
                tracker.AddState((EState)ConstantProvider.c(539));

                return;
            }

            if (flags.HasFlag((FieldFlags)ConstantProvider.c(5)))
            {
                tracker.AddState((EState)ConstantProvider.c(540));

                return;
            }

            if (flags.HasFlag((FieldFlags)ConstantProvider.c(7)))
            {
                tracker.AddState((EState)ConstantProvider.c(541));

                return;
            }

            tracker.AddState((EState)ConstantProvider.c(489));
        }

        /// <summary>
        /// This is the same chain as EvaluatePrimaryFlags without its first test. It shares that
        /// method's states and fallback.
        /// </summary>
        private void EvaluateSecondaryFlags(StateTracker tracker)
        {
            var flags = this.Session.GetFieldKind((RecordState)ConstantProvider.c(48));

            if (flags.HasFlag((FieldFlags)ConstantProvider.c(5)))
            {
                tracker.AddState((EState)ConstantProvider.c(540));

                return;
            }

            if (flags.HasFlag((FieldFlags)ConstantProvider.c(7)))
            {
                tracker.AddState((EState)ConstantProvider.c(541));

                return;
            }

            tracker.AddState((EState)ConstantProvider.c(489));
        }

        /// <summary>
        /// This is the last link of the flag chain. Only one flag test is left before the shared
        /// fallback state.
        /// </summary>
        private void EvaluateTertiaryFlags(StateTracker tracker)
        {
            var flags = this.Session.GetFieldKind((RecordState)ConstantProvider.c(48));

            if (flags.HasFlag((FieldFlags)ConstantProvider.c(7)))
            {
                tracker.AddState((EState)ConstantProvider.c(541));

                return;
            }

            tracker.AddState((EState)ConstantProvider.c(489));
        }

        /// <summary>
        /// The Primary, Tertiary and Quaternary checks read different records but add the same
        /// state when the test passes. Only CheckSecondaryFlag adds a different state.
        /// </summary>
        private void CheckPrimaryFlag(StateTracker tracker)
        {
            var blocked = this.Session.HasFieldKind((RecordState)ConstantProvider.c(479), (FieldFlags)ConstantProvider.c(3));

            if (blocked)
            {
                tracker.AddState((EState)ConstantProvider.c(494));

                return;
            }

            this.ShowRestart(tracker);
        }

        private void CheckSecondaryFlag(StateTracker tracker)
        {
            var blocked = this.Session.HasFieldKind((RecordState)ConstantProvider.c(439), (FieldFlags)ConstantProvider.c(3));

            if (blocked)
            {
                tracker.AddState((EState)ConstantProvider.c(495));

                return;
            }

            this.ShowRestart(tracker);
        }

        private void CheckTertiaryFlag(StateTracker tracker)
        {
            var blocked = this.Session.HasFieldKind((RecordState)ConstantProvider.c(480), (FieldFlags)ConstantProvider.c(3));

            if (blocked)
            {
                tracker.AddState((EState)ConstantProvider.c(494));

                return;
            }

            this.ShowRestart(tracker);
        }

        private void CheckQuaternaryFlag(StateTracker tracker)
        {
            var blocked = this.Session.HasFieldKind((RecordState)ConstantProvider.c(524), (FieldFlags)ConstantProvider.c(3));

            if (blocked)
            {
                tracker.AddState((EState)ConstantProvider.c(494));

                return;
            }

            this.ShowRestart(tracker);
        }

        private void HandleDetailStep(StateTracker tracker)
        {
            // The old state is removed before the new one is added, so the tracker never holds
            // both at once. Keep this order if more states are added here.
            tracker.RemoveState((EState)ConstantProvider.c(588));

            tracker.AddState((EState)ConstantProvider.c(590));

            // These checks run in order and the first match wins. Later branches are reached only
            // when every earlier session test failed.
            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(129), (FieldFlags)ConstantProvider.c(5)))
            {
                tracker.AddState((EState)ConstantProvider.c(591));

                return;
            }

            if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(249), (FieldFlags)ConstantProvider.c(5)))
            {
                this.ApplyState(tracker, (EState)ConstantProvider.c(114));

                return;
            }

            // This branch ends the method on both of its paths. State 573 is added only when the
            // CanSave test fails.
            if (this.Session.State.CanSave())
            {
                var flags = this.Session.GetFieldKind((RecordState)ConstantProvider.c(20));
                // The array is sized by ConstantProvider.c(3), and only two slots are set. Any
                // slot left unassigned keeps the default FieldFlags value, and IsOneOf sees that
                // value too.
                var candidates = new FieldFlags[ConstantProvider.c(3)];
                candidates[ConstantProvider.c(1)] = (FieldFlags)ConstantProvider.c(2);
                candidates[ConstantProvider.c(2)] = (FieldFlags)ConstantProvider.c(3);

                if (StateExtensions.IsOneOf(flags, candidates))
                {
                    this.ApplyState(tracker, (EState)ConstantProvider.c(111));

                    return;
                }

                tracker.AddState((EState)ConstantProvider.c(574));

                return;
            }

            tracker.AddState((EState)ConstantProvider.c(573));
        }

        /// <summary>
        /// This method only forwards to ReportEnabledState and adds no state itself.
        /// </summary>
        private void DelegateToPending(StateTracker tracker)
        {
            this.ReportEnabledState(tracker);
        }

        private void CheckSyncStatus(StateTracker tracker)
        {
            var synced = this.Session.HasFieldKind((RecordState)ConstantProvider.c(358), (FieldFlags)ConstantProvider.c(1));

            if (synced)
            {
                tracker.AddState((EState)ConstantProvider.c(454));

                return;
            }

            tracker.AddState((EState)ConstantProvider.c(462));
        }

        /// <summary>
        /// Every path hands off to another report method. This method never adds a state directly.
        /// </summary>
        private void RouteSyncOption(StateTracker tracker)
        {
            var option = this.Session.HasFieldKind((RecordState)ConstantProvider.c(593), (FieldFlags)ConstantProvider.c(2));

            if (option)
            {
                this.ReportModeState(tracker);

                return;
            }

            this.ReportFlagState(tracker);
        }

        private void CheckOfflineStatus(StateTracker tracker)
        {
            // The flag comes from Options on the session, not from a record lookup as in the
            // other checks.
            var offline = this.Session.State.Options.HasFlag((FieldFlags)ConstantProvider.c(2));

            if (offline)
            {
                tracker.AddState((EState)ConstantProvider.c(94));

                return;
            }

            tracker.AddState((EState)ConstantProvider.c(460));
        }

        private void CheckPendingChanges(StateTracker tracker)
        {
            var pending = this.Session.HasFieldKind((RecordState)ConstantProvider.c(485), (FieldFlags)ConstantProvider.c(3));

            if (pending)
            {
                // There is no return here. The offline check always runs afterwards, so one call
                // can add two states to the tracker.
                tracker.AddState((EState)ConstantProvider.c(59));
            }

            this.CheckOfflineStatus(tracker);
        }
    }
}
