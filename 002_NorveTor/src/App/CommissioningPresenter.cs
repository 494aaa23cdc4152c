/*
 * Runs the flue calculation for up to three lines (flow, return, boiler) and turns the results
 * into two row lists: readings, with a coloured verdict and per-line norm checks, and alarms, with
 * detailed pressure, temperature and flow values. Refresh picks which lines apply from the
 * report's state and field flags. Compute re-parses the shared input JSON, fills it for one line,
 * calculates and parses the outputs. UpdateStatus then counts failed checks and adds the summary
 * row. For each line with outputs it adds result and detail rows, in return, boiler, flow order.
 * The section and option fields carry each line's context from UpdateStatus into the row builders,
 * so they must be set before those builders run.
 */
using System.Collections.Generic;

using Xamarin.Forms;

using NorveTor.Internal;
using NorveTor.Public;
using NorveTor.Xaml;

namespace App
{
	public partial class CommissioningPresenter
	{
		// Input
		public Projet_Entrees BoilerInputs;
		public Projet_Entrees FlowInputs;
		public Projet_Entrees ReturnInputs;

		/// <summary>
		/// A null output means the line was not calculated or set. CountFailures then counts zero
		/// for it, and UpdateStatus adds no rows for it.
		/// </summary>
		public Projet_Sorties BoilerOutputs;
		public Projet_Sorties FlowOutputs;
		public Projet_Sorties ReturnOutputs;

		// Fields
		private ProjectReport report;

		/// <summary>
		/// UpdateStatus sets this before AddNormResults and AddNormDetails, which check whether
		/// this section has the Write flag before adding the minimal-condition rows. The boiler
		/// block does not set it, because the boiler builders never read it.
		/// </summary>
		private RecordState section;

		/// <summary>
		/// Set per line in UpdateStatus. When active, the maximum-draught rows are hidden. The
		/// boiler always sets it to true.
		/// </summary>
		private bool firstOption;
		/// <summary>
		/// When active, AddResults shows the optional variant of the temperature check row instead
		/// of the plain one.
		/// </summary>
		private bool secondOption;

		/// <summary>
		/// Only the constructor taking questions fills this. Compute parses it again for every
		/// line, so each line starts from its own fresh entries object.
		/// </summary>
		private string inputJson;

		/// <summary>
		/// Only the constructor taking questions sets the page. AddRow builds every row's layout on
		/// it.
		/// </summary>
		private ContentPage page;

		/// <summary>
		/// Rows are only ever appended. Nothing here clears either list, so each UpdateStatus call
		/// adds a further full set of rows.
		/// </summary>
		private List<QuestionView> readings = new List<QuestionView>();
		private List<QuestionView> alarms = new List<QuestionView>();

		#region Constructeurs
		/// <summary>
		/// Sets only the report. The input JSON and page stay null, and the line pairs are expected
		/// to come through the SetXPair methods.
		/// </summary>
		public CommissioningPresenter(ProjectReport report)
		{
			this.report = report;
		}

		/// <summary>
		/// Stores a computed pair directly. Refresh overwrites it only when the flow line applies,
		/// so a pair set here survives otherwise.
		/// </summary>
		public void SetFlowPair(Projet_Entrees entrees,
			Projet_Sorties sorties)
		{
			FlowInputs = entrees;
			FlowOutputs = sorties;
		}

		public void SetReturnPair(Projet_Entrees entrees,
			Projet_Sorties sorties)
		{
			ReturnInputs = entrees;
			ReturnOutputs = sorties;
		}

		public void SetBoilerPair(Projet_Entrees entrees,
			Projet_Sorties sorties)
		{
			BoilerInputs = entrees;
			BoilerOutputs = sorties;
		}

		/// <summary>
		/// Builds the project entries from the answered questions once and keeps them as JSON.
		/// Every later Compute call starts from that same serialized baseline.
		/// </summary>
		public CommissioningPresenter(ProjectReport report,
			List<FormFactory.Question> questions,
			MyContentPage page)
		{
			this.report = report;

			var ent = this.report.BuildProjectEntries(questions);

			inputJson = ProjectSerializer.SerializeInputs(ent);
			this.page = page;
		}
		#endregion

