#pragma warning disable 1591

using System.Collections.Generic;
using NorveTor.Internal;

namespace App
{
	public partial class FormFactory
	{
		/// <summary>
		/// Takes no input, so each call returns an equal but separate page with five choices. Their
		/// ids are the ConstantProvider codes 2, 3, 5, 7 and 8, and each choice has a title, an
		/// answer text and a PDF label.
		/// </summary>
		public static Question BuildDetailChoicePage()
		{
			Question question = new Question();
			question.State = (EState)ConstantProvider.c(513);
			question.Kind = (RecordState)ConstantProvider.c(509);
			question.Text = StringResources.a(94122);
			question.Hint = StringResources.a(93609);
			question.Note = StringResources.a(93574);
			question.Layout = (ItemKind)ConstantProvider.c(0);
			// The array length and the five slot indices all come from ConstantProvider. Each
			// index must be below the length, or the store throws IndexOutOfRangeException, and
			// any slot left unassigned keeps its default value.
			Choix[] choices = new Choix[ConstantProvider.c(0)];
			choices[ConstantProvider.c(1)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(94029),
				answerText = StringResources.a(94060),
				labelPDF = StringResources.a(93982)
			};
			choices[ConstantProvider.c(2)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(93975),
				answerText = StringResources.a(8431),
				labelPDF = StringResources.a(93995)
			};
			choices[ConstantProvider.c(3)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(93388),
				answerText = StringResources.a(93338),
				labelPDF = StringResources.a(93320)
			};
			choices[ConstantProvider.c(4)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(7),
				title = StringResources.a(93356),
				answerText = StringResources.a(93252),
				labelPDF = StringResources.a(93290)
			};
			choices[ConstantProvider.c(5)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(8),
				title = StringResources.a(93193),
				answerText = StringResources.a(93655),
				labelPDF = StringResources.a(93639)
			};
			question.Choices = choices;
			return question;
		}

		/// <summary>
		/// Reads the session in two places: GetLabelText feeds the second choice's title, and
		/// GetCaptionText together with Hint feed the page text. The page therefore reflects the
		/// session as it stands at the call.
		/// </summary>
		public static Question BuildProductChoicePage(Session session)
		{
			Question question = new Question();
			Choix[] choices = new Choix[ConstantProvider.c(5)];
			choices[ConstantProvider.c(1)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(93549),
				answerText = StringResources.a(93444),
				labelPDF = ""
			};
			// string.Format fills the template's first placeholder with the label text. If the
			// template refers to a higher index than the one argument supplied, it throws
			// FormatException.
			choices[ConstantProvider.c(2)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = string.Format(StringResources.a(93483), session.GetLabelText()),
				answerText = StringResources.a(92925),
				labelPDF = StringResources.a(92903)
			};
			choices[ConstantProvider.c(3)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(92859),
				answerText = StringResources.a(92771),
				labelPDF = StringResources.a(92683)
			};
			choices[ConstantProvider.c(4)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(7),
				title = StringResources.a(93132),
				answerText = StringResources.a(93059),
				labelPDF = StringResources.a(93098)
			};
			question.Choices = choices;
			question.State = (EState)ConstantProvider.c(514);
			question.Kind = (RecordState)ConstantProvider.c(510);
			question.Note = StringResources.a(93032);
			question.Layout = (ItemKind)ConstantProvider.c(0);
			// The caption text and session.Hint are format arguments 0 and 1, in that order.
			question.Text = string.Format(StringResources.a(92959), session.GetCaptionText(), session.Hint);
			question.Hint = StringResources.a(92370);
			return question;
		}

