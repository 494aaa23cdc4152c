/*
 * Builds Question objects for a series of form pages, each holding a Choix array whose entries
 * carry an id, a title, answer text and a PDF label. Fixed pages are filled in place. Pages tied
 * to the report's primary conduit ask DeviceRepository for feature names or values and turn them
 * into choices with BuildChoices. When the conduit is missing or yields nothing, they fall back to
 * BuildRangedChoices or to a single typed-entry choice. CreateFormModel and CreateLinkedForm hold
 * the shared lookup-then-fallback path, and CreateRangeForm holds the shared two-choice range
 * layout; the public methods only supply text, note, state and kind. Each public method builds a
 * new Question, and no method keeps state between calls.
 */
using System.Collections.Generic;
using NorveTor.Internal;
using NorveTor.Public;

namespace App
{
	public partial class FormFactory
	{
		/// <summary>
		/// The question text is a formatted resource with the report's total area text inserted.
		/// The choices array is sized up front and filled by index, so any slot not assigned below
		/// stays null and is handed on as null in Choices.
		/// </summary>
		public static Question CreateSurveyPage(ProjectReport report)
		{
			var question = new Question();
			question.Text = string.Format(StringResources.a(103749), report.GetTotalAreaText());
			Choix[] array = new Choix[ConstantProvider.c(12)];
			array[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(103700), answerText = StringResources.a(71804), allowMultiple = ConstantProvider.c(1) != 0 };
			array[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(103733), answerText = StringResources.a(103122), allowMultiple = ConstantProvider.c(2) != 0 };
			array[ConstantProvider.c(3)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(103117), answerText = StringResources.a(103146), allowMultiple = ConstantProvider.c(2) != 0 };
			array[ConstantProvider.c(4)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(7), title = StringResources.a(103148), answerText = StringResources.a(103064), Info = StringResources.a(103059), allowMultiple = ConstantProvider.c(2) != 0 };
			array[ConstantProvider.c(5)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(8), title = StringResources.a(102958), answerText = StringResources.a(103370), Info = StringResources.a(103059), allowMultiple = ConstantProvider.c(2) != 0 };
			// Unlike the initializer entries, this choice carries a fields array with one assigned
			// slot and a placeholder. It is placed into the array only after those are set.
			var choice = new Choix();
			choice.ChoiceId = (FieldFlags)ConstantProvider.c(11);
			choice.title = StringResources.a(31236);
			choice.answerText = StringResources.a(317);
			ChoiceField[] fields = new ChoiceField[ConstantProvider.c(2)];
			fields[ConstantProvider.c(1)] = (ChoiceField)ConstantProvider.c(3);
			choice.fields = fields;
			choice.placeHolder = StringResources.a(103418);
			choice.allowMultiple = ConstantProvider.c(2) != 0;
			array[ConstantProvider.c(0)] = choice;
			question.Choices = array;
			question.Layout = (ItemKind)ConstantProvider.c(2);
			question.Kind = (RecordState)ConstantProvider.c(132);
			question.Note = StringResources.a(103414);
			question.State = (EState)ConstantProvider.c(544);
			// UpdateLabels runs after Choices, Layout, Kind, Note and State are all assigned, so
			// it is called on the fully populated question.
			question.UpdateLabels(ConstantProvider.c(1) != 0);
			// This labelPDF is written after UpdateLabels, so whatever that call leaves on this
			// choice, the returned question carries this value.
			question.Choices[ConstantProvider.c(0)].labelPDF = StringResources.a(317);
			return question;
		}

		/// <summary>
		/// Only one slot of the choices array is filled. That choice has a fields array with one
		/// set entry and is marked answerRequired.
		/// </summary>
		public static Question CreateBlankForm2()
		{
			var question = new Question();
			question.Note = StringResources.a(103270);
			question.Text = StringResources.a(103198);
			question.State = (EState)ConstantProvider.c(555);
			question.Kind = (RecordState)ConstantProvider.c(131);
			question.IsVisible = ConstantProvider.c(1) != 0;
			Choix[] array = new Choix[ConstantProvider.c(2)];
			var choice = new Choix();
			choice.answerText = StringResources.a(317);
			ChoiceField[] fields = new ChoiceField[ConstantProvider.c(2)];
			fields[ConstantProvider.c(1)] = (ChoiceField)ConstantProvider.c(4);
			choice.fields = fields;
			choice.labelPDF = StringResources.a(317);
			choice.answerRequired = ConstantProvider.c(1) != 0;
			array[ConstantProvider.c(1)] = choice;
			question.Choices = array;
			return question;
		}

