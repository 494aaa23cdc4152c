/*
 * Builds standalone page definitions as static factory methods. Each call returns its own
 * populated Question, with kind, layout, state, texts and choices read from ConstantProvider and
 * StringResources lookups by numeric key. No method reads or writes shared state, so the methods
 * can be called in any order. Multi-choice pages fill a Choix array slot by slot. Single-entry
 * pages build one Choix holding a ChoiceField array and a required flag. Three methods read text
 * from a Session, and two call UpdateLabels before setting a final labelPDF on one entry.
 */
using NorveTor.Internal;

namespace App
{
	public partial class FormFactory
	{
		/// <summary>
		/// Fills three choice slots. The first two carry a ChoiceField array left at default
		/// element values, plus min and max bounds from lookups; the third has only a title and an
		/// answer text. The array length and every slot index come from ConstantProvider, so a new
		/// choice needs a length lookup large enough for its index, or the assignment throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static Question CreateMainForm()
		{
			var result = new Question();
			result.Kind = (RecordState)ConstantProvider.Get(612);
			result.Layout = (ItemKind)ConstantProvider.Get(1);
			result.State = (EState)ConstantProvider.Get(615);

			var choices = new Choix[ConstantProvider.Get(4)];
			choices[ConstantProvider.Get(1)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.Get(2),
				title = StringResources.Get(28744),
				answerText = StringResources.Get(4524),
				fields = new ChoiceField[ConstantProvider.Get(2)],
				labelPDF = StringResources.Get(121944),
				min = ConstantProvider.Get(215),
				max = ConstantProvider.Get(116)
			};
			choices[ConstantProvider.Get(2)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.Get(3),
				title = StringResources.Get(28857),
				answerText = StringResources.Get(28842),
				fields = new ChoiceField[ConstantProvider.Get(3)],
				labelPDF = StringResources.Get(121878),
				min = ConstantProvider.Get(2),
				max = ConstantProvider.Get(437)
			};
			choices[ConstantProvider.Get(3)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.Get(5),
				title = StringResources.Get(122307),
				answerText = StringResources.Get(122250)
			};
			result.Choices = choices;

			result.Note = StringResources.Get(122244);
			result.Text = StringResources.Get(122286);
			return result;
		}

		/// <summary>
		/// Builds a single-entry page. Its one Choix has a fields array with one slot set to a
		/// value cast to ChoiceField, and answer text and labelPDF share key 317.
		/// CreateSignatureForm, CreateContactForm2 and CreateAddressForm follow the same shape.
		/// They differ in the keys for state, kind and texts, and in whether a Hint is set.
		/// </summary>
		public static Question CreateNoticeForm()
		{
			var result = new Question();
			result.Text = StringResources.Get(122143);
			result.Kind = (RecordState)ConstantProvider.Get(608);

			var choices = new Choix[ConstantProvider.Get(2)];
			var choice = new Choix();
			choice.answerText = StringResources.Get(317);
			var fields = new ChoiceField[ConstantProvider.Get(2)];
			// The integer lookup is cast straight to ChoiceField, so the enum member depends
			// entirely on the value behind that key.
			fields[ConstantProvider.Get(1)] = (ChoiceField)ConstantProvider.Get(4);
			choice.fields = fields;
			choice.labelPDF = StringResources.Get(317);
			// The flag comes from comparing the lookup with zero, so it is true for any nonzero
			// constant and false only for zero.
			choice.answerRequired = ConstantProvider.Get(1) != 0;
			choices[ConstantProvider.Get(1)] = choice;
			result.Choices = choices;

			// Reads the same key and uses the same zero test as answerRequired above.
			result.IsVisible = ConstantProvider.Get(1) != 0;
			result.Note = StringResources.Get(121595);
			result.State = (EState)ConstantProvider.Get(611);
			return result;
		}

