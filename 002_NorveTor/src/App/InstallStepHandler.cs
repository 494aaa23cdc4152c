/*
 * Works out which follow-on states an install question step adds to a StateTracker. ResolveNext
 * starts from the base class's ExpandStates result and stops there if one state is tracked.
 * Otherwise it checks a fixed list of states in order and passes the expanded tracker to the one
 * ApplyRule matching the first hit. Each rule tests a session field with HasFieldKind, then adds
 * one state directly or runs a looping switch on selector and value that can add states. Several
 * rules pair up: a rule's fallback state routes a later call to a short rule that adds one of the
 * states the first rule's loop can add.
 */
using NorveTor.Internal;
using NorveTor.Xaml;

namespace App
{
	/// <summary>
	/// Session and ExpandStates come from QuestionStep; this class overrides Filter, ResolveNext,
	/// GetOrder and CanAdvance.
	/// </summary>
	internal class InstallStepHandler : QuestionStep
	{
		public override StateTracker Filter(StateTracker hub)
		{
			// The incoming hub is handed back as it is, so this step never narrows the states it
			// receives.
			return hub;
		}

		public override StateTracker ResolveNext(StateTracker states)
		{
			// Every branch below adds to this result, and it is returned even when no listed state
			// matches.
			StateTracker result = base.ExpandStates(states);
			// When c(591) is tracked, the base expansion is returned unchanged and no rule runs,
			// whatever else is tracked.
			if (states.IsTracked((EState)ConstantProvider.c(591)))
			{
				return result;
			}
			// This is a single else-if chain, so at most one rule runs per call and the first
			// tracked state in this order wins. For example, with both c(171) and c(119) tracked,
			// only ApplyRule1 runs.
			if (states.IsTracked((EState)ConstantProvider.c(171)))
			{
				this.ApplyRule1(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(172)))
			{
				this.ApplyRule2(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(173)))
			{
				// The c(173) and c(174) branches add their successor without consulting the
				// session, so c(173) leads to c(174) and c(174) leads to c(175) on later calls.
				result.AddState((EState)ConstantProvider.c(174));
			}
			else if (states.IsTracked((EState)ConstantProvider.c(174)))
			{
				result.AddState((EState)ConstantProvider.c(175));
			}
			else if (states.IsTracked((EState)ConstantProvider.c(119)))
			{
				this.ApplyRule3(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(120)))
			{
				this.ApplyRule4(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(25)))
			{
				this.ApplyRule5(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(111)))
			{
				// Checking order does not follow the rule numbers: ApplyRule7 is tried before
				// ApplyRule6, and later ApplyRule13, 12, 14 and 11 follow one another.
				this.ApplyRule7(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(101)))
			{
				this.ApplyRule6(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(114)))
			{
				this.ApplyRule8(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(27)))
			{
				this.ApplyRule9(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(121)))
			{
				this.ApplyRule10(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(117)))
			{
				this.ApplyRule13(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(102)))
			{
				this.ApplyRule12(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(112)))
			{
				this.ApplyRule14(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(115)))
			{
				this.ApplyRule11(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(129)))
			{
				this.ApplyRule15(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(130)))
			{
				this.ApplyRule16(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(131)))
			{
				this.ApplyRule17(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(20)))
			{
				this.ApplyRule18(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(132)))
			{
				this.ApplyRule19(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(133)))
			{
				this.ApplyRule20(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(134)))
			{
				this.ApplyRule21(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(135)))
			{
				this.ApplyRule22(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(136)))
			{
				this.ApplyRule23(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(137)))
			{
				this.ApplyRule24(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(138)))
			{
				this.ApplyRule25(result);
			}
			else if (states.IsTracked((EState)ConstantProvider.c(139)))
			{
				this.ApplyRule26(result);
			}
			// If none of the listed states is tracked, the base expansion comes back without
			// additions.
			return result;
		}

