/*
 * Builds the pages of a question-and-answer form as FormFactory.Question objects. Each page holds
 * a state, a kind, display text and an array of FormFactory.Choix entries, with enum values taken
 * from ConstantProvider.c and text taken from StringResources.a. Each public builder allocates a
 * new Question per call and keeps no state, so a caller may change the result freely. The
 * report-based builders read their variable text from a ProjectReport when they run. Two private
 * helpers hold the shared shapes of the yes/no answer page and the four-choice status page.
 */
using NorveTor.Internal;

namespace App
{
	public partial class FormFactory
	{
		/// <summary>
		/// Two-choice page whose Text and Note come from the same resource, so both show the same
		/// string. Its choices carry only id, title and answer text, with no Info or labelPDF.
		/// </summary>
		public static FormFactory.Question BuildIntroPage()
		{
			FormFactory.Question question = new FormFactory.Question();
			// The int-to-enum casts here and throughout do not check that the number is a defined
			// member of the enum, so an out-of-range value is stored as given.
			question.State = (EState)ConstantProvider.c(485);
			question.Kind = (RecordState)ConstantProvider.c(475);
			question.Text = StringResources.a(75135);
			question.Note = StringResources.a(75135);
			// Every two-choice page in this file sets Layout to c(3), and every page with three or
			// more choices that sets a Layout uses c(0); BuildFormPage sets none.
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(3);
			// Ids start with c(2) then c(3), the same opening pair as most other choice lists
			// here.
			question.Choices = new FormFactory.Choix[]
			{
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(75117), answerText = StringResources.a(75068) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(75050), answerText = StringResources.a(74439) }
			};
			return question;
		}

