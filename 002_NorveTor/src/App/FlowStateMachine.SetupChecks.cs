using NorveTor.Internal;

namespace App
{
    internal partial class FlowStateMachine : StepBase
    {
        private void RunInitialChecks(StateTracker tracker)
        {
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(234), (FieldFlags)ConstantProvider.c(2)))
            {
                if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(437), (FieldFlags)ConstantProvider.c(2)))
                {
                    tracker.AddState((EState)ConstantProvider.c(608));
                    tracker.AddState((EState)ConstantProvider.c(609));
                    tracker.AddState((EState)ConstantProvider.c(285));
                    tracker.AddState((EState)ConstantProvider.c(294));
                    tracker.AddState((EState)ConstantProvider.c(610));
                }
                else
                {
                    tracker.AddState((EState)ConstantProvider.c(611));
                    tracker.AddState((EState)ConstantProvider.c(612));
                    tracker.AddState((EState)ConstantProvider.c(613));
                    tracker.AddState((EState)ConstantProvider.c(285));
                }
            }
            else if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(437), (FieldFlags)ConstantProvider.c(2)))
            {
                tracker.AddState((EState)ConstantProvider.c(608));
                tracker.AddState((EState)ConstantProvider.c(609));
                tracker.AddState((EState)ConstantProvider.c(610));
                tracker.AddState((EState)ConstantProvider.c(13));
                tracker.AddState((EState)ConstantProvider.c(293));
            }
            else
            {
                tracker.AddState((EState)ConstantProvider.c(611));
                tracker.AddState((EState)ConstantProvider.c(612));
                tracker.AddState((EState)ConstantProvider.c(614));
                tracker.AddState((EState)ConstantProvider.c(293));
            }
            tracker.AddState((EState)ConstantProvider.c(615));
            tracker.AddState((EState)ConstantProvider.c(616));
            tracker.AddState((EState)ConstantProvider.c(617));
            tracker.AddState((EState)ConstantProvider.c(577));
        }

        private void RunPackageSetup(StateTracker tracker)
        {
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(437), (FieldFlags)ConstantProvider.c(2)))
            {
                tracker.AddState((EState)ConstantProvider.c(608));
                tracker.AddState((EState)ConstantProvider.c(609));
                tracker.AddState((EState)ConstantProvider.c(610));
                tracker.AddState((EState)ConstantProvider.c(13));
            }
            else
            {
                tracker.AddState((EState)ConstantProvider.c(611));
                tracker.AddState((EState)ConstantProvider.c(612));
                tracker.AddState((EState)ConstantProvider.c(614));
            }
            tracker.AddState((EState)ConstantProvider.c(618));
            tracker.AddState((EState)ConstantProvider.c(619));
            tracker.AddState((EState)ConstantProvider.c(617));
            tracker.AddState((EState)ConstantProvider.c(577));
        }

        private void ReportEnvironmentState(StateTracker tracker)
        {
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(596), (FieldFlags)ConstantProvider.c(5)))
            {
                tracker.AddState((EState)ConstantProvider.c(438));
            }
            else
            {
                tracker.AddState((EState)ConstantProvider.c(507));
            }
        }

        private void ReportDiskSpace(StateTracker tracker)
        {
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(600), (FieldFlags)ConstantProvider.c(3)))
            {
                tracker.AddState((EState)ConstantProvider.c(620));
            }
            tracker.AddState((EState)ConstantProvider.c(508));
        }

        private void DispatchSetupPhase(StateTracker tracker)
        {
            FieldFlags phase = base.Session.GetFieldKind((RecordState)ConstantProvider.c(459));
            switch ((int)phase - ConstantProvider.c(2))
            {
                case 0:
                    tracker.AddState((EState)ConstantProvider.c(438));
                    break;
                case 1:
                    tracker.AddState((EState)ConstantProvider.c(249));
                    tracker.AddState((EState)ConstantProvider.c(438));
                    break;
                case 3:
                    if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(594), (FieldFlags)ConstantProvider.c(2)))
                    {
                        tracker.AddState((EState)ConstantProvider.c(621));
                        tracker.AddState((EState)ConstantProvider.c(603));
                    }
                    else
                    {
                        tracker.AddState((EState)ConstantProvider.c(622));
                    }
                    break;
            }
        }

        private void ReportNetworkStatus(StateTracker tracker)
        {
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(458), (FieldFlags)ConstantProvider.c(3)))
            {
                tracker.AddState((EState)ConstantProvider.c(623));
            }
            tracker.AddState((EState)ConstantProvider.c(511));
        }

        private void ReportLicenseState(StateTracker tracker)
        {
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(496), (FieldFlags)ConstantProvider.c(2)))
            {
                tracker.AddState((EState)ConstantProvider.c(282));
                tracker.AddState((EState)ConstantProvider.c(438));
            }
            else
            {
                tracker.AddState((EState)ConstantProvider.c(558));
            }
        }

        private void ReportFrameworkStatus(StateTracker tracker)
        {
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(400), (FieldFlags)ConstantProvider.c(2)))
            {
                tracker.AddState((EState)ConstantProvider.c(604));
            }
            else
            {
                tracker.AddState((EState)ConstantProvider.c(438));
            }
        }

        private void ReportRegistryOutcome(StateTracker tracker)
        {
            if (tracker.IsTracked((EState)ConstantProvider.c(589)))
            {
                tracker.AddState((EState)ConstantProvider.c(578));
                return;
            }
            tracker.AddWithResult((EState)ConstantProvider.c(250), new QuestionView.Answer
            {
                Id = (FieldFlags)ConstantProvider.c(2)
            });
            tracker.AddState((EState)ConstantProvider.c(624));
        }

        private void ReportPathValidity(StateTracker tracker)
        {
            FieldFlags flags = base.Session.GetFieldKind((RecordState)ConstantProvider.c(509));
            if ((int)flags == ConstantProvider.c(3) || (int)flags == ConstantProvider.c(7) || (int)flags == ConstantProvider.c(8))
            {
                tracker.AddState((EState)ConstantProvider.c(516));
            }
        }

        private void ResolveInstallTarget(StateTracker tracker)
        {
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(470), (FieldFlags)ConstantProvider.c(2)))
            {
                if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(464), (FieldFlags)ConstantProvider.c(3)))
                {
                    this.ShowOptions(tracker);
                    return;
                }
                tracker.AddState((EState)ConstantProvider.c(562));
                return;
            }
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(249), (FieldFlags)ConstantProvider.c(3)))
            {
                tracker.AddState((EState)ConstantProvider.c(332));
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(625));
            tracker.AddState((EState)ConstantProvider.c(525));
        }

        private void ResolveUpgradeTarget(StateTracker tracker)
        {
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(470), (FieldFlags)ConstantProvider.c(2)))
            {
                tracker.RemoveState((EState)ConstantProvider.c(626));
                tracker.AddState((EState)ConstantProvider.c(479));
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(625));
            tracker.AddState((EState)ConstantProvider.c(525));
        }

        private void ForwardToDelegate(StateTracker tracker)
        {
            this.Finish(tracker);
        }

        private void CheckInstalledVersion(StateTracker tracker)
        {
            string version = base.Session.GetDefaultLabel();
            if (!string.IsNullOrEmpty(version) && Helpers.NormalizeDecimalSeparator(base.Session.GetFieldText((RecordState)ConstantProvider.c(360))) != Helpers.NormalizeDecimalSeparator(version))
            {
                tracker.AddState((EState)ConstantProvider.c(627));
            }
            this.ReportCompletionState(tracker);
        }

        private void ReportCompletionState(StateTracker tracker)
        {
            if (tracker.IsTracked((EState)ConstantProvider.c(628)))
            {
                if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(129), (FieldFlags)ConstantProvider.c(2)))
                {
                    tracker.AddState((EState)ConstantProvider.c(629));
                }
                else
                {
                    tracker.AddState((EState)ConstantProvider.c(630));
                }
                tracker.AddState((EState)ConstantProvider.c(565));
                return;
            }
            if (tracker.IsTracked((EState)ConstantProvider.c(626)))
            {
                tracker.AddState((EState)ConstantProvider.c(360));
                if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(129), (FieldFlags)ConstantProvider.c(3)))
                {
                    tracker.AddState((EState)ConstantProvider.c(631));
                }
                return;
            }
            EState[] expected = new EState[ConstantProvider.c(3)];
            expected[ConstantProvider.c(1)] = (EState)ConstantProvider.c(588);
            expected[ConstantProvider.c(2)] = (EState)ConstantProvider.c(589);
            if (tracker.ContainsAll(expected))
            {
                this.ReportTutorialState(tracker);
                return;
            }
            if (!tracker.IsTracked((EState)ConstantProvider.c(590)))
            {
                return;
            }
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(249), (FieldFlags)ConstantProvider.c(3)))
            {
                tracker.AddState((EState)ConstantProvider.c(575));
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(576));
        }

        private void ReportTutorialState(StateTracker tracker)
        {
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(129), (FieldFlags)ConstantProvider.c(2)))
            {
                FieldFlags flags = base.Session.GetFieldKind((RecordState)ConstantProvider.c(467));
                if ((int)flags == ConstantProvider.c(2))
                {
                    tracker.AddState((EState)ConstantProvider.c(632));
                }
                else if ((int)flags == ConstantProvider.c(3))
                {
                    tracker.AddState((EState)ConstantProvider.c(633));
                }
                else
                {
                    tracker.AddState((EState)ConstantProvider.c(634));
                }
            }
            else
            {
                tracker.AddState((EState)ConstantProvider.c(635));
            }
            tracker.AddState((EState)ConstantProvider.c(521));
        }

        private void ReportPhaseWithDefaults(StateTracker tracker, EState whenSet = EState.Q295, EState whenUnset = EState.Q296)
        {
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(249), (FieldFlags)ConstantProvider.c(7)))
            {
                tracker.AddState(whenSet);
            }
            else
            {
                tracker.AddState(whenUnset);
            }
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(251), (FieldFlags)ConstantProvider.c(2)))
            {
                return;
            }
            tracker.AddState((EState)ConstantProvider.c(636));
        }
    }
}