		/// <summary>
		/// Builds a page with one free-entry choice instead of fixed options. The choice has no
		/// ChoiceId, an empty title, and the same resource for both answer text and PDF label.
		/// </summary>
		public static Question BuildFieldInputPage()
		{
			Question question = new Question();
			question.Note = StringResources.a(92400);
			Choix[] choices = new Choix[ConstantProvider.c(2)];
			Choix choice = new Choix();
			choice.title = "";
			choice.answerText = StringResources.a(317);
			// The field list is sized and indexed from ConstantProvider. The one entry it receives
			// is a ChoiceField cast from a code.
			ChoiceField[] fields = new ChoiceField[ConstantProvider.c(2)];
			fields[ConstantProvider.c(1)] = (ChoiceField)ConstantProvider.c(4);
			choice.fields = fields;
			choice.labelPDF = StringResources.a(317);
			// answerRequired, like IsVisible below, is true only when the constant it compares is
			// nonzero.
			choice.answerRequired = ConstantProvider.c(1) != 0;
			choices[ConstantProvider.c(1)] = choice;
			question.Choices = choices;
			question.IsVisible = ConstantProvider.c(1) != 0;
			question.Kind = (RecordState)ConstantProvider.c(623);
			question.Hint = StringResources.a(92318);
			question.Text = StringResources.a(92244);
			question.State = (EState)ConstantProvider.c(664);
			return question;
		}

		/// <summary>
		/// Two choices with no labelPDF, which therefore keeps its default. This page uses Layout
		/// code 3, while most pages here use code 0.
		/// </summary>
		public static Question BuildTwoOptionPage()
		{
			Question question = new Question();
			question.Note = StringResources.a(92174);
			question.Text = StringResources.a(92218);
			Choix[] choices = new Choix[ConstantProvider.c(3)];
			choices[ConstantProvider.c(1)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(5335),
				answerText = StringResources.a(13081)
			};
			choices[ConstantProvider.c(2)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(74784),
				answerText = StringResources.a(8150)
			};
			question.Choices = choices;
			question.Kind = (RecordState)ConstantProvider.c(511);
			question.State = (EState)ConstantProvider.c(519);
			question.Layout = (ItemKind)ConstantProvider.c(3);
			return question;
		}