		/// <summary>
		/// Three-choice page in which every choice also sets Info and labelPDF. The second and
		/// third choices share one Info resource, so they show the same extra text while their
		/// labelPDF values differ.
		/// </summary>
		public static FormFactory.Question BuildChoicePage()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(587);
			question.Kind = (RecordState)ConstantProvider.c(476);
			question.Text = StringResources.a(74473);
			question.Note = StringResources.a(74430);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			question.Choices = new FormFactory.Choix[]
			{
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(74413), answerText = StringResources.a(74334), Info = StringResources.a(74321), labelPDF = StringResources.a(74281) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(74704), answerText = StringResources.a(74741), Info = StringResources.a(74727), labelPDF = StringResources.a(74665) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(74561), answerText = StringResources.a(74518), Info = StringResources.a(74727), labelPDF = StringResources.a(78968) }
			};
			return question;
		}

		/// <summary>
		/// Built unlike the other pages: it sets no Layout and its single choice no ChoiceId, so
		/// both keep whatever the Question and Choix types give them, and the page is marked hidden
		/// through IsVisible.
		/// </summary>
		public static FormFactory.Question BuildFormPage()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(486);
			question.Kind = (RecordState)ConstantProvider.c(477);
			FormFactory.Choix choice = new FormFactory.Choix();
			// Only this choice carries a fields array, here with one entry cast from c(4).
			choice.fields = new FormFactory.ChoiceField[] { (FormFactory.ChoiceField)ConstantProvider.c(4) };
			// answerText and labelPDF share one resource, so the answer and its PDF label read
			// alike.
			choice.answerText = StringResources.a(317);
			choice.labelPDF = StringResources.a(317);
			// The only choice on this page is marked as not needing an answer.
			choice.answerRequired = false;
			question.Choices = new FormFactory.Choix[] { choice };
			question.Note = StringResources.a(74509);
			question.Text = StringResources.a(74547);
			question.Hint = StringResources.a(73969);
			question.IsVisible = false;
			return question;
		}

		/// <summary>
		/// Shared builder for a yes/no answer page. The subject goes through CapitalizeFirst for the
		/// question text and through string.Format for the second choice title, and titleSuffix is
		/// appended to both titles. Neither choice sets labelPDF.
		/// </summary>
		private static FormFactory.Question BuildAnswerPage(EState state, RecordState kind, string subject, string titleSuffix, string noteSuffix)
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = state;
			question.Kind = kind;
			// The subject passes through CapitalizeFirst here, while the second choice title uses it as
			// given, so the two may read differently for the same subject.
			question.Text = Helpers.CapitalizeFirst(subject) + StringResources.a(73200);
			// A null noteSuffix is appended as nothing, leaving only the fixed resource text.
			question.Note = StringResources.a(72854) + noteSuffix;
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(3);
			question.Choices = new FormFactory.Choix[]
			{
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(72835) + titleSuffix, answerText = StringResources.a(13081) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = string.Format(StringResources.a(72773), subject) + titleSuffix, answerText = StringResources.a(8150) }
			};
			return question;
		}

		/// <summary>
		/// Yes/no page built through BuildAnswerPage, with a fixed subject resource and the label
		/// text of report.State appended to both choice titles. A null report throws
		/// NullReferenceException before any page is built.
		/// </summary>
		public static FormFactory.Question BuildSubjectPage(ProjectReport report)
		{
			return BuildAnswerPage((EState)ConstantProvider.c(488), (RecordState)ConstantProvider.c(580), StringResources.a(73129), report.State.GetLabelText(), StringResources.a(74224));
		}

		/// <summary>
		/// Five-choice page with a Note and per-choice Info; its title depends on the report's
		/// total area text.
		/// </summary>
		public static FormFactory.Question BuildSummaryPage(ProjectReport report)
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(489);
			question.Kind = (RecordState)ConstantProvider.c(478);
			// string.Concat treats a null second part as empty, so a null result from GetTotalAreaText
			// leaves only the leading text.
			question.Text = string.Concat(StringResources.a(72410), report.GetTotalAreaText());
			question.Note = StringResources.a(72407);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			// The ids run c(2), c(3), c(8), c(5), c(7), so array position does not follow id
			// order, and a lookup by index gets this order. No choice sets labelPDF before
			// UpdateLabels runs.
			question.Choices = new FormFactory.Choix[]
			{
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(72388), answerText = StringResources.a(72436), Info = StringResources.a(72431) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(72297), answerText = StringResources.a(72210), Info = StringResources.a(72213) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(8), title = StringResources.a(72606), answerText = StringResources.a(72627), Info = StringResources.a(72631) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(72452), answerText = StringResources.a(72494), Info = StringResources.a(72484) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(7), title = StringResources.a(71753), answerText = StringResources.a(71804), Info = StringResources.a(71799) }
			};
			// UpdateLabels is called only after Choices is assigned, so it works on the full
			// five-entry array built above.
			question.UpdateLabels(false);
			return question;
		}

		/// <summary>
		/// All three choice titles are formatted with the same GetDetailText value from report.State,
		/// so they differ only in their format strings.
		/// </summary>
		public static FormFactory.Question BuildRatingPage(ProjectReport report)
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(491);
			question.Kind = (RecordState)ConstantProvider.c(439);
			// If the GetCaptionText result is null, the + operator appends nothing rather than
			// throwing.
			question.Text = StringResources.a(71955) + report.State.GetCaptionText();
			question.Note = StringResources.a(72033);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			question.Choices = new FormFactory.Choix[]
			{
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = string.Format(StringResources.a(71974), report.State.GetDetailText()), answerText = StringResources.a(71352) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = string.Format(StringResources.a(71350), report.State.GetDetailText()), answerText = StringResources.a(71617) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = string.Format(StringResources.a(71667), report.State.GetDetailText()), answerText = StringResources.a(71538) }
			};
			return question;
		}

		/// <summary>
		/// Its two choices use the same title and answer resources, in the same order, as
		/// BuildConfirmPage, so the two pages differ only in state, kind, text, note and hint.
		/// </summary>
		public static FormFactory.Question BuildNotePage()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(492);
			question.Kind = (RecordState)ConstantProvider.c(480);
			question.Text = StringResources.a(70680);
			question.Note = StringResources.a(70767);
			question.Hint = StringResources.a(71526);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(3);
			question.Choices = new FormFactory.Choix[]
			{
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(5335), answerText = StringResources.a(13081) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(74784), answerText = StringResources.a(8150) }
			};
			return question;
		}

		/// <summary>
		/// The question text depends on report.State through GetSummaryText, CapitalizeFirst and Hint.
		/// The seven choice ids used here are the same as the first seven on the survey page.
		/// </summary>
		public static FormFactory.Question BuildOptionListPage(ProjectReport report)
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(453);
			question.Kind = (RecordState)ConstantProvider.c(481);
			// This format string needs placeholders {0} and {1}, filled with the CapitalizeFirst value
			// of GetSummaryText's result and with Hint's result.
			question.Text = string.Format(StringResources.a(70378), Helpers.CapitalizeFirst(report.State.GetSummaryText()), report.State.Hint);
			question.Note = StringResources.a(70338);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			// All seven choices set only title and answerText here; labelPDF is left to
			// UpdateLabels and the line after it.
			question.Choices = new FormFactory.Choix[]
			{
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(70689), answerText = StringResources.a(8150) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(71142), answerText = StringResources.a(71060) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(71047), answerText = StringResources.a(21860) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(7), title = StringResources.a(71003), answerText = StringResources.a(70985) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(8), title = StringResources.a(71032), answerText = StringResources.a(71011) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(11), title = StringResources.a(70935), answerText = StringResources.a(70975) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(13), title = StringResources.a(70947), answerText = StringResources.a(73219) }
			};
			// Runs after Choices is assigned, so UpdateLabels sees all seven entries.
			question.UpdateLabels(false);
			// Coming after UpdateLabels, this leaves the first choice with a null labelPDF
			// whatever that call put there. Placed before the call, any value UpdateLabels sets
			// would replace it.
			question.Choices[0].labelPDF = null;
			return question;
		}

		/// <summary>
		/// Same two choices as BuildNotePage. Only state, kind, text, note and hint differ.
		/// </summary>
		public static FormFactory.Question BuildConfirmPage()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(493);
			question.Kind = (RecordState)ConstantProvider.c(524);
			question.Text = StringResources.a(70181);
			question.Note = StringResources.a(70330);
			question.Hint = StringResources.a(70325);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(3);
			question.Choices = new FormFactory.Choix[]
			{
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(5335), answerText = StringResources.a(13081) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(74784), answerText = StringResources.a(8150) }
			};
			return question;
		}

		/// <summary>
		/// Four-choice page behind BuildDefaultStatusPage and BuildRetryPage. Text and Note are
		/// fixed resources with the given suffixes appended, and Hint is the same resource for both
		/// callers.
		/// </summary>
		private static FormFactory.Question BuildStatusPage(EState state, RecordState kind, string textSuffix, string noteSuffix)
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = state;
			question.Kind = kind;
			question.Text = StringResources.a(70629) + textSuffix;
			question.Note = StringResources.a(70458) + noteSuffix;
			question.Hint = StringResources.a(70449);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			// Ids start at c(3) rather than the c(2) used by most other pages, and only the first
			// two choices set labelPDF. The last choice repeats the title and answer resources of
			// the survey page's last choice.
			question.Choices = new FormFactory.Choix[]
			{
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(70578), answerText = StringResources.a(70569), labelPDF = StringResources.a(16353) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(70572), answerText = StringResources.a(70491), labelPDF = StringResources.a(70494) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(7), title = StringResources.a(70492), answerText = StringResources.a(70479) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(8), title = StringResources.a(70523), answerText = StringResources.a(81710) }
			};
			return question;
		}

		/// <summary>
		/// Status page filled with the default state, kind and suffix resources.
		/// </summary>
		public static FormFactory.Question BuildDefaultStatusPage()
		{
			return BuildStatusPage((EState)ConstantProvider.c(594), (RecordState)ConstantProvider.c(24), StringResources.a(69701), StringResources.a(10718));
		}

		/// <summary>
		/// Same status layout as BuildDefaultStatusPage, differing only in state, kind and the two
		/// suffix resources.
		/// </summary>
		public static FormFactory.Question BuildRetryPage()
		{
			return BuildStatusPage((EState)ConstantProvider.c(596), (RecordState)ConstantProvider.c(598), StringResources.a(61174), StringResources.a(28084));
		}

		public static FormFactory.Question BuildSurveyPage()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(600);
			question.Kind = (RecordState)ConstantProvider.c(484);
			question.Text = StringResources.a(69650);
			question.Note = StringResources.a(69743);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			// Ten choices; the first nine set labelPDF to the same resource as answerText, so
			// their PDF labels match their answers. The last, id c(40), sets no labelPDF.
			question.Choices = new FormFactory.Choix[]
			{
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(69639), answerText = StringResources.a(69682), labelPDF = StringResources.a(69682) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(69686), answerText = StringResources.a(69676), labelPDF = StringResources.a(69676) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(69667), answerText = StringResources.a(70104), labelPDF = StringResources.a(70104) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(7), title = StringResources.a(70110), answerText = StringResources.a(70103), labelPDF = StringResources.a(70103) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(8), title = StringResources.a(70101), answerText = StringResources.a(70082), labelPDF = StringResources.a(70082) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(11), title = StringResources.a(70080), answerText = StringResources.a(70137), labelPDF = StringResources.a(70137) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(13), title = StringResources.a(70143), answerText = StringResources.a(70132), labelPDF = StringResources.a(70132) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(14), title = StringResources.a(70122), answerText = StringResources.a(70115), labelPDF = StringResources.a(70115) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(39), title = StringResources.a(70113), answerText = StringResources.a(70046), labelPDF = StringResources.a(70046) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(40), title = StringResources.a(70523), answerText = StringResources.a(81710) }
			};
			return question;
		}

		/// <summary>
		/// Needs a non-null report for the question text. The text format takes {0} as the
		/// CapitalizeFirst value of GetLabelText's result and {1} as the subject, and the hint format takes
		/// hintValue as {0}.
		/// </summary>
		private static FormFactory.Question BuildDetailPage(ProjectReport report, EState state, RecordState kind, string subject, string hintValue, string noteSuffix)
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = state;
			question.Kind = kind;
			// Only two arguments are passed, so a format resource naming {2} or higher throws
			// FormatException; a null subject is inserted as empty text.
			question.Text = string.Format(StringResources.a(69328), Helpers.CapitalizeFirst(report.State.GetLabelText()), subject);
			question.Note = StringResources.a(69340) + noteSuffix;
			// A null hintValue is inserted as empty text, and only {0} may appear in this format
			// resource without a FormatException.
			question.Hint = string.Format(StringResources.a(70044), hintValue);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			question.Choices = new FormFactory.Choix[]
			{
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(74784), answerText = StringResources.a(8150) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(69958), answerText = StringResources.a(13081) },
				new FormFactory.Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(69906), answerText = StringResources.a(29207) }
			};
			return question;
		}
	}
}