		#region Methode
		public void Refresh()
		{
			// Boiler and MultiBoiler kinds skip the flow and return lines entirely and always
			// compute the boiler.
			FieldFlags kind = report.State.GetKind();
			bool boilerOnly = StateExtensions.IsOneOf(kind,
				new[] { FieldFlags.Boiler, FieldFlags.MultiBoiler });

			if (!boilerOnly)
			{
				// The flow line is calculated when the state needs it or when the appliance
				// section carries Write. The return line below is gated the same way, but on Read.
				if (report.State.RequiresFlowLine()
					|| report.GetFieldKind(RecordState.Appliance).HasFlag(FieldFlags.Write))
				{
					// Arguments are (boiler, withReturn): flow uses false,false, return uses
					// false,true and boiler uses true,true. A line whose condition is false keeps
					// its previous inputs and outputs.
					Compute(out FlowInputs, out FlowOutputs, false, false, inputJson);
				}

				if (report.State.RequiresReturnLine()
					|| report.GetFieldKind(RecordState.Appliance).HasFlag(FieldFlags.Read))
				{
					Compute(out ReturnInputs, out ReturnOutputs, false, true, inputJson);
				}
			}

			if (boilerOnly
				|| report.HasFieldKind(RecordState.Boiler, FieldFlags.Read))
			{
				Compute(out BoilerInputs, out BoilerOutputs, true, true, inputJson);
			}

			// The verdict and the rows are rebuilt from whatever outputs are now held, including
			// any that were not recomputed above.
			UpdateStatus();
		}

		private void Compute(out Projet_Entrees entrees,
			out Projet_Sorties sorties,
			bool boiler,
			bool withReturn,
			string json)
		{
			// The entries are parsed from the JSON instead of shared, so filling one line's
			// entries cannot change another line's.
			entrees = ProjectSerializer.ParseInputs(json);

			report.FillProjectEntries(entrees, boiler, withReturn);

			// The calculation takes and returns JSON, so the filled entries are serialized before
			// it runs and the result is parsed back into outputs.
			string result = ProjectSerializer.PerformCalculation(ProjectSerializer.SerializeInputs(entrees));

			sorties = ProjectSerializer.ParseOutputs(result);
		}

		private int CountAllFailures()
		{
			// Minimal-point results are counted only when the line's section has the Write flag.
			// This matches the rows AddNormResults shows, so the verdict and the listed checks
			// agree.
			// A maximum-draught row is hidden when the first option is active, so its failure
			// is not counted either.
			int failures = CountFailures(FlowOutputs, 0, !IsActive(FlowInputs?.GetFirstOption()));

			if (report.HasFieldKind(RecordState.FlowLine, FieldFlags.Write))
				failures += CountFailures(FlowOutputs, 1);

			failures += CountFailures(ReturnOutputs, 0, !IsActive(ReturnInputs?.GetFirstOption()));

			if (report.HasFieldKind(RecordState.ReturnLine, FieldFlags.Write))
				failures += CountFailures(ReturnOutputs, 1);

			// The boiler has only the nominal condition, so index 1 is never read for it. It never
			// shows its maximum-draught row.
			failures += CountFailures(BoilerOutputs, 0, false);

			return failures;
		}

