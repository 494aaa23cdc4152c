/*
 * Builds an ordered list of flow steps in a StateTracker from the current session. Each method
 * reads option flags, recorded answers (HasFieldKind, GetFieldKind, GetState) or appliance text
 * fields. It then appends EState ids taken from ConstantProvider, using AddState for plain steps
 * and AddWithResult where a step carries an answer. Methods chain into one another, so one entry
 * can add steps from several helpers, as in ResolveInitialState to ReportFlagState to
 * ReportTextState. Several paths hand over to base.SetInitialState instead of adding a step, and
 * the order of the Add calls is the order of the steps.
 */
using NorveTor.Internal;

namespace App {
	internal partial class FlowStateMachine : StepBase {

		/// <summary>
		/// Appends the full opening sequence with default answers. Two steps are always added, then
		/// one block per option flag, and both blocks run when both flags are set. Each block may
		/// add one extra step, and a closing step plus whatever ReportFlagState adds come last.
		/// </summary>
		private void ResolveInitialState(StateTracker tracker)
		{
			tracker.AddWithResult((EState)ConstantProvider.Get(599), default(QuestionView.Answer));
			tracker.AddWithResult((EState)ConstantProvider.Get(600), default(QuestionView.Answer));
			// HasFlag is true only when every bit of the given flag is set in Options, so this
			// block and the next are independent checks, not alternatives.
			if (this.Session.State.Options.HasFlag((FieldFlags)ConstantProvider.Get(3))) {
				tracker.AddWithResult((EState)ConstantProvider.Get(54), default(QuestionView.Answer));
				tracker.AddWithResult((EState)ConstantProvider.Get(594), default(QuestionView.Answer));
				tracker.AddWithResult((EState)ConstantProvider.Get(11), default(QuestionView.Answer));
				tracker.AddWithResult((EState)ConstantProvider.Get(595), default(QuestionView.Answer));
				tracker.AddWithResult((EState)ConstantProvider.Get(455), default(QuestionView.Answer));
				tracker.AddWithResult((EState)ConstantProvider.Get(456), default(QuestionView.Answer));
				tracker.AddWithResult((EState)ConstantProvider.Get(457), default(QuestionView.Answer));
				// The extra step is only added when the text is non-empty and ParseFloatOrDefault of it
				// exceeds the threshold; an empty or null text skips the ParseFloatOrDefault call.
				if (!string.IsNullOrEmpty(this.Session.Appliance.PuissanceAllureReduiteBuche)) {
					// Only a parsed value strictly above GetValue(0) adds the step; a value equal
					// to it adds nothing.
					if (Helpers.ParseFloatOrDefault(this.Session.Appliance.PuissanceAllureReduiteBuche) > ConstantProvider.GetValue(0)) {
						tracker.AddWithResult((EState)ConstantProvider.Get(59), default(QuestionView.Answer));
					}
				}
			}
			if (this.Session.State.Options.HasFlag((FieldFlags)ConstantProvider.Get(2))) {
				tracker.AddWithResult((EState)ConstantProvider.Get(94), default(QuestionView.Answer));
				tracker.AddWithResult((EState)ConstantProvider.Get(596), default(QuestionView.Answer));
				tracker.AddWithResult((EState)ConstantProvider.Get(228), default(QuestionView.Answer));
				tracker.AddWithResult((EState)ConstantProvider.Get(597), default(QuestionView.Answer));
				tracker.AddWithResult((EState)ConstantProvider.Get(458), default(QuestionView.Answer));
				tracker.AddWithResult((EState)ConstantProvider.Get(251), default(QuestionView.Answer));
				tracker.AddWithResult((EState)ConstantProvider.Get(459), default(QuestionView.Answer));
				// Same rule as the earlier block, applied to PuissanceAllureReduite instead of
				// PuissanceAllureReduiteBuche.
				if (!string.IsNullOrEmpty(this.Session.Appliance.PuissanceAllureReduite)) {
					if (Helpers.ParseFloatOrDefault(this.Session.Appliance.PuissanceAllureReduite) > ConstantProvider.GetValue(0)) {
						tracker.AddWithResult((EState)ConstantProvider.Get(99), default(QuestionView.Answer));
					}
				}
			}
			// Added after both option blocks whichever of them ran, so it always follows their
			// steps.
			tracker.AddWithResult((EState)ConstantProvider.Get(460), default(QuestionView.Answer));
			this.ReportFlagState(tracker);
		}
		/// <summary>
		/// Shorter form of the opening: the same two first steps, then exactly one of two steps.
		/// The first flag wins even when both flags are set.
		/// </summary>
		private void ReportModeState(StateTracker tracker)
		{
			tracker.AddState((EState)ConstantProvider.Get(599));
			tracker.AddState((EState)ConstantProvider.Get(600));
			if (this.Session.State.Options.HasFlag((FieldFlags)ConstantProvider.Get(3))) {
				tracker.AddState((EState)ConstantProvider.Get(54));
				return;
			}
			tracker.AddState((EState)ConstantProvider.Get(94));
		}
		/// <summary>
		/// With the flag set the chain stops at one step; otherwise ReportTextState chooses, so
		/// exactly one step is added either way.
		/// </summary>
		private void ReportFlagState(StateTracker tracker)
		{
			if (this.Session.State.Options.HasFlag((FieldFlags)ConstantProvider.Get(3))) {
				tracker.AddState((EState)ConstantProvider.Get(24));
				return;
			}
			this.ReportTextState(tracker);
		}
		private void ReportTextState(StateTracker tracker)
		{
			// Null and empty AmeneeAir take this branch; whitespace-only text counts as filled.
			if (string.IsNullOrEmpty(this.Session.Appliance.AmeneeAir)) {
				tracker.AddState((EState)ConstantProvider.Get(551));
				return;
			}
			tracker.AddState((EState)ConstantProvider.Get(552));
		}
		private void ReportAccessState(StateTracker tracker)
		{
			// A match adds the same step ReportTextState adds for a filled AmeneeAir; otherwise
			// ReportPathState decides from SectionMiniAAC.
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.Get(376), (FieldFlags)ConstantProvider.Get(2))) {
				tracker.AddState((EState)ConstantProvider.Get(552));
				return;
			}
			this.ReportPathState(tracker);
		}
		private void ReportPathState(StateTracker tracker)
		{
			if (string.IsNullOrEmpty(this.Session.Appliance.SectionMiniAAC)) {
				tracker.AddState((EState)ConstantProvider.Get(553));
				return;
			}
			tracker.AddState((EState)ConstantProvider.Get(554));
		}
		/// <summary>
		/// The first step is always added; the length check runs only when CanSave is false.
		/// </summary>
		private void ReportEnabledState(StateTracker tracker)
		{
			tracker.AddState((EState)ConstantProvider.Get(14));
			if (!this.Session.State.CanSave()) {
				this.ReportLengthState(tracker);
			}
		}
		/// <summary>
		/// Compares a recorded number with the HautConduitMax limit. Reaching a usable limit adds
		/// one step and stops. With no usable limit, reaching the threshold adds a different step
		/// and then still continues to ReportLengthState.
		/// </summary>
		private void ApplyRangeState(StateTracker tracker)
		{
			int limit = 0;
			QuestionView.Answer answer = this.Session.GetState((RecordState)ConstantProvider.Get(103));
			// An unanswered question (empty FirstText) is turned into -1 instead of reading
			// FirstNumber.
			int value = string.IsNullOrEmpty(answer.FirstText) ? -1 : answer.FirstNumber;
			// TryParse writes 0 to limit on failure and its result is ignored, so null, empty or
			// non-numeric HautConduitMax all end up as limit 0.
			int.TryParse(this.Session.Appliance.HautConduitMax, out limit);
			// All three must hold. For example, a value that reaches both the threshold and a
			// parsed limit above Get(1) adds only this step and no length step.
			if (value >= ConstantProvider.Get(601) && limit > ConstantProvider.Get(1) && value >= limit) {
				tracker.AddState((EState)ConstantProvider.Get(466));
				return;
			}
			// limit 0 covers both an unparsable text and a literal 0; after the optional step,
			// control still falls through to ReportLengthState.
			if (limit == 0 && value >= ConstantProvider.Get(601)) {
				tracker.AddState((EState)ConstantProvider.Get(602));
			}
			this.ReportLengthState(tracker);
		}
		/// <summary>
		/// Shared tail of ReportEnabledState and ApplyRangeState: one step chosen by
		/// IsBuseConcentrique.
		/// </summary>
		private void ReportLengthState(StateTracker tracker)
		{
			if (this.Session.Appliance.IsBuseConcentrique()) {
				tracker.AddState((EState)ConstantProvider.Get(496));
				return;
			}
			tracker.AddState((EState)ConstantProvider.Get(43));
		}
		private void ReportSelectionState(StateTracker tracker)
		{
			// When CanSave holds, none of the recorded answers below are consulted.
			if (this.Session.State.CanSave()) {
				tracker.AddState((EState)ConstantProvider.Get(467));
				return;
			}
			// When this recorded answer does hold the kind, the candidate check is skipped and
			// ReportDefaultState runs directly.
			if (!this.Session.HasFieldKind((RecordState)ConstantProvider.Get(12), (FieldFlags)ConstantProvider.Get(3))) {
				FieldFlags flags = this.Session.GetFieldKind((RecordState)ConstantProvider.Get(359));
				FieldFlags[] candidates = new FieldFlags[ConstantProvider.Get(3)];
				candidates[ConstantProvider.Get(1)] = (FieldFlags)ConstantProvider.Get(8);
				candidates[ConstantProvider.Get(2)] = (FieldFlags)ConstantProvider.Get(11);
				// Only flags outside the candidates array add the standalone step and stop; a
				// match falls through to ReportDefaultState.
				if (!StateExtensions.IsOneOf(flags, candidates)) {
					tracker.AddState((EState)ConstantProvider.Get(22));
					return;
				}
			}
			this.ReportDefaultState(tracker);
		}
		private void ReportPairState(StateTracker tracker)
		{
			// The Get(40) step is added only when neither answer matches. Either match selects the
			// Get(434) step, which ReportDefaultState presets when CanSave is false.
			if (!this.Session.HasFieldKind((RecordState)ConstantProvider.Get(129), (FieldFlags)ConstantProvider.Get(2)) && !this.Session.HasFieldKind((RecordState)ConstantProvider.Get(2), (FieldFlags)ConstantProvider.Get(3))) {
				tracker.AddState((EState)ConstantProvider.Get(40));
				return;
			}
			tracker.AddState((EState)ConstantProvider.Get(434));
		}
		private void ReportPairAltState(StateTracker tracker)
		{
			// Unlike ReportPairState, this needs the first answer to match and the second not to.
			// Any other combination gives the Get(433) step, which ReportDefaultState presets when
			// CanSave holds.
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.Get(129), (FieldFlags)ConstantProvider.Get(3)) && !this.Session.HasFieldKind((RecordState)ConstantProvider.Get(2), (FieldFlags)ConstantProvider.Get(3))) {
				tracker.AddState((EState)ConstantProvider.Get(463));
				return;
			}
			tracker.AddState((EState)ConstantProvider.Get(433));
		}
		private void ReportFallbackState(StateTracker tracker)
		{
			// Without this answer, the tracker goes to DoNothing instead of the default tail.
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.Get(2), (FieldFlags)ConstantProvider.Get(2))) {
				this.ReportDefaultState(tracker);
				return;
			}
			this.DoNothing(tracker);
		}
		/// <summary>
		/// Adds one plain step, then two steps with preset answers; which of the first two is
		/// preset depends on CanSave, and the last one is always added.
		/// </summary>
		private void ReportDefaultState(StateTracker tracker)
		{
			tracker.AddState((EState)ConstantProvider.Get(497));
			if (this.Session.State.CanSave()) {
				tracker.AddWithResult((EState)ConstantProvider.Get(433), new QuestionView.Answer { Id = (FieldFlags)ConstantProvider.Get(7) });
			} else {
				tracker.AddWithResult((EState)ConstantProvider.Get(434), new QuestionView.Answer { Id = (FieldFlags)ConstantProvider.Get(7) });
			}
			tracker.AddWithResult((EState)ConstantProvider.Get(467), new QuestionView.Answer { Id = (FieldFlags)ConstantProvider.Get(2) });
		}
		private void ReportOwnerState(StateTracker tracker)
		{
			// There are three outcomes. When this answer matches, the next answer decides between
			// the plain step alone or that step preset plus a follow-up. When it does not match,
			// the step is preset and base.SetInitialState runs after it.
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.Get(234), (FieldFlags)ConstantProvider.Get(7))) {
				if (this.Session.HasFieldKind((RecordState)ConstantProvider.Get(129), (FieldFlags)ConstantProvider.Get(2))) {
					tracker.AddState((EState)ConstantProvider.Get(500));
					return;
				}
				tracker.AddWithResult((EState)ConstantProvider.Get(500), new QuestionView.Answer { Id = (FieldFlags)ConstantProvider.Get(7) });
				tracker.AddState((EState)ConstantProvider.Get(503));
				return;
			}
			tracker.AddWithResult((EState)ConstantProvider.Get(500), new QuestionView.Answer { Id = (FieldFlags)ConstantProvider.Get(7) });
			base.SetInitialState(tracker);
		}
		private void ReportRemoteState(StateTracker tracker)
		{
			// A match hands over to base.SetInitialState without adding a step here.
			// ReportRemoteFallbackState below has the same checks and steps.
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.Get(491), (FieldFlags)ConstantProvider.Get(3))) {
				base.SetInitialState(tracker);
				return;
			}
			tracker.AddState((EState)ConstantProvider.Get(500));
		}
		private void ReportRemoteFallbackState(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.Get(491), (FieldFlags)ConstantProvider.Get(3))) {
				base.SetInitialState(tracker);
				return;
			}
			tracker.AddState((EState)ConstantProvider.Get(500));
		}
		private void ApplyEndState(StateTracker tracker)
		{
			// Chosen up front but used only when kind equals Get(11) or Get(7).
			EState state;
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.Get(2), (FieldFlags)ConstantProvider.Get(2))) {
				state = (EState)ConstantProvider.Get(504);
			} else {
				state = (EState)ConstantProvider.Get(502);
			}
			int kind = (int)this.Session.GetFieldKind((RecordState)ConstantProvider.Get(492));
			// Values above Get(7) are settled here: two specific values add a step, and any other
			// adds none.
			if (kind > ConstantProvider.Get(7)) {
				if (kind == ConstantProvider.Get(8)) {
					tracker.AddState((EState)ConstantProvider.Get(26));
				} else if (kind == ConstantProvider.Get(11)) {
					tracker.AddState(state);
				}
				return;
			}
			// Offsets from Get(2): 0 defers to base.SetInitialState, 1 and 2 add nothing, and 3
			// adds the Get(501) step. For example, a kind equal to Get(2) plus 3 adds only that
			// step.
			switch (kind - ConstantProvider.Get(2)) {
				case 0:
					base.SetInitialState(tracker);
					return;
				case 1:
				case 2:
					return;
				case 3:
					tracker.AddState((EState)ConstantProvider.Get(501));
					return;
			}
			// Reached only for kinds not above Get(7) whose offset falls outside 0 to 3.
			if (kind == ConstantProvider.Get(7)) {
				tracker.AddState(state);
			}
		}
		private void ReportStandbyState(StateTracker tracker)
		{
			// ReportStandbyState, ReportStandbyAlt and ReportIdleState test the same answer and
			// otherwise defer to base.SetInitialState; they differ only in the step added on a
			// match.
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.Get(594), (FieldFlags)ConstantProvider.Get(2))) {
				this.ReportStandbyNone(tracker);
				return;
			}
			base.SetInitialState(tracker);
		}
		private void ReportStandbyNone(StateTracker tracker)
		{
			// Forwarding here gives the same step as the matching path of ReportIdleState.
			this.ReportIdleTimeout(tracker);
		}
		private void ReportStandbyAlt(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.Get(594), (FieldFlags)ConstantProvider.Get(2))) {
				this.ReportStandbyTimeout(tracker);
				return;
			}
			base.SetInitialState(tracker);
		}
		private void ReportStandbyTimeout(StateTracker tracker)
		{
			tracker.AddState((EState)ConstantProvider.Get(603));
		}
		private void ReportIdleState(StateTracker tracker)
		{
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.Get(594), (FieldFlags)ConstantProvider.Get(2))) {
				this.ReportIdleTimeout(tracker);
				return;
			}
			base.SetInitialState(tracker);
		}
		private void ReportIdleTimeout(StateTracker tracker)
		{
			tracker.AddState((EState)ConstantProvider.Get(604));
		}
		private void ApplyTypeState(StateTracker tracker)
		{
			FieldFlags flags = this.Session.GetFieldKind((RecordState)ConstantProvider.Get(274));
			// Offset from Get(2): 0 adds one step, 1 adds three in order, and 3 adds one. An
			// offset of 2 or any other value adds nothing.
			switch ((int)flags - ConstantProvider.Get(2)) {
			case 0:
				tracker.AddState((EState)ConstantProvider.Get(506));
				return;
			case 1:
				tracker.AddState((EState)ConstantProvider.Get(605));
				tracker.AddState((EState)ConstantProvider.Get(606));
				tracker.AddState((EState)ConstantProvider.Get(438));
				return;
			case 2:
				return;
			case 3:
				tracker.AddState((EState)ConstantProvider.Get(509));
				return;
			default:
				return;
			}
		}
		private void ApplyCompletionState(StateTracker tracker)
		{
			// This optional leading step does not affect which ending follows.
			if (this.Session.HasFieldKind((RecordState)ConstantProvider.Get(29), (FieldFlags)ConstantProvider.Get(3))) {
				tracker.AddState((EState)ConstantProvider.Get(607));
			}
			// The first operand needs both the recorded state and IsBuseConcentrique; the second recorded
			// state alone is enough to pick the shorter two-step ending.
			if ((this.Session.HasFieldKind((RecordState)ConstantProvider.Get(129), (FieldFlags)ConstantProvider.Get(2)) && this.Session.Appliance.IsBuseConcentrique())
				|| this.Session.HasFieldKind((RecordState)ConstantProvider.Get(2), (FieldFlags)ConstantProvider.Get(2))) {
				tracker.AddState((EState)ConstantProvider.Get(67));
				tracker.AddState((EState)ConstantProvider.Get(289));
				return;
			}
			// The longer three-step ending, used when neither condition above holds.
			tracker.AddState((EState)ConstantProvider.Get(45));
			tracker.AddState((EState)ConstantProvider.Get(268));
			tracker.AddState((EState)ConstantProvider.Get(505));
		}
	}
}