		/// <summary>
		/// When the session lacks the c(195) field kind, this adds c(172), which ResolveNext routes
		/// to ApplyRule2 on a later call. Otherwise the loop below decides what to add.
		/// </summary>
		private void ApplyRule1(StateTracker tracker)
		{
			if (!base.Session.HasFieldKind((RecordState)ConstantProvider.c(195), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(172));
				return;
			}
			int value = ConstantProvider.c(462);
			int selector = ControlFlowCodes.Get(42);
			// The outer switch mixes selector with a constant to pick a step: reset (case 0),
			// dispatch on value (case 1), a selector jump (case 2), or an xor of value (case 3).
			// The loop leaves only through the case 84 return, and the states it adds depend on
			// what ConstantProvider and ControlFlowCodes return at run time.
			while (true)
			{
				switch ((selector ^ ConstantProvider.c(94)) + 93)
				{
				case 0:
					// Restores the starting value and selector, so reaching this case starts the
					// sequence over.
					value = ConstantProvider.c(462);
					selector = ControlFlowCodes.Get(42);
					continue;
				case 1:
					switch (value)
					{
					case 81:
						tracker.AddState((EState)ConstantProvider.c(173));
						// Each matched inner case sets value, then falls to the xor with c(708)
						// and a fresh selector before the next pass.
						value = 0;
						break;
					case 82:
						value = 6;
						break;
					case 83:
						tracker.AddState((EState)ConstantProvider.c(432));
						value = ConstantProvider.c(0);
						break;
					case 84:
						return;
					// An unmatched value changes only the selector and skips the xor, so value is
					// examined again after the outer switch moves on.
					default:
						selector = -6;
						continue;
					}
					value ^= ConstantProvider.c(708);
					selector = ControlFlowCodes.Get(32);
					continue;
				case 2:
					selector = -4;
					continue;
				case 3:
					value ^= ConstantProvider.c(708);
					selector = ControlFlowCodes.Get(32);
					continue;
				default:
					selector = ControlFlowCodes.Get(32);
					continue;
				}
			}
		}