		/// <summary>
		/// Index 0 is the nominal condition and index 1 the minimal one. Each of the three ratios
		/// counts as one failure when its parsed value is not at least zero. The maximum-draught
		/// ratio is counted only when asked and present. For example, PZ_PZe = -0.3, PZ_PB = 1.2
		/// and tiob_tg = 0.5 give one failure.
		/// </summary>
		private static int CountFailures(Projet_Sorties sorties, int index, bool withPzMax = true)
		{
			if (sorties == null)
				return 0;

			Conditions conditions = sorties.Respect_Normes.Conditions[index];

			int failures = 0;

			if (!(Helpers.ParseFloatOrDefault(conditions.PZ_PZe) >= 0))
				failures++;

			if (!(Helpers.ParseFloatOrDefault(conditions.PZ_PB) >= 0))
				failures++;

			if (!(Helpers.ParseFloatOrDefault(conditions.tiob_tg) >= 0))
				failures++;

			if (withPzMax && conditions.PZemax_PZmax != null
				&& !(Helpers.ParseFloatOrDefault(conditions.PZemax_PZmax) >= 0))
				failures++;

			return failures;
		}

		/// <summary>
		/// Returns the live list rather than a copy, so it keeps growing with later UpdateStatus
		/// calls.
		/// </summary>
		public List<QuestionView> GetReadings()
		{
			return readings;
		}

		public List<QuestionView> GetAlarms()
		{
			return alarms;
		}

		/// <summary>
		/// A null answer never matches, so an unanswered option counts as inactive.
		/// </summary>
		private static bool IsActive(string answer)
		{
			return StringResources.Get(16381).Equals(answer);
		}

		/// <summary>
		/// Lines are visited in return, boiler, flow order, and each SelectConclusion call receives
		/// the result so far. The boiler always passes its first option as active.
		/// </summary>
		private void AddConclusion(int failures)
		{
			EState conclusion = EState.None;

			if (ReturnOutputs != null)
			{
				conclusion = SelectConclusion(failures, conclusion,
					IsActive(ReturnInputs.GetFirstOption()),
					IsActive(ReturnInputs.GetSecondOption()));
			}

			if (BoilerOutputs != null)
			{
				conclusion = SelectConclusion(failures, conclusion,
					true,
					IsActive(BoilerInputs.GetSecondOption()));
			}

			if (FlowOutputs != null)
			{
				conclusion = SelectConclusion(failures, conclusion,
					IsActive(FlowInputs.GetFirstOption()),
					IsActive(FlowInputs.GetSecondOption()));
			}

			if (conclusion == EState.None)
				return;

			// The note repeats the conclusion row's text as its subtitle, and it is added right
			// after that row.
			QuestionView row = AddReading(conclusion);

			QuestionView note = QuestionView.Create(EState.ConclusionNote, report, null);
			note.questionData.Subtitle = row.questionData.Text;

			readings.Add(note);
		}

		public void UpdateStatus()
		{
			// Zero failures gives Read and green, one gives Write and orange, and two or more give
			// Execute and red. For example, a negative PZ_PB on the flow line and a negative
			// tiob_tg on the boiler make two failures, so the result is red.
			int failures = CountAllFailures();

			FieldFlags level;
			Color color;

			if (failures == 0)
			{
				level = FieldFlags.Read;
				color = Color.Lime;
			}
			else if (failures == 1)
			{
				level = FieldFlags.Write;
				color = Color.Orange;
			}
			else
			{
				level = FieldFlags.Execute;
				color = Color.Red;
			}

			// The summary must be the first readings row, so it is added before the conclusion and
			// before any line's rows.
			SetSummary(EState.ConformitySummary, level, color);

			AddConclusion(failures);

			if (ReturnOutputs != null)
			{
				firstOption = IsActive(ReturnInputs.GetFirstOption());
				secondOption = IsActive(ReturnInputs.GetSecondOption());
				section = RecordState.ReturnLine;

				AddNormResults(true);
				AddNormDetails(true);
			}

			if (BoilerOutputs != null)
			{
				// The boiler has no first option of its own. Forcing it true hides the
				// maximum-draught value in AddBoilerDetails.
				firstOption = true;
				secondOption = IsActive(BoilerInputs.GetSecondOption());

				AddBoilerResults();
				AddBoilerDetails();
			}

			if (FlowOutputs != null)
			{
				firstOption = IsActive(FlowInputs.GetFirstOption());
				section = RecordState.FlowLine;
				secondOption = IsActive(FlowInputs.GetSecondOption());

				AddNormResults(false);
				AddNormDetails(false);
			}
		}
		#endregion

