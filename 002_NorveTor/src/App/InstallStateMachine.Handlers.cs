namespace App
{
    using NorveTor.Internal;

    internal partial class InstallStateMachine : StepBase
    {
        #region Instance methods
        private void HandleStart(StateTracker tracker, EState state)
        {
            if (!Session.HasFieldKind((RecordState)ConstantProvider.c(391), (FieldFlags)ConstantProvider.c(2))
                || !Session.HasFieldKind((RecordState)ConstantProvider.c(407), (FieldFlags)ConstantProvider.c(257)))
            {
                tracker.AddState(state);
                return;
            }

            tracker.AddWithResult(state, new QuestionView.Answer
            {
                Id = (FieldFlags)ConstantProvider.c(3),
                FirstText = Session.GetFieldText((RecordState)ConstantProvider.c(102)),
            });

            if (tracker.IsTracked((EState)ConstantProvider.c(380)))
            {
                HandleSeventhStage(tracker);
            }
            else
            {
                RouteAfterCheck(tracker);
            }
        }

        private void RouteAfterCheck(StateTracker tracker)
        {
            if (tracker.IsTracked((EState)ConstantProvider.c(253)))
            {
                ReportState(tracker, (EState)ConstantProvider.c(111));
                return;
            }

            if (tracker.IsTracked((EState)ConstantProvider.c(46)))
            {
                ReportState(tracker, (EState)ConstantProvider.c(114));
                return;
            }

            if (tracker.IsTracked((EState)ConstantProvider.c(47)))
            {
                ReportDefaultState(tracker);
                return;
            }

            DoNothing(tracker);
        }

        private void ReportState(StateTracker tracker, EState state)
        {
            tracker.AddState(state);
        }

        private void ReportDefaultState(StateTracker tracker)
        {
            tracker.AddState((EState)ConstantProvider.c(202));
        }

        private void HandleSetup(StateTracker tracker)
        {
            if (!Session.HasFieldKind((RecordState)ConstantProvider.c(392), (FieldFlags)ConstantProvider.c(2))
                || !Session.HasFieldKind((RecordState)ConstantProvider.c(412), (FieldFlags)ConstantProvider.c(257)))
            {
                tracker.AddState((EState)ConstantProvider.c(164));
                return;
            }

            tracker.AddWithResult((EState)ConstantProvider.c(164), new QuestionView.Answer
            {
                Id = (FieldFlags)ConstantProvider.c(3),
                FirstText = Session.GetFieldText((RecordState)ConstantProvider.c(413)),
            });
            DoNothing(tracker);
        }

        private void HandleRetry(StateTracker tracker)
        {
            if (Session.HasFieldKind((RecordState)ConstantProvider.c(154), (FieldFlags)ConstantProvider.c(2)))
            {
                tracker.AddState((EState)ConstantProvider.c(165));
                return;
            }

            RouteAfterCheck(tracker);
        }

        private void HandleCompletion(StateTracker tracker)
        {
            if (Session.HasFieldKind((RecordState)ConstantProvider.c(154), (FieldFlags)ConstantProvider.c(2)))
            {
                tracker.AddState((EState)ConstantProvider.c(165));
                return;
            }

            HandleSeventhStage(tracker);
        }

        private void HandleSkip(StateTracker tracker)
        {
            if (Session.HasFieldKind((RecordState)ConstantProvider.c(411), (FieldFlags)ConstantProvider.c(2)))
            {
                tracker.AddState((EState)ConstantProvider.c(166));
                return;
            }

            DoNothing(tracker);
        }

        private void HandleMenuSelection(StateTracker tracker)
        {
            if (tracker.IsTracked((EState)ConstantProvider.c(380)))
            {
                tracker.AddState((EState)ConstantProvider.c(429));
                HandleSeventhStage(tracker);
                return;
            }

            EState[] states = new EState[ConstantProvider.c(3)];
            states[ConstantProvider.c(1)] = (EState)ConstantProvider.c(244);
            states[ConstantProvider.c(2)] = (EState)ConstantProvider.c(245);
            if (tracker.ContainsAll(states))
            {
                tracker.AddState((EState)ConstantProvider.c(430));
                DoNothing(tracker);
                return;
            }

            tracker.AddState((EState)ConstantProvider.c(431));
            RouteAfterCheck(tracker);
        }

        private void HandleResultCode(StateTracker tracker)
        {
            FieldFlags code = Session.GetFieldKind((RecordState)ConstantProvider.c(316));
            switch ((int)code - ConstantProvider.c(2))
            {
                case 0:
                    tracker.AddState((EState)ConstantProvider.c(129));
                    break;
                case 1:
                    tracker.AddState((EState)ConstantProvider.c(130));
                    break;
                case 3:
                    tracker.AddState((EState)ConstantProvider.c(131));
                    break;
            }
        }

        private void HandleDrawing(StateTracker tracker)
        {
            if (!Session.HasFieldKind((RecordState)ConstantProvider.c(195), (FieldFlags)ConstantProvider.c(1)))
            {
                tracker.AddState((EState)ConstantProvider.c(172));
                return;
            }

            tracker.AddState((EState)ConstantProvider.c(432));
            tracker.AddState((EState)ConstantProvider.c(173));
        }

        private void HandleTutorialInfo(StateTracker tracker)
        {
            if (Session.HasFieldKind((RecordState)ConstantProvider.c(358), (FieldFlags)ConstantProvider.c(1)))
            {
                tracker.AddState((EState)ConstantProvider.c(173));
                return;
            }

            tracker.AddWithResult((EState)ConstantProvider.c(174), new QuestionView.Answer
            {
                Id = Session.State.Mode,
            });
            tracker.AddState((EState)ConstantProvider.c(175));
        }

        private void HandleDeviceCheck(StateTracker tracker)
        {
            if (!Session.HasFieldKind((RecordState)ConstantProvider.c(358), (FieldFlags)ConstantProvider.c(1)))
            {
                if (Session.State.CanSave())
                {
                    tracker.AddWithResult((EState)ConstantProvider.c(433), default(QuestionView.Answer));
                }
                else
                {
                    tracker.AddWithResult((EState)ConstantProvider.c(434), default(QuestionView.Answer));
                }
            }

            tracker.AddState((EState)ConstantProvider.c(5));
        }

        private void HandleLanguage(StateTracker tracker)
        {
            if (Session.HasFieldKind((RecordState)ConstantProvider.c(226), (FieldFlags)ConstantProvider.c(3)))
            {
                tracker.AddWithResult((EState)ConstantProvider.c(141), new QuestionView.Answer
                {
                    Id = (FieldFlags)ConstantProvider.c(3),
                });
            }
            else
            {
                tracker.AddWithResult((EState)ConstantProvider.c(141), new QuestionView.Answer
                {
                    Id = (FieldFlags)ConstantProvider.c(2),
                });
            }

            tracker.AddState((EState)ConstantProvider.c(15));
        }

        public override int GetOrder()
        {
            return ConstantProvider.c(5);
        }
        #endregion
    }
}
