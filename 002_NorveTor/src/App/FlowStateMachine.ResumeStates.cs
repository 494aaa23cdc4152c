namespace App
{
	using NorveTor.Internal;

	internal partial class FlowStateMachine : StepBase
	{
		/// <summary>
		/// When the install is not recorded, no default answer is stored and exactly one state is
		/// added.
		/// </summary>
		private void HandleBoisInstall(StateTracker tracker)
		{
			bool installRecorded = Session.HasFieldKind((RecordState)ConstantProvider.c(511), (FieldFlags)ConstantProvider.c(2));
			if (installRecorded)
			{
				// Stores the default answer and marks the follow-up before branching, so both
				// outcomes below carry that answer.
				tracker.AddWithResult((EState)ConstantProvider.c(202), new QuestionView.Answer { Id = (FieldFlags)ConstantProvider.c(2) });
				// The same record is tested in the branch without a recorded install, but it leads
				// to a different state there.
				if (Session.HasFieldKind((RecordState)ConstantProvider.c(249), (FieldFlags)ConstantProvider.c(2)))
				{
					tracker.AddState((EState)ConstantProvider.c(25));
					return;
				}
				tracker.AddState((EState)ConstantProvider.c(520));
				return;
			}
			if (Session.HasFieldKind((RecordState)ConstantProvider.c(249), (FieldFlags)ConstantProvider.c(2)))
			{
				tracker.AddState((EState)ConstantProvider.c(559));
				return;
			}
			tracker.AddState((EState)ConstantProvider.c(202));
		}

		private void CheckPendingUpdate(StateTracker tracker)
		{
			// Unlike ProcessPendingState, this only checks the single flag value and ignores the
			// others.
			if (Session.HasFieldKind((RecordState)ConstantProvider.c(282), (FieldFlags)ConstantProvider.c(2)))
			{
				tracker.AddState((EState)ConstantProvider.c(25));
				return;
			}
			tracker.AddState((EState)ConstantProvider.c(119));
		}

		private void ProcessPendingState(StateTracker tracker)
		{
			FieldFlags pending = Session.GetFieldKind((RecordState)ConstantProvider.c(282));
			// Offsets the stored value by the same constant used as the "set" flag elsewhere, so
			// case 0 means the pending record holds exactly that flag and cases 1–3 are the next
			// values up.
			switch ((int)pending - ConstantProvider.c(2))
			{
				case 0:
					if (Session.HasFieldKind((RecordState)ConstantProvider.c(249), (FieldFlags)ConstantProvider.c(2)))
					{
						tracker.AddState((EState)ConstantProvider.c(25));
						return;
					}
					tracker.AddState((EState)ConstantProvider.c(520));
					return;
				case 1:
					tracker.AddState((EState)ConstantProvider.c(119));
					return;
				// This value and any value outside 0–3 add no state, so nothing follows this step
				// for them.
				case 2:
					return;
				case 3:
					tracker.AddState((EState)ConstantProvider.c(120));
					return;
				default:
					return;
			}
		}

		/// <summary>
		/// The ResumeOr methods below share one shape: add one state when the record matches,
		/// otherwise delegate to a fallback that adds its own state.
		/// </summary>
		private void ResumeOrStart(StateTracker tracker)
		{
			if (Session.HasFieldKind((RecordState)ConstantProvider.c(151), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(28));
				return;
			}
			NotifyBusy(tracker);
		}

		private void ResumeOrRestart(StateTracker tracker)
		{
			if (Session.HasFieldKind((RecordState)ConstantProvider.c(151), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(122));
				return;
			}
			NotifyBusy(tracker);
		}

		private void ResumeOrStop(StateTracker tracker)
		{
			if (Session.HasFieldKind((RecordState)ConstantProvider.c(230), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(116));
				return;
			}
			NotifyCancelled(tracker);
		}

		private void ResumeOrPause(StateTracker tracker)
		{
			if (Session.HasFieldKind((RecordState)ConstantProvider.c(230), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(103));
				return;
			}
			NotifyFailure(tracker);
		}

		private void ResumeOrExit(StateTracker tracker)
		{
			if (Session.HasFieldKind((RecordState)ConstantProvider.c(151), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(118));
				return;
			}
			NotifyBusy(tracker);
		}

		private void ResumeOrLeave(StateTracker tracker)
		{
			if (Session.HasFieldKind((RecordState)ConstantProvider.c(230), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(113));
				return;
			}
			NotifyIdle(tracker);
		}

		private void NotifyIdle(StateTracker tracker)
		{
			tracker.AddState((EState)ConstantProvider.c(123));
		}

		private void NotifyBusy(StateTracker tracker)
		{
			tracker.AddState((EState)ConstantProvider.c(366));
		}

		private void HandleCompletionState(StateTracker tracker)
		{
			// A state already tracked in this run takes precedence over the stored session answer,
			// though both lead to the same state.
			if (tracker.IsTracked((EState)ConstantProvider.c(590)))
			{
				tracker.AddState((EState)ConstantProvider.c(516));
				return;
			}
			if (Session.HasFieldKind((RecordState)ConstantProvider.c(434), (FieldFlags)ConstantProvider.c(2)))
			{
				tracker.AddState((EState)ConstantProvider.c(516));
				return;
			}
			tracker.AddState((EState)ConstantProvider.c(624));
		}

		private void NotifyFailure(StateTracker tracker)
		{
			tracker.AddState((EState)ConstantProvider.c(110));
		}

		private void NotifyCancelled(StateTracker tracker)
		{
			tracker.AddState((EState)ConstantProvider.c(124));
		}
	}
}