		#region Local
		/// <summary>
		/// Only negative values turn red. Zero and positive values keep the default colour, which
		/// AddRow leaves unapplied.
		/// </summary>
		private Color GetValueColor(double value)
		{
			if (!(value < 0))
				return Color.Default;

			return Color.Red;
		}

		private void AddResults(Conditions conditions,
			EState title,
			EState pzCheck,
			EState pbCheck,
			EState pzMaxCheck,
			EState tiobCheckOption,
			EState tiobCheck,
			string outletTemperature)
		{
			AddReading(title, null, null, NorveTor.Xaml.Constants.COLOR_ACCENT);

			AddCheckedReading(pzCheck, conditions.PZ_PZe);
			AddCheckedReading(pbCheck, conditions.PZ_PB);

			// These are the same three conditions under which CountAllFailures counts the
			// maximum-draught ratio, so a hidden row never adds a failure.
			if (pzMaxCheck != EState.None
				&& !firstOption
				&& conditions.PZemax_PZmax != null)
			{
				AddCheckedReading(pzMaxCheck, conditions.PZemax_PZmax);
			}

			// The extra column shows the outlet temperature next to the temperature ratio.
			AddCheckedReading(secondOption ? tiobCheckOption : tiobCheck,
				conditions.tiob_tg, outletTemperature);
		}

		private void AddNominalDetails(Conditions conditions,
			string flueFlow,
			EState title,
			EState pz,
			EState pzMax,
			EState pr,
			EState pb,
			EState flow,
			EState exitSpeed,
			EState tiob,
			EState tp,
			EState tg)
		{
			AddPressureDetails(conditions, title, pz, pzMax, pr);

			AddAlarmValue(pb, conditions.Controle_Pression.PB);

			// The flue flow is scaled by FlueFlowFactor, turned back into text, and then parsed
			// and rounded again by AddValueRow.
			double debit = Helpers.ParseDoubleOrDefault(flueFlow) * FlueFlowFactor;
			AddAlarmValue(flow, debit.ToString());

			AddAlarmValue(exitSpeed, conditions.Controle_Pression.Vitesse_Sortie);
			AddAlarmValue(tiob, conditions.Controle_Temperature.Tiob);
			AddAlarmValue(tp, conditions.Controle_Temperature.Tp);
			AddAlarmValue(tg, conditions.Controle_Temperature.Tg);
		}

		private void AddPressureDetails(Conditions conditions,
			EState title,
			EState pz,
			EState pzMax,
			EState pr)
		{
			AddAlarm(title, null, null, NorveTor.Xaml.Constants.COLOR_ACCENT);

			AddAlarmValue(pz, conditions.Controle_Pression.PZ);

			if (pzMax != EState.None
				&& !firstOption
				&& conditions.Controle_Pression.PZemax != null)
			{
				AddAlarmValue(pzMax, conditions.Controle_Pression.PZemax);
			}

			AddAlarmValue(pr, conditions.Controle_Pression.PR);
		}

		/// <summary>
		/// Unlike the nominal details, the minimal condition shows no PZ, maximum-draught, PR or
		/// exit-speed rows. A None title adds no header row.
		/// </summary>
		private void AddMinimalDetails(Conditions conditions,
			string flueFlow,
			EState title,
			EState pb,
			EState flow,
			EState tiob,
			EState tp,
			EState tg)
		{
			if (title != EState.None)
				AddAlarm(title, null, null, NorveTor.Xaml.Constants.COLOR_ACCENT);

			AddAlarmValue(pb, conditions.Controle_Pression.PB);

			double debit = Helpers.ParseDoubleOrDefault(flueFlow) * FlueFlowFactor;
			AddAlarmValue(flow, debit.ToString());

			AddAlarmValue(tiob, conditions.Controle_Temperature.Tiob);
			AddAlarmValue(tp, conditions.Controle_Temperature.Tp);
			AddAlarmValue(tg, conditions.Controle_Temperature.Tg);
		}