		/// <summary>
		/// Both the second choice's title and its PDF label embed the session caption text, and
		/// GetCaptionText is called separately for each.
		/// </summary>
		public static Question CreateSummaryForm2(Session session)
		{
			var question = new Question();
			question.State = (EState)ConstantProvider.c(561);
			Choix[] array = new Choix[ConstantProvider.c(3)];
			array[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(102044), answerText = StringResources.a(102023), labelPDF = StringResources.a(102077) };
			array[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = string.Format(StringResources.a(101973), session.GetCaptionText()), answerText = StringResources.a(90255), labelPDF = string.Format(StringResources.a(101923), session.GetCaptionText()) };
			question.Choices = array;
			question.Layout = (ItemKind)ConstantProvider.c(3);
			question.Note = StringResources.a(102369);
			question.Kind = (RecordState)ConstantProvider.c(251);
			question.Text = StringResources.a(102289);
			return question;
		}

		/// <summary>
		/// The choices offered when the conduit gives no list: the default options with the first
		/// one reaching the selection put in front (BuildChoices(string)), their answer text made
		/// from label as BuildChoices(values, label) does. withEntry adds a last choice whose value
		/// is typed in.
		/// </summary>
		private static Choix[] BuildRangedChoices(string selected, string label, bool withEntry)
		{
			// Copying BuildChoices' result into a List allows an extra entry to be appended. The
			// loop edits the Choix objects through their references; Choix must be a class for
			// these assignments inside foreach to compile.
			var choices = new List<Choix>(BuildChoices(selected));
			foreach (Choix choice in choices)
			{
				// For example, with label "{0} m" and a choice whose ChoiceId casts to 3,
				// answerText becomes "3 m"; with no label, the title is reused. A label holding a
				// placeholder index above {0} makes string.Format throw FormatException.
				choice.answerText = label == null ? choice.title : string.Format(label, (int)choice.ChoiceId);
			}
			// The entry is added after the loop, so it keeps its own answer text and is never run
			// through the label formatting. It also gets a max and an empty fields array but no
			// ChoiceId.
			if (withEntry)
			{
				var entry = new Choix();
				entry.max = ConstantProvider.c(601);
				entry.answerText = StringResources.a(4524);
				entry.fields = new ChoiceField[ConstantProvider.c(2)];
				choices.Add(entry);
			}
			return choices.ToArray();
		}

		/// <summary>
		/// The four public callers (record, notice, contact, address) differ only in state, kind,
		/// text, note and label. CreateNoticeForm and CreateContactForm pass a null label, so
		/// answer texts fall back to titles in the ranged path.
		/// </summary>
		private static Question CreateFormModel(EState state, RecordState kind, ProjectReport report, string text, string note, string label = null)
		{
			// values stays null when the report has no primary conduit, which sends control to the
			// fallback below.
			IList<string> values = null;
			if (report.PrimaryConduit != null)
			{
				values = DeviceRepository.GetFeatureNames(report.PrimaryConduit.Id);
			}

			Choix[] choices;
			// Only null triggers the fallback. A non-null but empty list still goes to
			// BuildChoices, unlike CreateListForm and CreateListPageForm, which also test Count.
			if (values != null)
			{
				choices = BuildChoices(values, label);
			}
			else
			{
				choices = BuildRangedChoices(null, label, ConstantProvider.c(1) != 0);
			}

			return new Question { State = state, Kind = kind, Text = text, Note = note, Choices = choices };
		}

		public static Question CreateRecordForm2(ProjectReport report)
		{
			string text = StringResources.a(102227);
			string note = StringResources.a(102172);
			return CreateFormModel((EState)ConstantProvider.c(110), (RecordState)ConstantProvider.c(330), report, text, note, StringResources.a(4285));
		}

		public static Question CreateNoticeForm(ProjectReport report)
		{
			string text = StringResources.a(102152);
			string note = StringResources.a(101597);
			return CreateFormModel((EState)ConstantProvider.c(123), (RecordState)ConstantProvider.c(330), report, text, note, null);
		}