		/// <summary>
		/// Fills five titled choices by index, then builds a separate entry with a ChoiceField
		/// array and answer text key 317. That entry is placed at the slot given by key 0. The
		/// result's Hint, Kind, Layout, Text and State are set before the choices exist, since none
		/// of those assignments depends on them.
		/// </summary>
		public static Question CreateOptionsForm()
		{
			var result = new Question();
			result.Hint = StringResources.Get(121569);
			result.Kind = (RecordState)ConstantProvider.Get(609);
			result.Layout = (ItemKind)ConstantProvider.Get(0);
			result.Text = StringResources.Get(121365);
			result.State = (EState)ConstantProvider.Get(612);

			var choices = new Choix[ConstantProvider.Get(12)];
			choices[ConstantProvider.Get(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(2), title = StringResources.Get(121802), answerText = StringResources.Get(121831) };
			choices[ConstantProvider.Get(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(3), title = StringResources.Get(121757), answerText = StringResources.Get(94697) };
			choices[ConstantProvider.Get(3)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(5), title = StringResources.Get(121773), answerText = StringResources.Get(121718) };
			choices[ConstantProvider.Get(4)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(7), title = StringResources.Get(121710), answerText = StringResources.Get(121605) };
			choices[ConstantProvider.Get(5)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(8), title = StringResources.Get(121661), answerText = StringResources.Get(99436) };
			var other = new Choix();
			other.ChoiceId = (FieldFlags)ConstantProvider.Get(11);
			other.title = StringResources.Get(121045);
			other.answerText = StringResources.Get(317);
			var fields = new ChoiceField[ConstantProvider.Get(2)];
			fields[ConstantProvider.Get(1)] = (ChoiceField)ConstantProvider.Get(4);
			other.fields = fields;
			choices[ConstantProvider.Get(0)] = other;
			result.Choices = choices;

			result.Note = StringResources.Get(121080);
			// Called only after Choices and Note are assigned, so UpdateLabels runs against the
			// complete choice list. Its argument is true exactly when the lookup is nonzero.
			result.UpdateLabels(ConstantProvider.Get(1) != 0);
			// Set after UpdateLabels, so this label replaces anything that call may have written
			// to the entry at key 0. Moving the line above the call could let UpdateLabels
			// overwrite it.
			result.Choices[ConstantProvider.Get(0)].labelPDF = StringResources.Get(317);
			return result;
		}

		/// <summary>
		/// Same single-entry shape as CreateNoticeForm, but with a different text key, different
		/// state and kind keys, and no Hint. Note is assigned first here; all these property writes
		/// are independent, so their order has no effect.
		/// </summary>
		public static Question CreateSignatureForm()
		{
			var result = new Question();
			result.Note = StringResources.Get(121595);

			var choices = new Choix[ConstantProvider.Get(2)];
			var choice = new Choix();
			choice.answerText = StringResources.Get(317);
			var fields = new ChoiceField[ConstantProvider.Get(2)];
			fields[ConstantProvider.Get(1)] = (ChoiceField)ConstantProvider.Get(4);
			choice.fields = fields;
			choice.labelPDF = StringResources.Get(317);
			choice.answerRequired = ConstantProvider.Get(1) != 0;
			choices[ConstantProvider.Get(1)] = choice;
			result.Choices = choices;

			result.State = (EState)ConstantProvider.Get(608);
			result.Text = StringResources.Get(121057);
			result.IsVisible = ConstantProvider.Get(1) != 0;
			result.Kind = (RecordState)ConstantProvider.Get(610);
			return result;
		}

		public static Question CreateScrollPanelForm()
		{
			var result = new Question();

			// The array length is read from key 0, and the five slots below are indexed by keys 1,
			// 2, 3, 4 and 5.
			var choices = new Choix[ConstantProvider.Get(0)];
			// Unlike the next four entries, this one sets no labelPDF.
			choices[ConstantProvider.Get(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(2), title = StringResources.Get(74784), answerText = StringResources.Get(8150) };
			choices[ConstantProvider.Get(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(3), title = StringResources.Get(120909), answerText = StringResources.Get(120870), labelPDF = StringResources.Get(121299) };
			choices[ConstantProvider.Get(3)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(5), title = StringResources.Get(121173), answerText = StringResources.Get(121142), labelPDF = StringResources.Get(120538) };
			choices[ConstantProvider.Get(4)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(7), title = StringResources.Get(120409), answerText = StringResources.Get(120369), labelPDF = StringResources.Get(120365) };
			choices[ConstantProvider.Get(5)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(8), title = StringResources.Get(120671), answerText = StringResources.Get(120630), labelPDF = StringResources.Get(120026) };
			result.Choices = choices;

			result.Layout = (ItemKind)ConstantProvider.Get(0);
			result.State = (EState)ConstantProvider.Get(609);
			result.Kind = (RecordState)ConstantProvider.Get(603);
			result.Text = StringResources.Get(119897);
			result.Note = StringResources.Get(120270);
			return result;
		}

		/// <summary>
		/// Follows the CreateOptionsForm pattern. Four titled choices come first, then a separate
		/// entry with a ChoiceField array is placed at the slot for key 5. UpdateLabels is followed
		/// by a labelPDF override for that entry. Header properties are set before the choices are
		/// built.
		/// </summary>
		public static Question CreatePaymentForm()
		{
			var result = new Question();
			result.State = (EState)ConstantProvider.Get(610);
			result.Kind = (RecordState)ConstantProvider.Get(619);
			result.Text = StringResources.Get(120317);
			result.Note = StringResources.Get(120229);
			result.Layout = (ItemKind)ConstantProvider.Get(0);

			var choices = new Choix[ConstantProvider.Get(0)];
			choices[ConstantProvider.Get(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(2), title = StringResources.Get(100109), answerText = StringResources.Get(120130) };
			choices[ConstantProvider.Get(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(3), title = StringResources.Get(99571), answerText = StringResources.Get(120182) };
			choices[ConstantProvider.Get(3)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(5), title = StringResources.Get(99464), answerText = StringResources.Get(120163) };
			choices[ConstantProvider.Get(4)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(7), title = StringResources.Get(99392), answerText = StringResources.Get(99436) };
			var other = new Choix();
			other.ChoiceId = (FieldFlags)ConstantProvider.Get(8);
			other.title = StringResources.Get(120084);
			other.answerText = StringResources.Get(317);
			var fields = new ChoiceField[ConstantProvider.Get(2)];
			fields[ConstantProvider.Get(1)] = (ChoiceField)ConstantProvider.Get(4);
			other.fields = fields;
			choices[ConstantProvider.Get(5)] = other;
			result.Choices = choices;

			result.Hint = StringResources.Get(121569);
			// Hint and Choices are both assigned before this call, so UpdateLabels sees the full
			// question.
			result.UpdateLabels(ConstantProvider.Get(1) != 0);
			// Runs after UpdateLabels so this entry keeps label key 317 whatever that call sets.
			// The index must match the one used when the entry was stored above.
			result.Choices[ConstantProvider.Get(5)].labelPDF = StringResources.Get(317);
			return result;
		}

		/// <summary>
		/// Hands off to BuildDriftPage, passing a state and two texts.
		/// </summary>
		public static Question CreateDefaultForm()
		{
			return BuildDriftPage((EState)ConstantProvider.Get(603), StringResources.Get(52344), StringResources.Get(120076));
		}

		/// <summary>
		/// The session supplies caption text for the Hint, so it must be usable when this runs.
		/// Three choices are built, with ChoiceIds read from keys 2, 3 and 7. Only the third
		/// carries an Info text in addition to its labelPDF.
		/// </summary>
		public static Question CreateReportForm(Session session)
		{
			var result = new Question();
			// The resource string is used as a composite format whose {0} placeholder receives the
			// caption text. A placeholder index above 0 in that string would make string.Format
			// throw FormatException, since only one argument is passed.
			result.Hint = string.Format(StringResources.Get(119316), session.GetCaptionText());
			result.State = (EState)ConstantProvider.Get(619);

			var choices = new Choix[ConstantProvider.Get(4)];
			choices[ConstantProvider.Get(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(2), title = StringResources.Get(123780), answerText = StringResources.Get(8150), labelPDF = StringResources.Get(123780) };
			choices[ConstantProvider.Get(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(3), title = StringResources.Get(123673), answerText = StringResources.Get(123100), labelPDF = StringResources.Get(123315) };
			choices[ConstantProvider.Get(3)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(7), title = StringResources.Get(122590), answerText = StringResources.Get(118999), Info = StringResources.Get(122525), labelPDF = StringResources.Get(122755) };
			result.Choices = choices;

			result.Layout = (ItemKind)ConstantProvider.Get(0);
			result.Note = StringResources.Get(123864);
			result.Kind = (RecordState)ConstantProvider.Get(577);
			result.Text = StringResources.Get(118990);
			return result;
		}

		/// <summary>
		/// Same single-entry shape as CreateNoticeForm, though fields are attached before the
		/// texts, which has no effect because each line sets a distinct property. Hint, Note,
		/// IsVisible, Text and Kind are filled from their own keys after Choices.
		/// </summary>
		public static Question CreateContactForm2()
		{
			var result = new Question();

			var choices = new Choix[ConstantProvider.Get(2)];
			var choice = new Choix();
			var fields = new ChoiceField[ConstantProvider.Get(2)];
			fields[ConstantProvider.Get(1)] = (ChoiceField)ConstantProvider.Get(4);
			choice.fields = fields;
			choice.answerText = StringResources.Get(317);
			choice.labelPDF = StringResources.Get(317);
			choice.answerRequired = ConstantProvider.Get(1) != 0;
			choices[ConstantProvider.Get(1)] = choice;
			result.Choices = choices;

			result.State = (EState)ConstantProvider.Get(535);
			result.Hint = StringResources.Get(103502);
			result.Note = StringResources.Get(118918);
			result.IsVisible = ConstantProvider.Get(1) != 0;
			result.Text = StringResources.Get(118951);
			result.Kind = (RecordState)ConstantProvider.Get(503);
			return result;
		}

		/// <summary>
		/// Same single-entry shape, with IsVisible, State and Note set before the choice and Hint
		/// and Kind after it.
		/// </summary>
		public static Question CreateAddressForm()
		{
			var result = new Question();
			result.Text = StringResources.Get(118795);
			result.IsVisible = ConstantProvider.Get(1) != 0;
			result.State = (EState)ConstantProvider.Get(683);
			result.Note = StringResources.Get(104435);

			var choices = new Choix[ConstantProvider.Get(2)];
			var choice = new Choix();
			choice.answerText = StringResources.Get(317);
			var fields = new ChoiceField[ConstantProvider.Get(2)];
			fields[ConstantProvider.Get(1)] = (ChoiceField)ConstantProvider.Get(4);
			choice.fields = fields;
			choice.labelPDF = StringResources.Get(317);
			choice.answerRequired = ConstantProvider.Get(1) != 0;
			choices[ConstantProvider.Get(1)] = choice;
			result.Choices = choices;

			result.Hint = StringResources.Get(119267);
			result.Kind = (RecordState)ConstantProvider.Get(504);
			return result;
		}

		/// <summary>
		/// Builds the page Text from two session values, GetPromptText() as {0} and session.Hint as
		/// {1}. The result's own Hint is then set from a separate resource key. Three choices
		/// follow, with ChoiceIds from keys 2, 3 and 5.
		/// </summary>
		public static Question CreateErrorForm(Session session)
		{
			var result = new Question();
			result.Note = StringResources.Get(118372);
			result.Layout = (ItemKind)ConstantProvider.Get(0);
			// With two arguments supplied, the format string may use placeholders {0} and {1}. Any
			// higher index throws FormatException.
			result.Text = string.Format(StringResources.Get(118274), session.GetPromptText(), session.Hint);
			result.State = (EState)ConstantProvider.Get(454);
			result.Kind = (RecordState)ConstantProvider.Get(593);
			result.Hint = StringResources.Get(117977);

			var choices = new Choix[ConstantProvider.Get(4)];
			choices[ConstantProvider.Get(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(2), title = StringResources.Get(118105), answerText = StringResources.Get(13081) };
			choices[ConstantProvider.Get(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(3), title = StringResources.Get(118124), answerText = StringResources.Get(117493) };
			choices[ConstantProvider.Get(3)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(5), title = StringResources.Get(117476), answerText = StringResources.Get(8150) };
			result.Choices = choices;

			return result;
		}

		/// <summary>
		/// Builds two choices, with ChoiceIds from keys 3 and 8. Both carry a labelPDF; the first
		/// reuses its answer text key for it. Layout is read from key 3, which differs from the
		/// keys used by the other pages.
		/// </summary>
		public static Question CreateSummaryForm()
		{
			var result = new Question();
			result.State = (EState)ConstantProvider.Get(578);
			result.Text = StringResources.Get(94122);
			result.Hint = StringResources.Get(93609);

			var choices = new Choix[ConstantProvider.Get(3)];
			choices[ConstantProvider.Get(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(3), title = StringResources.Get(93975), answerText = StringResources.Get(8431), labelPDF = StringResources.Get(8431) };
			choices[ConstantProvider.Get(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(8), title = StringResources.Get(93193), answerText = StringResources.Get(100044), labelPDF = StringResources.Get(117379) };
			result.Choices = choices;

			result.Note = StringResources.Get(93574);
			result.Kind = (RecordState)ConstantProvider.Get(509);
			result.Layout = (ItemKind)ConstantProvider.Get(3);
			return result;
		}

		/// <summary>
		/// Builds a single entry like CreateNoticeForm, but its field value is cast from key 3
		/// instead of 4 and no labelPDF is set. Text is built last from session.GetDetailText(), so
		/// a session must be supplied.
		/// </summary>
		public static Question CreateRecordForm(Session session)
		{
			var result = new Question();

			var choices = new Choix[ConstantProvider.Get(2)];
			var choice = new Choix();
			var fields = new ChoiceField[ConstantProvider.Get(2)];
			fields[ConstantProvider.Get(1)] = (ChoiceField)ConstantProvider.Get(3);
			choice.fields = fields;
			choice.answerText = StringResources.Get(317);
			choice.answerRequired = ConstantProvider.Get(1) != 0;
			choices[ConstantProvider.Get(1)] = choice;
			result.Choices = choices;

			result.Hint = StringResources.Get(117428);
			result.Note = StringResources.Get(117740);
			result.IsVisible = ConstantProvider.Get(1) != 0;
			result.Layout = (ItemKind)ConstantProvider.Get(1);
			result.State = (EState)ConstantProvider.Get(586);
			result.Kind = (RecordState)ConstantProvider.Get(632);
			// The resource string is a composite format; the session's detail text fills {0}.
			result.Text = string.Format(StringResources.Get(117649), session.GetDetailText());
			return result;
		}
	}
}