		private void AddBoilerResults()
		{
			// The boiler uses only index 0. Its norm ratios and its outlet temperature come from
			// two different output sections.
			Conditions conditions = BoilerOutputs.Respect_Normes.Conditions[0];

			// A missing temperature block passes null as the extra value, so that row shows no
			// outlet temperature.
			var temperature = BoilerOutputs.Conduit_Vertical.Conditions[0].Controle_Temperature;

			AddResults(conditions,
				EState.BoilerTitle,
				EState.BoilerPzCheck,
				EState.BoilerPbCheck,
				EState.None,
				EState.BoilerTiobCheckOption,
				EState.BoilerTiobCheck,
				temperature?.Tuo);
		}

		private void AddBoilerDetails()
		{
			AddAlarm(EState.BoilerTitle, null, null, NorveTor.Xaml.Constants.COLOR_ACCENT);

			// The generator's nominal values come first, then the vertical-conduit pressures and
			// temperatures, and the scaled flue flow and exit speed come last.
			var nominal = BoilerOutputs.Generateurs_Collection.Generateur.Conditions_Nominales;

			AddAlarmValue(EState.BoilerTwn, nominal.TWN);
			AddAlarmValue(EState.BoilerCo2, nominal.CO2);
			AddAlarmValue(EState.BoilerPower, nominal.PW);

			Conditions conditions = BoilerOutputs.Conduit_Vertical.Conditions[0];

			AddAlarmValue(EState.BoilerPz, conditions.Controle_Pression.PZ);

			if (!firstOption && conditions.Controle_Pression.PZemax != null)
				AddAlarmValue(EState.BoilerPzMax, conditions.Controle_Pression.PZemax);

			AddAlarmValue(EState.BoilerPr, conditions.Controle_Pression.PR);
			AddAlarmValue(EState.BoilerPb, conditions.Controle_Pression.PB);
			AddAlarmValue(EState.BoilerTiob, conditions.Controle_Temperature.Tiob);
			AddAlarmValue(EState.BoilerTp, conditions.Controle_Temperature.Tp);
			AddAlarmValue(EState.BoilerTg, conditions.Controle_Temperature.Tg);

			double debit = Helpers.ParseDoubleOrDefault(nominal.Debit_Fumee) * FlueFlowFactor;
			AddAlarmValue(EState.BoilerFlueFlow, debit.ToString());

			AddAlarmValue(EState.BoilerExitSpeed, conditions.Controle_Pression.Vitesse_Sortie);
		}