		private static Question CreateLinkedForm(EState state, ProjectReport report, string text, string note)
		{
			// fieldText is read from the report whether or not a conduit exists. It is used twice:
			// embedded in the label and as the key for the value lookup.
			string fieldText = report.GetFieldText((RecordState)ConstantProvider.c(330));
			string value = null;
			// The label wraps fieldText between two resource strings. When no value is found, it
			// is still passed to BuildRangedChoices to format the default options.
			string label = string.Concat(StringResources.a(101576), fieldText, StringResources.a(101580));
			if (report.PrimaryConduit != null)
			{
				value = DeviceRepository.FindFeatureValue(report.PrimaryConduit.Id, fieldText);
			}

			Choix[] choices;
			if (value != null)
			{
				// The single found value is placed into an array so it goes through the same
				// BuildChoices path as a list. Any slot left unset in that array is passed along
				// as null.
				string[] values = new string[ConstantProvider.c(2)];
				values[ConstantProvider.c(1)] = value;
				choices = BuildChoices(values, label);
			}
			else
			{
				choices = BuildRangedChoices(null, label, ConstantProvider.c(1) != 0);
			}

			// Kind is fixed here, so CreateLinkedInfoForm and CreateLinkedContactForm differ only
			// in state, text and note.
			return new Question { State = state, Kind = (RecordState)ConstantProvider.c(135), Text = text, Note = note, Choices = choices };
		}

		public static Question CreateLinkedInfoForm(ProjectReport report)
		{
			string text = StringResources.a(101626);
			string note = StringResources.a(101519);
			return CreateLinkedForm((EState)ConstantProvider.c(366), report, text, note);
		}

		public static Question CreateContactForm(ProjectReport report)
		{
			string text = StringResources.a(101562);
			string note = StringResources.a(101455);
			return CreateFormModel((EState)ConstantProvider.c(124), (RecordState)ConstantProvider.c(330), report, text, note, null);
		}

		public static Question CreateLinkedContactForm(ProjectReport report)
		{
			string text = StringResources.a(101498);
			string note = StringResources.a(101391);
			return CreateLinkedForm((EState)ConstantProvider.c(369), report, text, note);
		}

		/// <summary>
		/// Builds two fixed choices, each with its own fields array and its own min/max pair. The
		/// given text is appended to a resource prefix, so empty text leaves the prefix alone as
		/// the question text.
		/// </summary>
		private static Question CreateRangeForm(EState state, RecordState kind, string text, string note)
		{
			var question = new Question();
			question.Note = note;
			question.Text = StringResources.a(101434) + text;
			question.State = state;
			question.Kind = kind;
			Choix[] array = new Choix[ConstantProvider.c(3)];
			var choice = new Choix();
			choice.ChoiceId = (FieldFlags)ConstantProvider.c(2);
			choice.title = StringResources.a(28744);
			choice.fields = new ChoiceField[ConstantProvider.c(2)];
			choice.min = ConstantProvider.c(215);
			choice.max = ConstantProvider.c(427);
			choice.answerText = StringResources.a(4285);
			choice.labelPDF = StringResources.a(4285);
			array[ConstantProvider.c(1)] = choice;
			var choice2 = new Choix();
			choice2.ChoiceId = (FieldFlags)ConstantProvider.c(3);
			choice2.title = StringResources.a(53928);
			choice2.fields = new ChoiceField[ConstantProvider.c(3)];
			choice2.min = ConstantProvider.c(2);
			choice2.max = ConstantProvider.c(439);
			choice2.answerText = StringResources.a(28842);
			choice2.labelPDF = StringResources.a(28842);
			array[ConstantProvider.c(2)] = choice2;
			question.Choices = array;
			question.Layout = (ItemKind)ConstantProvider.c(1);
			return question;
		}

		public static Question CreateDefaultRangeForm()
		{
			// Passing empty text makes the question text just the prefix, and the note carries
			// this page's own resource.
			return CreateRangeForm((EState)ConstantProvider.c(199), (RecordState)ConstantProvider.c(405), "", StringResources.a(101846));
		}

		public static Question CreateAddressForm(ProjectReport report)
		{
			string text = StringResources.a(101882);
			string note = StringResources.a(101790);
			return CreateFormModel((EState)ConstantProvider.c(197), (RecordState)ConstantProvider.c(327), report, text, note, StringResources.a(4285));
		}

		public static Question CreateListForm(ProjectReport report)
		{
			List<string> values = null;
			if (report.PrimaryConduit != null)
			{
				// The lookup key comes from the report's field text for this record kind. It is
				// only read when a conduit exists.
				string fieldText = report.GetFieldText((RecordState)ConstantProvider.c(406));
				values = DeviceRepository.FindFeatureValues(report.PrimaryConduit.Id, fieldText);
			}

			Choix[] choices;
			// Both null and empty results fall back to one typed-entry choice. It has the same max
			// and answer text that BuildRangedChoices gives its entry, plus a PDF label, but no
			// preset options.
			if (values != null && values.Count != 0)
			{
				choices = BuildChoices(values, StringResources.a(101769));
			}
			else
			{
				Choix[] array = new Choix[ConstantProvider.c(2)];
				var choice = new Choix();
				choice.max = ConstantProvider.c(601);
				choice.answerText = StringResources.a(4524);
				choice.fields = new ChoiceField[ConstantProvider.c(2)];
				choice.labelPDF = StringResources.a(317);
				array[ConstantProvider.c(1)] = choice;
				choices = array;
			}

			return new Question { State = (EState)ConstantProvider.c(201), Kind = (RecordState)ConstantProvider.c(139), Text = StringResources.a(101763), Note = StringResources.a(101752), Choices = choices };
		}

