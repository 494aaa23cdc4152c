/*
 * Builds the FormFactory.Question pages for a form flow. Each page gets a state, a record kind,
 * display texts looked up in StringResources by numeric key, a layout, and an array of Choix
 * answers carrying an id, title, answer text and, on some pages, input fields, limits, info or a
 * PDF label. Each public Build method returns a fresh Question and keeps no state between calls.
 * Draft and Review share BuildDocument, Submit and Confirm share BuildAlternateDocument, and Start
 * and Resume pass through BuildDetailPage. BuildDocument alone attaches ProcessStep, which
 * rewrites the typed number when the selection moves between its first two choices, dividing or
 * multiplying by e(36).
 */
using System;
using NorveTor.Internal;
using NorveTor;

namespace App
{
	public partial class FormFactory
	{
		public static FormFactory.Question BuildStartForm(ProjectReport report)
		{
			// BuildDraftForm and BuildSubmitForm pass the same key pair, a(61124) and a(10718), so
			// keeping these pages consistent means editing all three calls together.
			return FormFactory.BuildDetailPage(report, (EState)ConstantProvider.c(457), (RecordState)ConstantProvider.c(485), StringResources.a(61124), StringResources.a(10718), StringResources.a(10718));
		}

		public static FormFactory.Question BuildResumeForm(ProjectReport report)
		{
			// Resume pairs with Start the way Review pairs with Draft and Confirm with Submit:
			// keys a(61174) and a(28084) replace a(61124) and a(10718), and Resume alone passes
			// a(27933) as its middle text.
			return FormFactory.BuildDetailPage(report, (EState)ConstantProvider.c(459), (RecordState)ConstantProvider.c(587), StringResources.a(61174), StringResources.a(27933), StringResources.a(28084));
		}

		/// <summary>
		/// Runs as the OnSelect handler of pages built by BuildDocument. It compares the id of the
		/// choice at selectedIndex with the id of the choice at appliedIndex. The entry is
		/// rewritten only when that pair is c(3) then c(2), or c(2) then c(3), and text was typed.
		/// Any other pair leaves the entry untouched, including the c(5) choice or the same id on
		/// both sides.
		/// </summary>
		private static void ProcessStep(QuestionView view, QuestionView.Answer answer)
		{
			// An appliedIndex of -1 is treated as nothing to convert from. Returning here also
			// keeps the later Choices[view.appliedIndex] lookup from indexing at -1, which would
			// throw.
			if (view.appliedIndex == -1)
			{
				return;
			}
			FieldFlags selectedId = view.questionData.Choices[view.selectedIndex].ChoiceId;
			if ((int)selectedId == ConstantProvider.c(2))
			{
				// The IsNullOrEmpty check means FirstDecimal is read only when some text is
				// present, so an empty box is never converted.
				if ((int)view.questionData.Choices[view.appliedIndex].ChoiceId == ConstantProvider.c(3) && !string.IsNullOrEmpty(answer.FirstText))
				{
					// This branch divides by e(36), the inverse of the multiplication in the other
					// branch, so switching back and forth returns roughly to the typed value, less
					// whatever FormatRounded and Math.Round drop. converted is declared float, so
					// the result is held in single precision.
					float converted = answer.FirstDecimal / ConstantProvider.e(36);
					// The result is written to entry c(2) after passing through FormatRounded with
					// c(4). That is the same count the choices array is sized with, but this call
					// uses it for its own purpose.
					view.SetEntryText(ConstantProvider.c(2), Helpers.FormatRounded(converted, ConstantProvider.c(4)));
				}
			}
			else if ((int)selectedId == ConstantProvider.c(3))
			{
				if ((int)view.questionData.Choices[view.appliedIndex].ChoiceId == ConstantProvider.c(2) && !string.IsNullOrEmpty(answer.FirstText))
				{
					// The product is computed before the cast to double. Math.Round with its
					// default midpoint rule then rounds halves to the nearest even whole number,
					// so a product of 12.5 becomes 12 and 13.5 becomes 14. The text written has no
					// fractional part, unlike the other branch, which goes through FormatRounded.
					double rounded = Math.Round((double)(answer.FirstDecimal * ConstantProvider.e(36)));
					// Both branches write to entry c(2), so the same entry is overwritten in place
					// in either direction.
					view.SetEntryText(ConstantProvider.c(2), rounded.ToString());
				}
			}
		}