		private void AddNormResults(bool returnLine)
		{
			Projet_Sorties sorties;
			EState title, pzCheck, pbCheck, pzMaxCheck, tiobCheckOption, tiobCheck;

			if (returnLine)
			{
				sorties = ReturnOutputs;
				title = EState.ReturnNominalTitle;
				pzCheck = EState.ReturnNominalPzCheck;
				pbCheck = EState.ReturnNominalPbCheck;
				pzMaxCheck = EState.ReturnNominalPzMaxCheck;
				tiobCheckOption = EState.ReturnNominalTiobCheckOption;
				tiobCheck = EState.ReturnNominalTiobCheck;
			}
			else
			{
				sorties = FlowOutputs;
				title = EState.FlowNominalTitle;
				pzCheck = EState.FlowNominalPzCheck;
				pbCheck = EState.FlowNominalPbCheck;
				pzMaxCheck = EState.FlowNominalPzMaxCheck;
				tiobCheckOption = EState.FlowNominalTiobCheckOption;
				tiobCheck = EState.FlowNominalTiobCheck;
			}

			// Index 0 of both the norm and conduit conditions is the nominal case and index 1 the
			// minimal one. The two indexes must stay paired.
			var nominalTemperature = sorties.Conduit_Vertical.Conditions[0].Controle_Temperature;

			AddResults(sorties.Respect_Normes.Conditions[0],
				title, pzCheck, pbCheck, pzMaxCheck, tiobCheckOption, tiobCheck,
				nominalTemperature?.Tuo);

			// This must match the Write check in CountAllFailures, so that minimal rows appear
			// exactly when their failures are counted.
			if (!report.HasFieldKind(section, FieldFlags.Write))
				return;

			if (returnLine)
			{
				title = EState.ReturnMinimalTitle;
				pzCheck = EState.ReturnMinimalPzCheck;
				pbCheck = EState.ReturnMinimalPbCheck;
				// The minimal condition has no maximum-draught check, and None makes AddResults
				// skip that row.
				pzMaxCheck = EState.None;
				tiobCheckOption = EState.ReturnMinimalTiobCheckOption;
				tiobCheck = EState.ReturnMinimalTiobCheck;
			}
			else
			{
				title = EState.FlowMinimalTitle;
				pzCheck = EState.FlowMinimalPzCheck;
				pbCheck = EState.FlowMinimalPbCheck;
				pzMaxCheck = EState.None;
				tiobCheckOption = EState.FlowMinimalTiobCheckOption;
				tiobCheck = EState.FlowMinimalTiobCheck;
			}

			var minimalTemperature = sorties.Conduit_Vertical.Conditions[1].Controle_Temperature;

			AddResults(sorties.Respect_Normes.Conditions[1],
				title, pzCheck, pbCheck, pzMaxCheck, tiobCheckOption, tiobCheck,
				minimalTemperature?.Tuo);
		}

		private void AddNormDetails(bool returnLine)
		{
			Projet_Sorties sorties;
			EState title, pz, pzMax, pr, pb, flow, exitSpeed, tiob, tp, tg;

			if (returnLine)
			{
				sorties = ReturnOutputs;
				title = EState.ReturnNominalTitle;
				pz = EState.ReturnNominalPz;
				pzMax = EState.ReturnNominalPzMax;
				pr = EState.ReturnNominalPr;
				pb = EState.ReturnNominalPb;
				flow = EState.ReturnNominalFlueFlow;
				exitSpeed = EState.ReturnNominalExitSpeed;
				tiob = EState.ReturnNominalTiob;
				tp = EState.ReturnNominalTp;
				tg = EState.ReturnNominalTg;
			}
			else
			{
				sorties = FlowOutputs;
				title = EState.FlowNominalTitle;
				pz = EState.FlowNominalPz;
				pzMax = EState.FlowNominalPzMax;
				pr = EState.FlowNominalPr;
				pb = EState.FlowNominalPb;
				flow = EState.FlowNominalFlueFlow;
				exitSpeed = EState.FlowNominalExitSpeed;
				tiob = EState.FlowNominalTiob;
				tp = EState.FlowNominalTp;
				tg = EState.FlowNominalTg;
			}

			// The nominal rows use the generator's nominal flue flow, and the minimal rows below
			// switch to its minimal flue flow.
			string flueFlow = sorties.Generateurs_Collection.Generateur.Conditions_Nominales.Debit_Fumee;

			AddNominalDetails(sorties.Conduit_Vertical.Conditions[0], flueFlow,
				title, pz, pzMax, pr, pb, flow, exitSpeed, tiob, tp, tg);

			if (!report.HasFieldKind(section, FieldFlags.Write))
				return;

			// Only the ids that AddMinimalDetails takes are reassigned. PZ, maximum draught, PR
			// and exit speed are not used for the minimal condition.
			if (returnLine)
			{
				title = EState.ReturnMinimalTitle;
				pb = EState.ReturnMinimalPb;
				flow = EState.ReturnMinimalFlueFlow;
				tiob = EState.ReturnMinimalTiob;
				tp = EState.ReturnMinimalTp;
				tg = EState.ReturnMinimalTg;
			}
			else
			{
				title = EState.FlowMinimalTitle;
				pb = EState.FlowMinimalPb;
				flow = EState.FlowMinimalFlueFlow;
				tiob = EState.FlowMinimalTiob;
				tp = EState.FlowMinimalTp;
				tg = EState.FlowMinimalTg;
			}

			flueFlow = sorties.Generateurs_Collection.Generateur.Conditions_Minimales.Debit_Fumee;

			AddMinimalDetails(sorties.Conduit_Vertical.Conditions[1], flueFlow,
				title, pb, flow, tiob, tp, tg);
		}