		public static Question CreateListPageForm(ProjectReport report)
		{
			IList<string> values = null;
			if (report.PrimaryConduit != null)
			{
				values = DeviceRepository.GetFeatureNames(report.PrimaryConduit.Id);
			}

			// The same label feeds BuildChoices and becomes the fallback choice's PDF label, so
			// both paths produce the same PDF wording.
			string label = StringResources.a(101730);
			Choix[] choices;
			if (values != null && values.Count != 0)
			{
				choices = BuildChoices(values, label);
			}
			else
			{
				Choix[] array = new Choix[ConstantProvider.c(2)];
				var choice = new Choix();
				choice.max = ConstantProvider.c(601);
				choice.answerText = StringResources.a(4524);
				choice.fields = new ChoiceField[ConstantProvider.c(2)];
				choice.labelPDF = label;
				array[ConstantProvider.c(1)] = choice;
				choices = array;
			}

			return new Question { State = (EState)ConstantProvider.c(200), Kind = (RecordState)ConstantProvider.c(406), Text = StringResources.a(101659), Note = StringResources.a(101680), Choices = choices };
		}

		/// <summary>
		/// A fixed page that reads no report data: each filled choice carries a title, answer text
		/// and PDF label, and the question also sets a Hint.
		/// </summary>
		public static Question CreateMultiChoiceForm()
		{
			var question = new Question();
			question.Kind = (RecordState)ConstantProvider.c(642);
			Choix[] array = new Choix[ConstantProvider.c(5)];
			array[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(101082), answerText = StringResources.a(101112), labelPDF = StringResources.a(101108) };
			array[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(101027), answerText = StringResources.a(100939), labelPDF = StringResources.a(100931) };
			array[ConstantProvider.c(3)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(7), title = StringResources.a(100864), answerText = StringResources.a(101341), labelPDF = StringResources.a(101370) };
			array[ConstantProvider.c(4)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(101292), answerText = StringResources.a(8150), labelPDF = StringResources.a(101187) };
			question.Choices = array;
			question.Hint = StringResources.a(100559);
			question.Note = StringResources.a(100540);
			question.Text = StringResources.a(100514);
			question.Layout = (ItemKind)ConstantProvider.c(0);
			question.State = (EState)ConstantProvider.c(526);
			return question;
		}

		public static Question CreateGreetingForm(ProjectReport report)
		{
			// The name is read from the report state for one record kind before the question is
			// built. It is then inserted into the first choice's title through string.Format.
			string name = report.GetState((RecordState)ConstantProvider.c(112)).ThirdText;
			var question = new Question();
			question.Text = StringResources.a(100363);
			question.Note = StringResources.a(100792);
			question.Layout = (ItemKind)ConstantProvider.c(0);
			question.State = (EState)ConstantProvider.c(625);
			Choix[] array = new Choix[ConstantProvider.c(4)];
			array[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = string.Format(StringResources.a(100702), name), answerText = StringResources.a(100626) };
			array[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(100619), answerText = StringResources.a(100044) };
			array[ConstantProvider.c(3)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(100091), answerText = StringResources.a(88154) };
			question.Choices = array;
			// Kind is assigned after the choices; nothing in this method depends on that order.
			question.Kind = (RecordState)ConstantProvider.c(514);
			return question;
		}

		/// <summary>
		/// A fixed prompt page that reads no report data: three choices are assigned, each with
		/// title, answer text and PDF label.
		/// </summary>
		public static Question CreatePromptForm()
		{
			var question = new Question();
			question.Text = StringResources.a(99984);
			question.Note = StringResources.a(99913);
			question.State = (EState)ConstantProvider.c(562);
			question.Layout = (ItemKind)ConstantProvider.c(0);
			question.Kind = (RecordState)ConstantProvider.c(635);
			Choix[] array = new Choix[ConstantProvider.c(4)];
			array[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(99966), answerText = StringResources.a(99903), labelPDF = StringResources.a(99890) };
			array[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(100295), answerText = StringResources.a(100249), labelPDF = StringResources.a(100245) };
			array[ConstantProvider.c(3)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(100273), answerText = StringResources.a(100216), labelPDF = StringResources.a(100213) };
			question.Choices = array;
			return question;
		}
	}
}