		/// <summary>
		/// Shared builder behind BuildDraftForm and BuildReviewForm. The hint and note are fixed
		/// prefixes with the caller's suffix appended. A null suffix leaves just the prefix,
		/// because string concatenation treats null as empty.
		/// </summary>
		private static FormFactory.Question BuildDocument(EState state, RecordState kind, string hintSuffix, string noteSuffix)
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = state;
			question.Note = StringResources.a(69543) + noteSuffix;
			question.Text = StringResources.a(69559);
			question.Kind = kind;
			// target, choiceTarget and question all refer to the same Question object, so setting
			// Hint or Choices through an alias changes the returned instance.
			FormFactory.Question target = question;
			string hint = StringResources.a(69269) + hintSuffix;
			string hintText = hint;
			target.Hint = hintText;
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(1);
			// Among the builders here, only this one sets OnSelect. Typed values are therefore
			// converted on Draft and Review pages but not on the Submit and Confirm pages from
			// BuildAlternateDocument.
			question.OnSelect = new FormFactory.Question.NavigationHandler(FormFactory.ProcessStep);
			FormFactory.Question choiceTarget = question;
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(4)];
			string title = StringResources.a(16237);
			string firstTitle = title;
			string answerText = StringResources.a(11728);
			string firstAnswerText = answerText;
			string labelPdf = StringResources.a(69284);
			// Only one slot of this fields array is filled, with ChoiceField value c(2); any other
			// slots keep the enum's default value.
			FormFactory.ChoiceField[] decimalFields = new FormFactory.ChoiceField[ConstantProvider.c(2)];
			decimalFields[ConstantProvider.c(1)] = (FormFactory.ChoiceField)ConstantProvider.c(2);
			FormFactory.Choix[] firstSlot = choices;
			int firstIndex = ConstantProvider.c(1);
			// The ids of the first two choices, c(2) and c(3), are the ones ProcessStep tests.
			// ProcessStep finds them by id, not by position, so they can be reordered but not
			// renumbered without editing ProcessStep as well.
			firstSlot[firstIndex] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = firstTitle,
				answerText = firstAnswerText,
				fields = decimalFields,
				maxf = ConstantProvider.e(37),
				labelPDF = labelPdf
			};
			FormFactory.Choix[] secondSlot = choices;
			int secondIndex = ConstantProvider.c(2);
			// The second choice's fields array is created but never filled, so every slot holds
			// the enum default, unlike the first choice's array.
			secondSlot[secondIndex] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(69200),
				answerText = StringResources.a(69187),
				fields = new FormFactory.ChoiceField[ConstantProvider.c(2)],
				max = ConstantProvider.c(726)
			};
			// The third choice, id c(5), has no fields and carries Info text; ProcessStep's
			// branches never match it.
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(54387),
				Info = StringResources.a(69238),
				answerText = StringResources.a(81710)
			};
			choiceTarget.Choices = choices;
			return question;
		}

		public static FormFactory.Question BuildDraftForm()
		{
			return FormFactory.BuildDocument((EState)ConstantProvider.c(595), (RecordState)ConstantProvider.c(486), StringResources.a(61124), StringResources.a(10718));
		}

		public static FormFactory.Question BuildReviewForm()
		{
			return FormFactory.BuildDocument((EState)ConstantProvider.c(597), (RecordState)ConstantProvider.c(487), StringResources.a(61174), StringResources.a(28084));
		}

		/// <summary>
		/// The height that goes with BuildDocument's value (ProjectReport.GetSurfaceLabel reads it
		/// as id c(2) and its decimal), or c(5) when it is not known. The caller's suffixes end the
		/// hint and the note.
		/// </summary>
		private static FormFactory.Question BuildAlternateDocument(EState state, RecordState kind, string hintSuffix, string noteSuffix)
		{
			// Unlike BuildDocument, the suffixes become the entire hint and note with no prefix,
			// no Text is set, and no OnSelect handler is attached, so typed values are not
			// converted when the choice changes.
			FormFactory.Question question = new FormFactory.Question();
			question.State = state;
			question.Kind = kind;
			question.Hint = hintSuffix;
			question.Note = noteSuffix;
			// Layout c(3) is the value BuildSummaryForm and BuildAddressForm also use;
			// BuildDocument uses c(1).
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(3);
			FormFactory.ChoiceField[] decimalFields = new FormFactory.ChoiceField[ConstantProvider.c(2)];
			decimalFields[ConstantProvider.c(1)] = (FormFactory.ChoiceField)ConstantProvider.c(2);
			// There are two choices: the input choice c(2), with the same single-entry fields
			// array as BuildDocument's first choice, and a c(5) choice. The c(5) choice's answer
			// key a(81710) also appears in BuildDocument and BuildPaymentForm, and its title key
			// a(70523) also appears in BuildPaymentForm.
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(3)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(29745),
				fields = decimalFields,
				answerText = StringResources.a(31505)
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(70523),
				answerText = StringResources.a(81710)
			};
			question.Choices = choices;
			return question;
		}

		public static FormFactory.Question BuildSubmitForm()
		{
			return FormFactory.BuildAlternateDocument((EState)ConstantProvider.c(455), (RecordState)ConstantProvider.c(488), StringResources.a(61124), StringResources.a(10718));
		}

		public static FormFactory.Question BuildConfirmForm()
		{
			// Confirm reuses the a(61174) and a(28084) keys that Review passes, just as Submit
			// reuses Draft's a(61124) and a(10718).
			return FormFactory.BuildAlternateDocument((EState)ConstantProvider.c(458), (RecordState)ConstantProvider.c(21), StringResources.a(61174), StringResources.a(28084));
		}

		public static FormFactory.Question BuildPaymentForm()
		{
			// Three plain choices without fields, so nothing is typed. The ids c(2), c(3) and c(5)
			// follow BuildDocument's, but no handler is attached. Layout c(0) is shared with the
			// Error, Attachment, Closing, Identity and Refund pages.
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(460);
			question.Kind = (RecordState)ConstantProvider.c(489);
			question.Text = StringResources.a(68842);
			FormFactory.Question target = question;
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(4)];
			string title = StringResources.a(5335);
			string firstTitle = title;
			string answerText = StringResources.a(13081);
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = firstTitle,
				answerText = answerText
			};
			string title2 = StringResources.a(74784);
			string answerText2 = StringResources.a(8150);
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = title2,
				answerText = answerText2
			};
			string title3 = StringResources.a(70523);
			string answerText3 = StringResources.a(81710);
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = title3,
				answerText = answerText3
			};
			target.Choices = choices;
			string note = StringResources.a(68856);
			string noteText = note;
			target.Note = noteText;
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			return question;
		}

		/// <summary>
		/// report and report.State must be non-null, because both format calls dereference
		/// report.State and would throw NullReferenceException otherwise. Text uses GetDetailText
		/// and labelPDF uses GetLabelText, each followed by the state's Hint.
		/// </summary>
		public static FormFactory.Question BuildSummaryForm(ProjectReport report)
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(496);
			question.Kind = (RecordState)ConstantProvider.c(2);
			question.Text = string.Format(StringResources.a(68794), new object[]
			{
				report.State.GetDetailText(),
				report.State.Hint
			});
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(3);
			FormFactory.Question target = question;
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(3)];
			string title = StringResources.a(13081);
			string firstTitle = title;
			string answerText = StringResources.a(13081);
			string labelPdf = string.Format(StringResources.a(69023), new object[]
			{
				report.State.GetLabelText(),
				report.State.Hint
			});
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = firstTitle,
				answerText = answerText,
				labelPDF = labelPdf
			};
			string title2 = StringResources.a(51560);
			string answerText2 = StringResources.a(69038);
			// This second choice's id is c(1), not the c(3) other pages give their second choice,
			// so code testing for c(3) will not match it here.
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(1),
				title = title2,
				answerText = answerText2
			};
			target.Choices = choices;
			string note = StringResources.a(56272);
			string noteText = note;
			target.Note = noteText;
			return question;
		}

		public static FormFactory.Question BuildErrorForm(ProjectReport report)
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(499);
			// The text comes from the record of kind c(9) in the report and fills the single
			// placeholder of a(68526). A null ThirdText formats as empty, because string.Format
			// writes null arguments as empty strings.
			string text = report.GetState((RecordState)ConstantProvider.c(9)).ThirdText;
			question.Kind = (RecordState)ConstantProvider.c(491);
			question.Text = string.Format(StringResources.a(68526), new object[]
			{
				text
			});
			FormFactory.Question target = question;
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(4)];
			string title = StringResources.a(68959);
			string firstTitle = title;
			string answerText = StringResources.a(68926);
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = firstTitle,
				answerText = answerText
			};
			string title2 = StringResources.a(68910);
			string answerText2 = StringResources.a(68268);
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = title2,
				answerText = answerText2
			};
			string title3 = StringResources.a(68175);
			string answerText3 = StringResources.a(68487);
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = title3,
				answerText = answerText3
			};
			target.Choices = choices;
			string note = StringResources.a(68370);
			string noteText = note;
			target.Note = noteText;
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			return question;
		}

		public static FormFactory.Question BuildAttachmentForm()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(500);
			question.Kind = (RecordState)ConstantProvider.c(492);
			question.Text = StringResources.a(67848);
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(0)];
			// Five choices, each with a title, answer text and PDF label, whose ids run c(2),
			// c(5), c(7), c(11), c(8) across slots c(1) to c(5).
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(68410),
				answerText = StringResources.a(67776),
				labelPDF = StringResources.a(67838)
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(67808),
				answerText = StringResources.a(67666),
				labelPDF = StringResources.a(67662)
			};
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(7),
				title = StringResources.a(67701),
				answerText = StringResources.a(67599),
				labelPDF = StringResources.a(67638)
			};
			choices[ConstantProvider.c(4)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(11),
				title = StringResources.a(68049),
				answerText = StringResources.a(68078),
				labelPDF = StringResources.a(67988)
			};
			choices[ConstantProvider.c(5)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(8),
				title = StringResources.a(68010),
				answerText = StringResources.a(67870),
				labelPDF = StringResources.a(74281)
			};
			question.Choices = choices;
			question.Note = StringResources.a(67894);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			return question;
		}

		public static FormFactory.Question BuildSignatureForm()
		{
			// The single choice sets no ChoiceId or title, so its id is the FieldFlags default; it
			// has only field entry c(4) and answer text a(317). No Layout is assigned, so the page
			// keeps whatever a new Question starts with.
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(501);
			question.Kind = (RecordState)ConstantProvider.c(453);
			question.Text = StringResources.a(67207);
			question.Hint = StringResources.a(67271);
			question.Note = StringResources.a(67294);
			FormFactory.ChoiceField[] fields = new FormFactory.ChoiceField[ConstantProvider.c(2)];
			fields[ConstantProvider.c(1)] = (FormFactory.ChoiceField)ConstantProvider.c(4);
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(2)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				fields = fields,
				answerText = StringResources.a(317)
			};
			question.Choices = choices;
			return question;
		}

		public static FormFactory.Question BuildContactForm()
		{
			// Same shape as BuildSignatureForm, down to the hint key a(67271), field value and
			// answer key; only the state, kind, text and note differ.
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(26);
			question.Kind = (RecordState)ConstantProvider.c(493);
			question.Text = StringResources.a(67077);
			question.Hint = StringResources.a(67271);
			question.Note = StringResources.a(67088);
			FormFactory.ChoiceField[] fields = new FormFactory.ChoiceField[ConstantProvider.c(2)];
			fields[ConstantProvider.c(1)] = (FormFactory.ChoiceField)ConstantProvider.c(4);
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(2)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				fields = fields,
				answerText = StringResources.a(317)
			};
			question.Choices = choices;
			return question;
		}

		public static FormFactory.Question BuildClosingForm()
		{
			// Text and Note both use key a(67400), so they show the same string. The third choice,
			// unlike the first two, has no PDF label.
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(506);
			question.Kind = (RecordState)ConstantProvider.c(596);
			question.Text = StringResources.a(67400);
			question.Note = StringResources.a(67400);
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(4)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(67440),
				answerText = StringResources.a(67361),
				labelPDF = StringResources.a(66783)
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(66811),
				answerText = StringResources.a(66715),
				labelPDF = StringResources.a(66708)
			};
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(66751),
				answerText = StringResources.a(66685)
			};
			question.Choices = choices;
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			return question;
		}

		public static FormFactory.Question BuildAddressForm()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(507);
			question.Kind = (RecordState)ConstantProvider.c(600);
			question.Text = StringResources.a(66279);
			question.Hint = StringResources.a(66571);
			question.Note = StringResources.a(66227);
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(3)];
			// The first choice uses key a(13081) for both title and answer, as BuildSummaryForm
			// and BuildIdentityForm do, and the second shares answer key a(8150) with
			// BuildPaymentForm, so a change to either resource affects all of these pages.
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(13081),
				answerText = StringResources.a(13081)
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(66665),
				answerText = StringResources.a(8150)
			};
			question.Choices = choices;
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(3);
			return question;
		}

		public static FormFactory.Question BuildIdentityForm()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(508);
			question.Text = StringResources.a(65703);
			question.Note = StringResources.a(65712);
			question.Kind = (RecordState)ConstantProvider.c(459);
			FormFactory.Question target = question;
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(4)];
			string title = StringResources.a(13081);
			string firstTitle = title;
			string answerText = StringResources.a(13081);
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = firstTitle,
				answerText = answerText
			};
			// Only this second choice carries Info text. The third, id c(5), has its own title and
			// answer keys rather than the a(81710) answer key used on other pages.
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(65603),
				answerText = StringResources.a(65653),
				Info = StringResources.a(65633)
			};
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(66009),
				answerText = StringResources.a(65951)
			};
			target.Choices = choices;
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			return question;
		}

		public static FormFactory.Question BuildRefundForm()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (EState)ConstantProvider.c(249);
			question.Kind = (RecordState)ConstantProvider.c(595);
			question.Text = StringResources.a(97820);
			question.Note = StringResources.a(65926);
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(4)];
			// All three choices here carry a PDF label, unlike BuildClosingForm, where the c(5)
			// choice has none.
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(65962),
				answerText = StringResources.a(65905),
				labelPDF = StringResources.a(65897)
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(65830),
				answerText = StringResources.a(74334),
				labelPDF = StringResources.a(98021)
			};
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(66416),
				answerText = StringResources.a(66353),
				labelPDF = StringResources.a(97962)
			};
			question.Choices = choices;
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			return question;
		}

		public static FormFactory.Question BuildEmptyForm()
		{
			// The page is built by BuildDriftPage with null as its third argument and no report.
			return FormFactory.BuildDriftPage((EState)ConstantProvider.c(622), StringResources.a(97831), null);
		}
	}
}