		/// <summary>
		/// Collects choices in a List and converts it with ToArray. Choices therefore holds exactly
		/// the two or three entries added, with no unfilled slots. In the first two choices,
		/// answerText and labelPDF share one resource.
		/// </summary>
		private static Question BuildYesNoPage(EState state, bool withThirdChoice)
		{
			List<Choix> list = new List<Choix>();
			list.Add(new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(92629),
				answerText = StringResources.a(92610),
				labelPDF = StringResources.a(92610)
			});
			list.Add(new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(92667),
				answerText = StringResources.a(92663),
				labelPDF = StringResources.a(92663)
			});
			// The third choice, with id code 5, is added only when the caller's flag is true.
			if (withThirdChoice)
			{
				list.Add(new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.c(5),
					title = StringResources.a(92643),
					answerText = StringResources.a(92567),
					labelPDF = StringResources.a(92545)
				});
			}
			// Kind, Text, Note and Layout are the same for every caller. Only State varies.
			return new Question
			{
				State = state,
				Kind = (RecordState)ConstantProvider.c(282),
				Text = StringResources.a(92597),
				Note = StringResources.a(92490),
				Layout = (ItemKind)ConstantProvider.c(0),
				Choices = list.ToArray()
			};
		}

		/// <summary>
		/// Passes state code 202 and a flag that is true when ConstantProvider.c(2) is nonzero.
		/// </summary>
		public static Question BuildPrimaryYesNoPage()
		{
			return BuildYesNoPage((EState)ConstantProvider.c(202), ConstantProvider.c(2) != 0);
		}

		/// <summary>
		/// Differs from the primary page in its state code, 559, and in reading the flag from
		/// ConstantProvider.c(1).
		/// </summary>
		public static Question BuildSecondaryYesNoPage()
		{
			return BuildYesNoPage((EState)ConstantProvider.c(559), ConstantProvider.c(1) != 0);
		}

		/// <summary>
		/// Four choices, each with an Info text. The last three share one Info resource and differ
		/// in title and answer text.
		/// </summary>
		public static Question BuildInfoChoicePage()
		{
			Question question = new Question();
			question.Note = StringResources.a(92486);
			question.Kind = (RecordState)ConstantProvider.c(605);
			question.Text = StringResources.a(92528);
			question.State = (EState)ConstantProvider.c(560);
			question.Layout = (ItemKind)ConstantProvider.c(0);
			Choix[] choices = new Choix[ConstantProvider.c(5)];
			choices[ConstantProvider.c(1)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(74784),
				Info = StringResources.a(91865),
				answerText = StringResources.a(8150)
			};
			choices[ConstantProvider.c(2)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(91803),
				Info = StringResources.a(91787),
				answerText = StringResources.a(91743)
			};
			choices[ConstantProvider.c(3)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(91722),
				Info = StringResources.a(91787),
				answerText = StringResources.a(91762)
			};
			choices[ConstantProvider.c(4)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(7),
				title = StringResources.a(91759),
				Info = StringResources.a(91787),
				answerText = StringResources.a(91666)
			};
			question.Choices = choices;
			question.Hint = StringResources.a(91663);
			// Runs last, after Choices and Hint are assigned. Its flag is true when
			// ConstantProvider.c(1) is nonzero.
			question.UpdateLabels(ConstantProvider.c(1) != 0);
			return question;
		}

		/// <summary>
		/// Uses the same title, Info and answer-text resources as the first three choices of
		/// BuildInfoChoicePage. It differs in its state, kind and note, sets no Hint, and allocates
		/// its array from ConstantProvider.c(4).
		/// </summary>
		public static Question BuildInfoListPage()
		{
			Question question = new Question();
			question.Layout = (ItemKind)ConstantProvider.c(0);
			question.State = (EState)ConstantProvider.c(520);
			question.Text = StringResources.a(92082);
			Choix[] choices = new Choix[ConstantProvider.c(4)];
			choices[ConstantProvider.c(1)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(74784),
				Info = StringResources.a(91865),
				answerText = StringResources.a(8150)
			};
			choices[ConstantProvider.c(2)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(91803),
				Info = StringResources.a(91787),
				answerText = StringResources.a(91743)
			};
			choices[ConstantProvider.c(3)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(91722),
				Info = StringResources.a(91787),
				answerText = StringResources.a(91762)
			};
			question.Choices = choices;
			question.Kind = (RecordState)ConstantProvider.c(606);
			question.Note = StringResources.a(91934);
			// As on the info choice page, UpdateLabels is called once all choices are in place.
			question.UpdateLabels(ConstantProvider.c(1) != 0);
			return question;
		}

		/// <summary>
		/// Shared by the status wrappers below. Each status page has the same kind, two choices
		/// whose title equals their answer text, and a note and text that embed the caller's name.
		/// </summary>
		private static Question BuildStatusPage(EState state, string name)
		{
			Question question = new Question();
			question.Kind = (RecordState)ConstantProvider.c(599);
			// If name is null, string concatenation treats it as empty, so the note is just the
			// prefix resource.
			question.Note = StringResources.a(91913) + name;
			Choix[] choices = new Choix[ConstantProvider.c(3)];
			choices[ConstantProvider.c(1)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(91910),
				answerText = StringResources.a(91910)
			};
			choices[ConstantProvider.c(2)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(91966),
				answerText = StringResources.a(91966)
			};
			question.Choices = choices;
			question.State = state;
			// name is passed for all three format arguments, so the template can place it at index
			// 0, 1 or 2.
			question.Text = string.Format(StringResources.a(91958), name, name, name);
			return question;
		}

		/// <summary>
		/// Each status wrapper differs only in the state code and the name resource it passes to
		/// BuildStatusPage.
		/// </summary>
		public static Question BuildReadyStatusPage()
		{
			return BuildStatusPage((EState)ConstantProvider.c(727), StringResources.a(91645));
		}

		public static Question BuildRunningStatusPage()
		{
			return BuildStatusPage((EState)ConstantProvider.c(728), StringResources.a(91624));
		}

		public static Question BuildPausedStatusPage()
		{
			return BuildStatusPage((EState)ConstantProvider.c(729), StringResources.a(91536));
		}

		public static Question BuildFailedStatusPage()
		{
			return BuildStatusPage((EState)ConstantProvider.c(661), StringResources.a(91581));
		}

		public static Question BuildCancelledStatusPage()
		{
			return BuildStatusPage((EState)ConstantProvider.c(730), StringResources.a(91558));
		}

		/// <summary>
		/// Keeping the name in a local first gives the same result as passing the lookup inline, as
		/// the other wrappers do.
		/// </summary>
		public static Question BuildNamedFailurePage()
		{
			string name = StringResources.a(91464);
			return BuildStatusPage((EState)ConstantProvider.c(731), name);
		}

		public static Question BuildNamedWarningPage()
		{
			string name = StringResources.a(91517);
			return BuildStatusPage((EState)ConstantProvider.c(732), name);
		}

		public static Question BuildSkippedStatusPage()
		{
			return BuildStatusPage((EState)ConstantProvider.c(733), StringResources.a(91494));
		}

		public static Question BuildUpdateStatusPage()
		{
			return BuildStatusPage((EState)ConstantProvider.c(663), StringResources.a(91417));
		}

		public static Question BuildWaitingStatusPage()
		{
			return BuildStatusPage((EState)ConstantProvider.c(734), StringResources.a(91395));
		}

		public static Question BuildRetryStatusPage()
		{
			return BuildStatusPage((EState)ConstantProvider.c(391), StringResources.a(91447));
		}

		public static Question BuildRollbackStatusPage()
		{
			return BuildStatusPage((EState)ConstantProvider.c(394), StringResources.a(90847));
		}

		public static Question BuildRestartStatusPage()
		{
			return BuildStatusPage((EState)ConstantProvider.c(407), StringResources.a(90866));
		}

		public static Question BuildVerifyStatusPage()
		{
			return BuildStatusPage((EState)ConstantProvider.c(735), StringResources.a(90853));
		}

		public static Question BuildCompleteStatusPage()
		{
			return BuildStatusPage((EState)ConstantProvider.c(736), StringResources.a(90761));
		}

		/// <summary>
		/// Has the same shape as BuildStatusPage, but its template takes name twice, its first
		/// choice uses different resources, and its kind is code 456. Its second choice and its
		/// note prefix match the status page's.
		/// </summary>
		private static Question BuildMessagePage(EState state, string name)
		{
			Question question = new Question();
			question.Text = string.Format(StringResources.a(90802), name, name);
			Choix[] choices = new Choix[ConstantProvider.c(3)];
			choices[ConstantProvider.c(1)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(91087),
				answerText = StringResources.a(91077)
			};
			choices[ConstantProvider.c(2)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(91966),
				answerText = StringResources.a(91966)
			};
			question.Choices = choices;
			question.State = state;
			question.Note = StringResources.a(91913) + name;
			question.Kind = (RecordState)ConstantProvider.c(456);
			return question;
		}

		/// <summary>
		/// The five message wrappers reuse the name resources of the ready, running, paused, failed
		/// and cancelled status wrappers, each with its own state code. For example, 91645 appears
		/// with state 727 on the status page and with state 737 here.
		/// </summary>
		public static Question BuildMessageReadyPage()
		{
			return BuildMessagePage((EState)ConstantProvider.c(737), StringResources.a(91645));
		}

		public static Question BuildMessageRunningPage()
		{
			return BuildMessagePage((EState)ConstantProvider.c(738), StringResources.a(91624));
		}

		public static Question BuildMessagePausedPage()
		{
			return BuildMessagePage((EState)ConstantProvider.c(739), StringResources.a(91536));
		}

		public static Question BuildMessageFailedPage()
		{
			return BuildMessagePage((EState)ConstantProvider.c(740), StringResources.a(91581));
		}

		public static Question BuildMessageCancelledPage()
		{
			return BuildMessagePage((EState)ConstantProvider.c(741), StringResources.a(91558));
		}

		/// <summary>
		/// The caller supplies the page text. The helper adds two fixed choices and, optionally, a
		/// third whose title is built from the session caption.
		/// </summary>
		private static Question BuildSummaryPage(Session session, EState state, string text, bool withSessionChoice = true)
		{
			List<Choix> list = new List<Choix>();
			list.Add(new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(74784),
				answerText = StringResources.a(8150)
			});
			list.Add(new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(91115),
				answerText = StringResources.a(90965),
				labelPDF = StringResources.a(91002)
			});
			// The session is read only inside this branch. When withSessionChoice is false, the
			// page has two choices and the session is never touched.
			if (withSessionChoice)
			{
				list.Add(new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.c(5),
					title = string.Format(StringResources.a(90930), session.GetCaptionText()),
					answerText = StringResources.a(90255),
					labelPDF = StringResources.a(90291)
				});
			}
			return new Question
			{
				State = state,
				Kind = (RecordState)ConstantProvider.c(251),
				Text = text,
				Note = StringResources.a(90122),
				Layout = (ItemKind)ConstantProvider.c(0),
				Choices = list.ToArray()
			};
		}

		/// <summary>
		/// Sets the flag from ConstantProvider.c(2) != 0 instead of relying on the parameter's
		/// default of true.
		/// </summary>
		public static Question BuildSummaryForProduct(Session session)
		{
			return BuildSummaryPage(session, (EState)ConstantProvider.c(250), StringResources.a(90125), ConstantProvider.c(2) != 0);
		}

		/// <summary>
		/// Builds the text from one field of the report and falls back to the report's default
		/// label. The page holds one free-entry choice with a field list and a maxf limit.
		/// </summary>
		public static Question BuildSessionPage(ProjectReport report)
		{
			string value = report.GetFieldText((RecordState)ConstantProvider.c(360));
			// Only a null result triggers the fallback. Any non-null text, empty included, is used
			// as is.
			if (value == null)
			{
				value = report.GetDefaultLabel();
			}
			Question question = new Question();
			question.Kind = (RecordState)ConstantProvider.c(667);
			question.State = (EState)ConstantProvider.c(395);
			question.Text = string.Format(StringResources.a(90575), value);
			Choix[] choices = new Choix[ConstantProvider.c(2)];
			Choix choice = new Choix();
			// Laid out like the field list in BuildFieldInputPage, but with a different
			// ChoiceField code.
			ChoiceField[] fields = new ChoiceField[ConstantProvider.c(2)];
			fields[ConstantProvider.c(1)] = (ChoiceField)ConstantProvider.c(2);
			choice.fields = fields;
			choice.answerText = StringResources.a(317);
			// maxf comes from ConstantProvider.e, not c.
			choice.maxf = ConstantProvider.e(12);
			choice.labelPDF = StringResources.a(90544);
			choices[ConstantProvider.c(1)] = choice;
			question.Choices = choices;
			question.Note = StringResources.a(90529);
			return question;
		}

		/// <summary>
		/// Three choices. In the first two, title and labelPDF share a resource. In the third,
		/// title and answer text share resource 31236 and the PDF label has its own.
		/// </summary>
		public static Question BuildLicensePage()
		{
			Question question = new Question();
			question.Text = StringResources.a(90449);
			question.Hint = StringResources.a(90464);
			Choix[] choices = new Choix[ConstantProvider.c(4)];
			choices[ConstantProvider.c(1)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(89613),
				answerText = StringResources.a(89643),
				labelPDF = StringResources.a(89613)
			};
			choices[ConstantProvider.c(2)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(89638),
				answerText = StringResources.a(90059),
				labelPDF = StringResources.a(89638)
			};
			choices[ConstantProvider.c(3)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(31236),
				answerText = StringResources.a(31236),
				labelPDF = StringResources.a(90054)
			};
			question.Choices = choices;
			question.State = (EState)ConstantProvider.c(654);
			question.Note = StringResources.a(90009);
			question.Kind = (RecordState)ConstantProvider.c(581);
			question.Layout = (ItemKind)ConstantProvider.c(0);
			return question;
		}
	}
}
