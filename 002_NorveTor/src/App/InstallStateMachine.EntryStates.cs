using NorveTor.Internal;

namespace App
{
    internal partial class InstallStateMachine : StepBase
    {
        /// <summary>
        /// Routes the entry step: when the session holds this answer, the prompt-or-skip logic
        /// decides the next step; otherwise a fixed state is queued instead.
        /// </summary>
        private void ResolveEntryState(StateTracker tracker)
        {
            if (Session.HasFieldKind((RecordState)ConstantProvider.c(83), (FieldFlags)ConstantProvider.c(8))) ShowPromptState(tracker);
            else
                tracker.AddState((EState)ConstantProvider.c(92));
        }

        private void SetCheckedState(StateTracker tracker)
        {
            if (Session.HasFieldKind((RecordState)ConstantProvider.c(29), (FieldFlags)ConstantProvider.c(2))) tracker.AddState((EState)ConstantProvider.c(72));
            else tracker.AddState((EState)ConstantProvider.c(71));
        }

        private void ShowPromptState(StateTracker tracker)
        {
            // When the answer is already present, the prompt is never shown and the same state as
            // SetCheckedState's positive branch is queued.
            bool isSet = Session.HasFieldKind((RecordState)ConstantProvider.c(29), (FieldFlags)ConstantProvider.c(2));
            if (isSet)
            {
                tracker.AddState((EState)ConstantProvider.c(72));
                return;
            }
            // No answer is saved yet, so a default answer is recorded alongside the prompt state
            // before continuing.
            tracker.AddWithResult((EState)ConstantProvider.c(73), new QuestionView.Answer { Id = (FieldFlags)ConstantProvider.c(3), FirstText = StringResources.a(16381) });
            ReportFlagState(tracker, ConstantProvider.c(2) != 0);
        }

        private void ApplyStateFromFlag(StateTracker tracker)
        {
            if (Session.HasFieldKind((RecordState)ConstantProvider.c(84), (FieldFlags)ConstantProvider.c(2))) tracker.AddState((EState)ConstantProvider.c(204));
            else tracker.AddState((EState)ConstantProvider.c(72));
        }

        /// <summary>
        /// Same branching as ApplyStateFromFlag, but the caller chooses which saved record is
        /// tested.
        /// </summary>
        private void ApplyStateFromSetting(StateTracker tracker, RecordState setting)
        {
            if (Session.HasFieldKind(setting, (FieldFlags)ConstantProvider.c(2))) tracker.AddState((EState)ConstantProvider.c(204));
            else tracker.AddState((EState)ConstantProvider.c(72));
        }

        private void ForwardStateChange(StateTracker tracker)
        {
            SetFinalState(tracker);
        }

        private void CommitStateChange(StateTracker tracker)
        {
            // RemoveState is only called for a tracked state, so a step that was never added is
            // not removed.
            bool isTracked = tracker.IsTracked((EState)ConstantProvider.c(287));
            if (isTracked) tracker.RemoveState((EState)ConstantProvider.c(287));
            ReportDefault(tracker);
        }

        private void StartRecovery(StateTracker tracker)
        {
            DoNothing(tracker);
        }

        private void ClearAndContinue(StateTracker tracker)
        {
            // Unlike CommitStateChange, this removes without first checking IsTracked.
            tracker.RemoveState((EState)ConstantProvider.c(286));
            ReportDefault(tracker);
        }

        private void SetFinalState(StateTracker tracker)
        {
            tracker.AddState((EState)ConstantProvider.c(213));
        }

        /// <summary>
        /// The caller chooses the record; both outcomes queue a state, so the tracker always
        /// advances.
        /// </summary>
        private void ApplyFlagState(StateTracker tracker, RecordState setting)
        {
            if (Session.HasFieldKind(setting, (FieldFlags)ConstantProvider.c(2))) tracker.AddState((EState)ConstantProvider.c(207));
            else tracker.AddState((EState)ConstantProvider.c(93));
        }

        private void ApplyPermissionState(StateTracker tracker)
        {
            if (Session.HasFieldKind((RecordState)ConstantProvider.c(230), (FieldFlags)ConstantProvider.c(1))) tracker.AddState((EState)ConstantProvider.c(103));
            else tracker.AddState((EState)ConstantProvider.c(110));
        }
    }
}