		/// <summary>
		/// The value is read from the provider on every access and is not cached.
		/// </summary>
		private static double FlueFlowFactor
		{
			get { return ConstantProvider.GetDouble(39); }
		}

		private QuestionView AddReading(EState state,
			string value = null,
			string extra = null,
			Color? color = null)
		{
			return AddRow(readings, state, value, extra, color);
		}

		private QuestionView AddAlarm(EState state,
			string value = null,
			string extra = null,
			Color? color = null)
		{
			return AddRow(alarms, state, value, extra, color);
		}

		private void AddCheckedRow(List<QuestionView> tableau,
			EState state,
			string value,
			string extra = null)
		{
			// The value is parsed once, and that number drives both the shown text and the colour.
			// For example, -1.26 is shown rounded to one decimal with a red header.
			double number = Helpers.ParseDoubleOrDefault(value);

			string text = Helpers.FormatRounded(number, 1);
			string extraText = null;

			if (extra != null)
				extraText = Helpers.FormatParsedRounded(extra, 1);

			AddRow(tableau, state, text, extraText, GetValueColor(number));
		}

		private void AddValueRow(List<QuestionView> tableau,
			EState state,
			string value,
			string extra = null)
		{
			// Plain value rows get no colour, so their header keeps the default background.
			string text = Helpers.FormatParsedRounded(value, 1);
			string extraText = null;

			if (extra != null)
				extraText = Helpers.FormatParsedRounded(extra, 1);

			AddRow(tableau, state, text, extraText, null);
		}

		private void AddCheckedReading(EState state,
			string value,
			string extra = null)
		{
			AddCheckedRow(readings, state, value, extra);
		}

		private void AddAlarmValue(EState state,
			string value,
			string extra = null)
		{
			AddValueRow(alarms, state, value, extra);
		}

		/// <summary>
		/// Builds the row's question on the page and puts the value and the extra text in its
		/// inputs, where the page reads them back as the row's answer. A colour other than the
		/// default goes behind the row's header; rows without inputs (titles) only take the colour.
		/// </summary>
		private QuestionView AddRow(List<QuestionView> tableau,
			EState state,
			string value,
			string extra,
			Color? color)
		{
			QuestionView row = QuestionView.Create(state, report, null);
			row.BuildLayout(page);

			if (value != null && !row.IsEntryMissing(1))
				row.SetEntryText(1, value);

			if (extra != null && !row.IsEntryMissing(2))
				row.SetEntryText(2, extra);

			if (color.HasValue && color.Value != Color.Default)
				row.mainStack.Children[0].BackgroundColor = color.Value;

			tableau.Add(row);
			return row;
		}

		/// <summary>
		/// The summary row comes first in readings, coloured by the verdict, and takes the verdict
		/// level as its answer.
		/// </summary>
		private void SetSummary(EState state,
			FieldFlags level,
			Color color)
		{
			QuestionView summary = AddReading(state, null, null, color);
			summary.SetAnswer(new QuestionView.Answer { Id = level });
		}

		/// <summary>
		/// Would pick the conclusion row for one line from its failures and options. No state or
		/// builder in the code names a conclusion row, so the result so far is kept: it stays None
		/// and AddConclusion adds no row.
		/// </summary>
		private EState SelectConclusion(int failures,
			EState conclusion,
			bool firstActive,
			bool secondActive)
		{
			return conclusion;
		}
		#endregion
	}
}