		/// <summary>
		/// A stored answer sends this rule back to c(173). Otherwise the choice between c(175) and
		/// c(174) depends on whether Mode gives zero for the session field.
		/// </summary>
		private void ApplyRule2(StateTracker tracker)
		{
			if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(358), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(173));
				return;
			}
			// Mode is cast to int, so any nonzero value, not one particular member, chooses
			// c(175).
			if ((int)base.Session.State.Mode != 0)
			{
				tracker.AddState((EState)ConstantProvider.c(175));
			}
			else
			{
				// With Mode at zero, c(174) is added; a later ResolveNext call where c(174) is the
				// first tracked state in the chain then adds c(175), so both paths end up at
				// c(175).
				tracker.AddState((EState)ConstantProvider.c(174));
			}
		}

		/// <summary>
		/// A session without the c(374) field kind gets c(27), which ResolveNext routes to
		/// ApplyRule9. That rule adds c(28), the same state this loop's case -89 can add.
		/// </summary>
		private void ApplyRule3(StateTracker tracker)
		{
			if (!base.Session.HasFieldKind((RecordState)ConstantProvider.c(374), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(27));
				return;
			}
			int value = ControlFlowCodes.Get(37);
			int selector = ConstantProvider.c(44);
			while (true)
			{
				// Same loop shape as ApplyRule1, but the selector is xored with c(708) and offset
				// by -87, value is xored with c(314), and the exit is value -86.
				switch ((selector ^ ConstantProvider.c(708)) - 87)
				{
				case 0:
					selector = 3;
					continue;
				case 1:
					switch (value)
					{
					case -89:
						tracker.AddState((EState)ConstantProvider.c(28));
						value = -5;
						break;
					case -88:
						tracker.AddState((EState)ConstantProvider.c(376));
						value = -10;
						break;
					case -87:
						value = -8;
						break;
					case -86:
						return;
					default:
						selector = 13;
						continue;
					}
					value ^= ConstantProvider.c(314);
					selector = ConstantProvider.c(216);
					continue;
				case 2:
					value = ControlFlowCodes.Get(37);
					selector = ConstantProvider.c(44);
					continue;
				case 3:
					value ^= ConstantProvider.c(314);
					selector = ConstantProvider.c(216);
					continue;
				default:
					selector = ConstantProvider.c(216);
					continue;
				}
			}
		}

		/// <summary>
		/// Shares the c(374) test with ApplyRule3 and ApplyRule5. The fallback c(121) leads to
		/// ApplyRule10, which adds c(122), the state this loop's case 86 can add.
		/// </summary>
		private void ApplyRule4(StateTracker tracker)
		{
			if (!base.Session.HasFieldKind((RecordState)ConstantProvider.c(374), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(121));
				return;
			}
			int value = ConstantProvider.c(462);
			int selector = 12;
			while (true)
			{
				// Here outer case 2 holds the dispatch on value and case 1 is the reset, the
				// reverse of ApplyRule1; the exit is value 88.
				switch ((selector ^ ConstantProvider.c(75)) - 89)
				{
				case 0:
					selector = ConstantProvider.c(461);
					continue;
				case 1:
					value = ConstantProvider.c(462);
					selector = 12;
					continue;
				case 2:
					switch (value)
					{
					case 85:
						value = 5;
						break;
					case 86:
						tracker.AddState((EState)ConstantProvider.c(122));
						value = 8;
						break;
					case 87:
						tracker.AddState((EState)ConstantProvider.c(377));
						value = 6;
						break;
					case 88:
						return;
					default:
						selector = 10;
						continue;
					}
					value ^= ConstantProvider.c(75);
					selector = ConstantProvider.c(218);
					continue;
				case 3:
					value ^= ConstantProvider.c(75);
					selector = ConstantProvider.c(218);
					continue;
				default:
					selector = ConstantProvider.c(218);
					continue;
				}
			}
		}

		/// <summary>
		/// The fallback c(117) routes to ApplyRule13, whose c(118) matches this loop's case 93.
		/// Case 96 ends the method.
		/// </summary>
		private void ApplyRule5(StateTracker tracker)
		{
			if (!base.Session.HasFieldKind((RecordState)ConstantProvider.c(374), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(117));
				return;
			}
			int value = ConstantProvider.c(7);
			int selector = ControlFlowCodes.Get(86);
			while (true)
			{
				switch ((selector ^ ConstantProvider.c(95)) + 82)
				{
				case 0:
					selector = -12;
					continue;
				case 1:
					value = ConstantProvider.c(7);
					selector = ControlFlowCodes.Get(86);
					continue;
				case 2:
					switch (value)
					{
					case 93:
						tracker.AddState((EState)ConstantProvider.c(118));
						value = 55;
						break;
					case 94:
						// This case takes its next value from c(461) rather than a literal, then
						// goes through the usual xor with c(607).
						value = ConstantProvider.c(461);
						break;
					case 95:
						tracker.AddState((EState)ConstantProvider.c(375));
						value = 10;
						break;
					case 96:
						return;
					default:
						selector = -11;
						continue;
					}
					value ^= ConstantProvider.c(607);
					selector = ControlFlowCodes.Get(68);
					continue;
				case 3:
					value ^= ConstantProvider.c(607);
					selector = ControlFlowCodes.Get(68);
					continue;
				default:
					selector = ControlFlowCodes.Get(68);
					continue;
				}
			}
		}

		/// <summary>
		/// First of three rules testing the c(229) field kind. The fallback c(102) leads to
		/// ApplyRule12, which adds c(103), as this loop's case -81 can.
		/// </summary>
		private void ApplyRule6(StateTracker tracker)
		{
			if (!base.Session.HasFieldKind((RecordState)ConstantProvider.c(229), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(102));
				return;
			}
			int value = ControlFlowCodes.Get(51);
			int selector = 16;
			while (true)
			{
				// The dispatch on value sits in outer case 0 here; case -78 returns, and case -80
				// takes its next value from ControlFlowCodes.Get(52).
				switch ((selector ^ ConstantProvider.c(295)) - 92)
				{
				case 0:
					switch (value)
					{
					case -81:
						tracker.AddState((EState)ConstantProvider.c(103));
						value = -30;
						break;
					case -80:
						value = ControlFlowCodes.Get(52);
						break;
					case -79:
						tracker.AddState((EState)ConstantProvider.c(316));
						value = -1;
						break;
					case -78:
						return;
					default:
						selector = 18;
						continue;
					}
					value ^= ConstantProvider.c(75);
					selector = ConstantProvider.c(442);
					continue;
				case 1:
					value = ControlFlowCodes.Get(51);
					selector = 16;
					continue;
				case 2:
					selector = ConstantProvider.c(440);
					continue;
				case 3:
					value ^= ConstantProvider.c(75);
					selector = ConstantProvider.c(442);
					continue;
				default:
					selector = ConstantProvider.c(442);
					continue;
				}
			}
		}

		/// <summary>
		/// The fallback c(112) routes to ApplyRule14, whose c(113) matches this loop's case 87.
		/// Case 88 returns.
		/// </summary>
		private void ApplyRule7(StateTracker tracker)
		{
			if (!base.Session.HasFieldKind((RecordState)ConstantProvider.c(229), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(112));
				return;
			}
			int value = ConstantProvider.c(448);
			int selector = ConstantProvider.c(66);
			while (true)
			{
				switch ((selector ^ ConstantProvider.c(74)) - 93)
				{
				case 0:
					switch (value)
					{
					case 85:
						tracker.AddState((EState)ConstantProvider.c(365));
						value = ConstantProvider.c(43);
						break;
					case 86:
						value = 12;
						break;
					case 87:
						tracker.AddState((EState)ConstantProvider.c(113));
						value = 2;
						break;
					case 88:
						return;
					default:
						selector = 10;
						continue;
					}
					value ^= ConstantProvider.c(95);
					selector = ConstantProvider.c(7);
					continue;
				case 1:
					selector = 11;
					continue;
				case 2:
					value = ConstantProvider.c(448);
					selector = ConstantProvider.c(66);
					continue;
				case 3:
					value ^= ConstantProvider.c(95);
					selector = ConstantProvider.c(7);
					continue;
				default:
					selector = ConstantProvider.c(7);
					continue;
				}
			}
		}

		/// <summary>
		/// The fallback c(115) routes to ApplyRule11, whose c(116) matches this loop's case -93.
		/// Case -91 returns, and case -92 reads its next value from ControlFlowCodes.Get(59).
		/// </summary>
		private void ApplyRule8(StateTracker tracker)
		{
			if (!base.Session.HasFieldKind((RecordState)ConstantProvider.c(229), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(115));
				return;
			}
			int value = ControlFlowCodes.Get(88);
			int selector = -7;
			while (true)
			{
				switch ((selector ^ ConstantProvider.c(230)) + 92)
				{
				case 0:
					switch (value)
					{
					case -94:
						tracker.AddState((EState)ConstantProvider.c(379));
						value = -5;
						break;
					case -93:
						tracker.AddState((EState)ConstantProvider.c(116));
						value = -3;
						break;
					case -92:
						value = ControlFlowCodes.Get(59);
						break;
					case -91:
						return;
					default:
						selector = -5;
						continue;
					}
					value ^= ConstantProvider.c(71);
					selector = ControlFlowCodes.Get(88);
					continue;
				case 1:
					value = ControlFlowCodes.Get(88);
					selector = -7;
					continue;
				case 2:
					selector = ControlFlowCodes.Get(41);
					continue;
				case 3:
					value ^= ConstantProvider.c(71);
					selector = ControlFlowCodes.Get(88);
					continue;
				default:
					selector = ControlFlowCodes.Get(88);
					continue;
				}
			}
		}

		/// <summary>
		/// Adds c(28) only when the c(151) field kind is present; otherwise the tracker is left as
		/// it is. This is the second half of the ApplyRule3 fallback path.
		/// </summary>
		private void ApplyRule9(StateTracker tracker)
		{
			if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(151), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(28));
			}
		}

		/// <summary>
		/// Second half of the ApplyRule4 fallback path: c(122) is added only when c(151) is
		/// present.
		/// </summary>
		private void ApplyRule10(StateTracker tracker)
		{
			if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(151), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(122));
			}
		}

		/// <summary>
		/// Tests c(230), not c(229), and adds c(116), which ApplyRule8's loop can also add.
		/// </summary>
		private void ApplyRule11(StateTracker tracker)
		{
			if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(230), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(116));
			}
		}

		/// <summary>
		/// Adds c(103), completing the ApplyRule6 fallback path when c(230) is present.
		/// </summary>
		private void ApplyRule12(StateTracker tracker)
		{
			if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(230), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(103));
			}
		}

		/// <summary>
		/// Adds c(118), completing the ApplyRule5 fallback path when c(151) is present.
		/// </summary>
		private void ApplyRule13(StateTracker tracker)
		{
			if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(151), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(118));
			}
		}

		/// <summary>
		/// Adds c(113), completing the ApplyRule7 fallback path when c(230) is present.
		/// </summary>
		private void ApplyRule14(StateTracker tracker)
		{
			if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(230), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(113));
			}
		}

		/// <summary>
		/// First of six rules testing c(238). The fallback c(20) routes to ApplyRule18, which adds
		/// c(397) as this loop's case 80 does. Case 81 returns.
		/// </summary>
		private void ApplyRule15(StateTracker tracker)
		{
			if (!base.Session.HasFieldKind((RecordState)ConstantProvider.c(238), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(20));
				return;
			}
			int value = ConstantProvider.c(2);
			int selector = ControlFlowCodes.Get(92);
			while (true)
			{
				switch ((selector ^ ConstantProvider.c(708)) + 80)
				{
				case 0:
					switch (value)
					{
					case 78:
						// Unlike the other inner cases, this one takes its next value from c(1)
						// before the xor with c(18).
						value = ConstantProvider.c(1);
						break;
					case 79:
						tracker.AddState((EState)ConstantProvider.c(396));
						value = 30;
						break;
					case 80:
						tracker.AddState((EState)ConstantProvider.c(397));
						value = 31;
						break;
					case 81:
						return;
					default:
						selector = -27;
						continue;
					}
					value ^= ConstantProvider.c(18);
					selector = ControlFlowCodes.Get(53);
					continue;
				case 1:
					value = ConstantProvider.c(2);
					selector = ControlFlowCodes.Get(92);
					continue;
				case 2:
					selector = -26;
					continue;
				case 3:
					value ^= ConstantProvider.c(18);
					selector = ControlFlowCodes.Get(53);
					continue;
				default:
					selector = ControlFlowCodes.Get(53);
					continue;
				}
			}
		}

		/// <summary>
		/// The fallback c(132) leads to ApplyRule19, whose c(399) matches this loop's case -86.
		/// Case -83 returns.
		/// </summary>
		private void ApplyRule16(StateTracker tracker)
		{
			if (!base.Session.HasFieldKind((RecordState)ConstantProvider.c(238), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(132));
				return;
			}
			int value = ControlFlowCodes.Get(78);
			int selector = -2;
			while (true)
			{
				switch ((selector ^ ConstantProvider.c(295)) + 82)
				{
				case 0:
					value = ControlFlowCodes.Get(78);
					selector = -2;
					continue;
				case 1:
					selector = -32;
					continue;
				case 2:
					switch (value)
					{
					case -86:
						tracker.AddState((EState)ConstantProvider.c(399));
						value = -29;
						break;
					case -85:
						tracker.AddState((EState)ConstantProvider.c(398));
						value = -28;
						break;
					case -84:
						value = -30;
						break;
					case -83:
						return;
					default:
						// The default here draws the selector from ControlFlowCodes.Get(51)
						// instead of a literal.
						selector = ControlFlowCodes.Get(51);
						continue;
					}
					value ^= ConstantProvider.c(18);
					selector = ControlFlowCodes.Get(42);
					continue;
				case 3:
					value ^= ConstantProvider.c(18);
					selector = ControlFlowCodes.Get(42);
					continue;
				default:
					selector = ControlFlowCodes.Get(42);
					continue;
				}
			}
		}

		/// <summary>
		/// The fallback c(133) leads to ApplyRule20, whose c(401) matches this loop's case -92.
		/// Case -90 returns.
		/// </summary>
		private void ApplyRule17(StateTracker tracker)
		{
			if (!base.Session.HasFieldKind((RecordState)ConstantProvider.c(238), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(133));
				return;
			}
			int value = ControlFlowCodes.Get(62);
			int selector = ConstantProvider.c(2);
			while (true)
			{
				switch ((selector ^ ConstantProvider.c(69)) - 84)
				{
				case 0:
					value = ControlFlowCodes.Get(62);
					selector = ConstantProvider.c(2);
					continue;
				case 1:
					switch (value)
					{
					case -93:
						tracker.AddState((EState)ConstantProvider.c(400));
						value = -15;
						break;
					case -92:
						tracker.AddState((EState)ConstantProvider.c(401));
						value = -13;
						break;
					case -91:
						value = -16;
						break;
					case -90:
						return;
					default:
						selector = 2;
						continue;
					}
					value ^= ConstantProvider.c(74);
					selector = ConstantProvider.c(4);
					continue;
				case 2:
					// Case 2 sets selector to zero, so the next outer value is decided by xoring
					// zero with c(69).
					selector = 0;
					continue;
				case 3:
					value ^= ConstantProvider.c(74);
					selector = ConstantProvider.c(4);
					continue;
				default:
					selector = ConstantProvider.c(4);
					continue;
				}
			}
		}

		/// <summary>
		/// ApplyRule18, 19, 20 and 24 to 26 all test c(239) and add one state, or nothing when it
		/// is absent.
		/// </summary>
		private void ApplyRule18(StateTracker tracker)
		{
			if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(239), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(397));
			}
		}

		private void ApplyRule19(StateTracker tracker)
		{
			if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(239), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(399));
			}
		}

		private void ApplyRule20(StateTracker tracker)
		{
			if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(239), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(401));
			}
		}

		/// <summary>
		/// The fallback c(137) leads to ApplyRule24, which adds c(403) as this loop's case 78 does.
		/// Case 81 returns.
		/// </summary>
		private void ApplyRule21(StateTracker tracker)
		{
			if (!base.Session.HasFieldKind((RecordState)ConstantProvider.c(238), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(137));
				return;
			}
			int value = ConstantProvider.c(44);
			int selector = -13;
			while (true)
			{
				switch ((selector ^ ConstantProvider.c(228)) + 91)
				{
				case 0:
					selector = -2;
					continue;
				case 1:
					switch (value)
					{
					case 78:
						tracker.AddState((EState)ConstantProvider.c(403));
						value = 15;
						break;
					case 79:
						value = ConstantProvider.c(440);
						break;
					case 80:
						tracker.AddState((EState)ConstantProvider.c(402));
						value = 16;
						break;
					case 81:
						return;
					default:
						selector = ControlFlowCodes.Get(59);
						continue;
					}
					value ^= ConstantProvider.c(230);
					selector = ControlFlowCodes.Get(32);
					continue;
				case 2:
					value = ConstantProvider.c(44);
					selector = -13;
					continue;
				case 3:
					value ^= ConstantProvider.c(230);
					selector = ControlFlowCodes.Get(32);
					continue;
				default:
					selector = ControlFlowCodes.Get(32);
					continue;
				}
			}
		}

		/// <summary>
		/// The fallback c(138) leads to ApplyRule25, whose c(405) matches this loop's case -91.
		/// Case -88 returns.
		/// </summary>
		private void ApplyRule22(StateTracker tracker)
		{
			if (!base.Session.HasFieldKind((RecordState)ConstantProvider.c(238), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(138));
				return;
			}
			int value = ControlFlowCodes.Get(32);
			int selector = ControlFlowCodes.Get(53);
			while (true)
			{
				switch ((selector ^ ConstantProvider.c(69)) + 81)
				{
				case 0:
					selector = -7;
					continue;
				case 1:
					switch (value)
					{
					case -91:
						tracker.AddState((EState)ConstantProvider.c(405));
						value = -14;
						break;
					case -90:
						value = -4;
						break;
					case -89:
						tracker.AddState((EState)ConstantProvider.c(404));
						value = ControlFlowCodes.Get(42);
						break;
					case -88:
						return;
					default:
						selector = -25;
						continue;
					}
					value ^= ConstantProvider.c(95);
					selector = ControlFlowCodes.Get(64);
					continue;
				case 2:
					value = ControlFlowCodes.Get(32);
					selector = ControlFlowCodes.Get(53);
					continue;
				case 3:
					value ^= ConstantProvider.c(95);
					selector = ControlFlowCodes.Get(64);
					continue;
				default:
					selector = ControlFlowCodes.Get(64);
					continue;
				}
			}
		}

		/// <summary>
		/// The fallback c(139) leads to ApplyRule26, whose c(406) matches this loop's case -92.
		/// Case -89 returns.
		/// </summary>
		private void ApplyRule23(StateTracker tracker)
		{
			if (!base.Session.HasFieldKind((RecordState)ConstantProvider.c(238), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(139));
				return;
			}
			int value = ControlFlowCodes.Get(38);
			int selector = 8;
			while (true)
			{
				switch ((selector ^ ConstantProvider.c(94)) - 78)
				{
				case 0:
					value = ControlFlowCodes.Get(38);
					selector = 8;
					continue;
				case 1:
					switch (value)
					{
					case -92:
						tracker.AddState((EState)ConstantProvider.c(406));
						value = -10;
						break;
					case -91:
						value = -12;
						break;
					case -90:
						tracker.AddState((EState)ConstantProvider.c(327));
						// This case takes its next value from ControlFlowCodes.Get(31), then goes
						// through the xor with c(314).
						value = ControlFlowCodes.Get(31);
						break;
					case -89:
						return;
					default:
						selector = 23;
						continue;
					}
					value ^= ConstantProvider.c(314);
					selector = ConstantProvider.c(707);
					continue;
				case 2:
					selector = ConstantProvider.c(461);
					continue;
				case 3:
					value ^= ConstantProvider.c(314);
					selector = ConstantProvider.c(707);
					continue;
				default:
					selector = ConstantProvider.c(707);
					continue;
				}
			}
		}

		private void ApplyRule24(StateTracker tracker)
		{
			if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(239), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(403));
			}
		}

		private void ApplyRule25(StateTracker tracker)
		{
			if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(239), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(405));
			}
		}

		private void ApplyRule26(StateTracker tracker)
		{
			if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(239), (FieldFlags)ConstantProvider.c(1)))
			{
				tracker.AddState((EState)ConstantProvider.c(406));
			}
		}

		/// <summary>
		/// The order is the fixed constant c(12) and does not depend on session or tracker state.
		/// </summary>
		public override int GetOrder()
		{
			return ConstantProvider.c(12);
		}

		/// <summary>
		/// True exactly when c(1) is nonzero; c(1) is also the FieldFlags argument of every
		/// HasFieldKind call in this class.
		/// </summary>
		public override bool CanAdvance()
		{
			return ConstantProvider.c(1) != 0;
		}
	}
}
