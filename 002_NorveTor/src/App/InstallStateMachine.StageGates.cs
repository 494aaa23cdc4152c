using NorveTor.Internal;

namespace App
{
	partial class InstallStateMachine : StepBase
	{
		private void RouteStartup(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(151), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(118));
				return;
			}

			this.RouteAfterStartup(tracker);
		}

		private void RouteAfterStartup(StateTracker tracker)
		{
			EState[] states = new EState[ConstantProvider.c(3)];
			states[ConstantProvider.c(1)] = (EState)ConstantProvider.c(281);
			states[ConstantProvider.c(2)] = (EState)ConstantProvider.c(47);

			if (tracker.ContainsAll(states))
			{
				tracker.AddState((EState)ConstantProvider.c(197));
				return;
			}

			var answer = this.Session.ResolveState((EState)ConstantProvider.c(109), (RecordState)ConstantProvider.c(332));

			tracker.AddWithResult((EState)ConstantProvider.c(109), answer);
			this.ReportFlagState(tracker, (int)answer.Id == ConstantProvider.c(3));
		}

		private void ProcessSecondStage(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(374), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(376));
				tracker.AddState((EState)ConstantProvider.c(28));
				return;
			}

			tracker.AddState((EState)ConstantProvider.c(27));
		}

		private void RouteSecondGate(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(151), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(28));
				return;
			}

			this.ReportSecondGateDone(tracker);
		}

		private void ReportSecondGateDone(StateTracker tracker)
		{
			tracker.AddState((EState)ConstantProvider.c(197));
		}

		private void ProcessThirdStage(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(374), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(377));
				tracker.AddState((EState)ConstantProvider.c(122));
				return;
			}

			tracker.AddState((EState)ConstantProvider.c(121));
		}

		private void RouteThirdGate(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(151), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(122));
				return;
			}

			this.ReportThirdGateDone(tracker);
		}

		private void ReportThirdGateDone(StateTracker tracker)
		{
			tracker.AddState((EState)ConstantProvider.c(200));
		}

		private void ShowFourthPanel(StateTracker tracker)
		{
			tracker.AddWithResult((EState)ConstantProvider.c(378), default(QuestionView.Answer));
			this.SetStateWithFlag(tracker);
			tracker.AddWithResult((EState)ConstantProvider.c(315), default(QuestionView.Answer));
		}

		private void ProcessFifthStage(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(229), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(379));
				tracker.AddState((EState)ConstantProvider.c(116));
				return;
			}

			tracker.AddState((EState)ConstantProvider.c(115));
		}

		private void RouteFifthGate(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(230), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(116));
				return;
			}

			tracker.AddState((EState)ConstantProvider.c(124));
		}

		private void ReportFifthGateDone(StateTracker tracker)
		{
			tracker.AddState((EState)ConstantProvider.c(124));
		}

		private void RouteSixthGate(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(237), (FieldFlags)ConstantProvider.c(2)))
			{
				tracker.AddState((EState)ConstantProvider.c(147));
				return;
			}

			tracker.AddState((EState)ConstantProvider.c(148));
		}

		private void CompleteSixthStage(StateTracker tracker)
		{
			FieldFlags flags = this.Session.GetFieldKind((RecordState)ConstantProvider.c(316));

			switch ((int)flags - ConstantProvider.c(2))
			{
				case 0:
					tracker.AddState((EState)ConstantProvider.c(134));
					break;
				case 1:
					tracker.AddState((EState)ConstantProvider.c(135));
					break;
				case 3:
					tracker.AddState((EState)ConstantProvider.c(136));
					break;
			}
		}

		private void ReportSeventhStart(StateTracker tracker)
		{
			tracker.AddState((EState)ConstantProvider.c(380));
			tracker.AddState((EState)ConstantProvider.c(151));
		}

		private void HandleSeventhStage(StateTracker tracker)
		{
			tracker.RemoveState((EState)ConstantProvider.c(380));

			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(237), (FieldFlags)ConstantProvider.c(2)))
			{
				tracker.AddState((EState)ConstantProvider.c(244));
				tracker.AddState((EState)ConstantProvider.c(143));
				tracker.AddWithResult((EState)ConstantProvider.c(388), this.Session.GetState((RecordState)ConstantProvider.c(389)));
				tracker.AddWithResult((EState)ConstantProvider.c(387), this.Session.GetState((RecordState)ConstantProvider.c(70)));
				tracker.AddState((EState)ConstantProvider.c(386));
				tracker.AddWithResult((EState)ConstantProvider.c(390), this.Session.GetState((RecordState)ConstantProvider.c(167)));
				return;
			}

			this.ProcessEighthStage(tracker);
		}

		private void ProcessEighthStage(StateTracker tracker)
		{
			tracker.AddState((EState)ConstantProvider.c(245));
			tracker.AddState((EState)ConstantProvider.c(390));
			tracker.AddState((EState)ConstantProvider.c(388));
			tracker.AddState((EState)ConstantProvider.c(387));
			tracker.AddState((EState)ConstantProvider.c(386));
			tracker.AddState((EState)ConstantProvider.c(143));
		}

		private void ApplyNinthPanelA(StateTracker tracker)
		{
			this.ApplyPanelOptions(tracker, (RecordState)ConstantProvider.c(391), (EState)ConstantProvider.c(144), (EState)ConstantProvider.c(389), (EState)ConstantProvider.c(150), (EState)ConstantProvider.c(168));
		}

		private void ApplyNinthPanelB(StateTracker tracker)
		{
			this.ApplyPanelOptions(tracker, (RecordState)ConstantProvider.c(392), (EState)ConstantProvider.c(145), (EState)ConstantProvider.c(393), (EState)ConstantProvider.c(152), (EState)ConstantProvider.c(169));
		}

		private void ApplyPanelOptions(StateTracker tracker, RecordState record, EState enabledState, EState disabledState, EState firstChoice, EState secondChoice)
		{
			if (this.Session.HasFieldKind(record, (FieldFlags)ConstantProvider.c(2)))
			{
				if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(226), (FieldFlags)ConstantProvider.c(3))
					&& this.Session.HasFieldKind((RecordState)ConstantProvider.c(391), (FieldFlags)ConstantProvider.c(2)))
				{
					tracker.AddState(enabledState);
					return;
				}

				this.SelectStateFromSetting(tracker, firstChoice, secondChoice);
				return;
			}

			tracker.AddState(disabledState);
			this.SelectStateFromSetting(tracker, firstChoice, secondChoice);
		}

		private void RouteTenthGate(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(394), (FieldFlags)ConstantProvider.c(2)))
			{
				tracker.AddState((EState)ConstantProvider.c(142));
				return;
			}

			this.DoNothing(tracker);
		}

		private void RouteEleventhGate(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(395), (FieldFlags)ConstantProvider.c(2)))
			{
				tracker.AddState((EState)ConstantProvider.c(143));
				return;
			}

			this.DoNothing(tracker);
		}

		private void ProcessTwelfthStage(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(238), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(396));
				tracker.AddState((EState)ConstantProvider.c(397));
				return;
			}

			tracker.AddState((EState)ConstantProvider.c(20));
		}

		private void ProcessThirteenthStage(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(238), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(398));
				tracker.AddState((EState)ConstantProvider.c(399));
				return;
			}

			tracker.AddState((EState)ConstantProvider.c(132));
		}

		private void ProcessFourteenthStage(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(238), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(400));
				tracker.AddState((EState)ConstantProvider.c(401));
				return;
			}

			tracker.AddState((EState)ConstantProvider.c(133));
		}

		private void ProcessFifteenthStage(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(238), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(402));
				tracker.AddState((EState)ConstantProvider.c(403));
				return;
			}

			tracker.AddState((EState)ConstantProvider.c(137));
		}

		private void ProcessSixteenthStage(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(238), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(404));
				tracker.AddState((EState)ConstantProvider.c(405));
				return;
			}

			tracker.AddState((EState)ConstantProvider.c(138));
		}

		private void ProcessSeventeenthStage(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(238), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(327));
				tracker.AddState((EState)ConstantProvider.c(406));
				return;
			}

			tracker.AddState((EState)ConstantProvider.c(139));
		}

		private void RouteEighteenthGate(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(239), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(397));
				return;
			}

			this.DoNothing(tracker);
		}

		private void RouteNineteenthGate(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(239), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(399));
				return;
			}

			this.DoNothing(tracker);
		}

		private void RouteTwentiethGate(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.c(239), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(401));
				return;
			}

			this.DoNothing(tracker);
		}
	}
}
