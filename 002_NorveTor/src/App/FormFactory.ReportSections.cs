/*
 * Builds FormFactory.Question objects, each holding text, a note, an optional hint, state and kind
 * tags, a layout and an array of Choix answers. The private helpers BuildDetailedSection,
 * BuildSimpleSection, CreateFormWithChoices, CreateNamedForm and CreateFormWithNote take the parts
 * that vary as parameters, and the public Create methods supply fixed tags and resource strings.
 * Every text comes from StringResources.a, and every tag, array size and index comes from
 * ConstantProvider.c, so where a choice lands depends on that provider. Some builders call
 * UpdateLabels once the choices are in place, and a few then overwrite one labelPDF, so such
 * overrides have to come after that call. BuildChoicesFromConduit also reads accessories from
 * DeviceRepository and places them between a fixed leading choice and a fixed trailing choice.
 */
using NorveTor.Internal;
using NorveTor.Public;
using System.Collections.Generic;

namespace App
{
	public partial class FormFactory
	{
		/// <summary>
		/// Makes a question with a single choice, built the same way as in BuildSimpleSection but
		/// with fixed tags and text. The choice carries a ChoiceField array with one slot filled,
		/// and any slots not filled keep their default value.
		/// </summary>
		public static FormFactory.Question CreateBlankForm()
		{
			FormFactory.ChoiceField[] fields = new FormFactory.ChoiceField[ConstantProvider.c(2)];
			fields[ConstantProvider.c(1)] = (FormFactory.ChoiceField)ConstantProvider.c(4);
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(2)];
			// answerText and labelPDF read the same resource, and answerRequired comes from
			// comparing a provider constant with zero.
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				fields = fields,
				answerText = StringResources.a(317),
				labelPDF = StringResources.a(317),
				answerRequired = ConstantProvider.c(1) != 0
			};
			return new FormFactory.Question
			{
				State = (EState)ConstantProvider.c(655),
				Kind = (RecordState)ConstantProvider.c(579),
				Text = StringResources.a(89993),
				Note = StringResources.a(89974),
				IsVisible = ConstantProvider.c(1) != 0,
				Choices = choices
			};
		}

		/// <summary>
		/// Makes a question whose choices set only ChoiceId, title and answerText. Their labelPDF
		/// values are left for UpdateLabels to fill in.
		/// </summary>
		public static FormFactory.Question CreateScoredForm()
		{
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(7)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(89544),
				answerText = StringResources.a(89501)
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(89481),
				answerText = StringResources.a(89524)
			};
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(89434),
				answerText = StringResources.a(89434)
			};
			choices[ConstantProvider.c(4)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(7),
				title = StringResources.a(89431),
				answerText = StringResources.a(89461)
			};
			choices[ConstantProvider.c(5)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(8),
				title = StringResources.a(89375),
				answerText = StringResources.a(89406)
			};
			choices[ConstantProvider.c(0)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(11),
				title = StringResources.a(89378),
				answerText = StringResources.a(88770)
			};
			choices[ConstantProvider.c(12)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(13),
				title = StringResources.a(88818),
				answerText = StringResources.a(88720)
			};
			choices[ConstantProvider.c(462)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(14),
				title = StringResources.a(88709),
				answerText = StringResources.a(31236)
			};
			FormFactory.Question question = new FormFactory.Question
			{
				Layout = (FormFactory.ItemKind)ConstantProvider.c(0),
				Text = StringResources.a(89189),
				Note = StringResources.a(89564),
				Choices = choices,
				State = (EState)ConstantProvider.c(392),
				Hint = StringResources.a(88767),
				Kind = (RecordState)ConstantProvider.c(564)
			};
			// UpdateLabels runs after Choices is assigned, so it works on the finished array.
			question.UpdateLabels(ConstantProvider.c(1) != 0);
			// This is the last write in the method, so this one choice keeps this labelPDF
			// whatever UpdateLabels set. Moving the line above the UpdateLabels call would let
			// that call overwrite it.
			question.Choices[ConstantProvider.c(462)].labelPDF = StringResources.a(88587);
			return question;
		}

		/// <summary>
		/// Shared builder for the report-based sections. It takes a label from the report's state,
		/// writes it into the first choice, and puts fixed resource prefixes in front of text and
		/// note. report is dereferenced without a null check, so callers have to pass a non-null
		/// report.
		/// </summary>
		private static FormFactory.Question BuildDetailedSection(EState state, RecordState kind, string text, ProjectReport report, string note)
		{
			string label = report.GetState((RecordState)ConstantProvider.c(112)).ThirdText;
			// Both a null and an empty ThirdText fall back to the fixed resource label, so the
			// string.Format calls below never receive a missing label.
			if (string.IsNullOrEmpty(label))
			{
				label = StringResources.a(88976);
			}
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(4)];
			// string.Format puts label wherever the resource has a {0} placeholder. If the
			// resource has no placeholder, the label simply does not appear. If it refers to a
			// higher index, string.Format throws FormatException.
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = string.Format(StringResources.a(88950), label),
				answerText = string.Format(StringResources.a(317), label)
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(88882),
				answerText = StringResources.a(88318),
				labelPDF = StringResources.a(88299)
			};
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(88194),
				answerText = StringResources.a(88154),
				labelPDF = StringResources.a(88143)
			};
			// The prefixes go in front, so for text "T" the result is the resource prefix followed
			// by "T". Note is built the same way.
			return new FormFactory.Question
			{
				Note = StringResources.a(88970) + note,
				State = state,
				Text = StringResources.a(89023) + text,
				Kind = kind,
				Layout = (FormFactory.ItemKind)ConstantProvider.c(0),
				Choices = choices
			};
		}

		/// <summary>
		/// Shared builder for the default sections, used when no report is involved. It has one
		/// choice, built as in CreateBlankForm, and only state, kind and the note suffix vary.
		/// </summary>
		public static FormFactory.Question BuildSimpleSection(EState state, RecordState kind, string note)
		{
			FormFactory.ChoiceField[] fields = new FormFactory.ChoiceField[ConstantProvider.c(2)];
			fields[ConstantProvider.c(1)] = (FormFactory.ChoiceField)ConstantProvider.c(4);
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(2)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				fields = fields,
				answerText = StringResources.a(317),
				labelPDF = StringResources.a(317),
				answerRequired = ConstantProvider.c(1) != 0
			};
			return new FormFactory.Question
			{
				IsVisible = ConstantProvider.c(1) != 0,
				Kind = kind,
				State = state,
				Choices = choices,
				Text = StringResources.a(88082),
				Note = string.Concat(StringResources.a(88524), note)
			};
		}

		/// <summary>
		/// Each report section comes in two forms, detailed and default. The detailed form here and
		/// CreateDefaultAccessSection pass the same note resource but different state and kind
		/// tags. The Record, Summary and Review pairs below follow the same pattern.
		/// </summary>
		public static FormFactory.Question CreateAccessSection(ProjectReport report)
		{
			return FormFactory.BuildDetailedSection((EState)ConstantProvider.c(640), (RecordState)ConstantProvider.c(514), StringResources.a(88555), report, StringResources.a(88492));
		}

		/// <summary>
		/// Takes no report, so it can be called when none is available.
		/// </summary>
		public static FormFactory.Question CreateDefaultAccessSection()
		{
			return FormFactory.BuildSimpleSection((EState)ConstantProvider.c(525), (RecordState)ConstantProvider.c(664), StringResources.a(88492));
		}

		/// <summary>
		/// Passes the same note resource as CreateDefaultRecordSection.
		/// </summary>
		public static FormFactory.Question CreateRecordSection(ProjectReport report)
		{
			return FormFactory.BuildDetailedSection((EState)ConstantProvider.c(637), (RecordState)ConstantProvider.c(519), StringResources.a(88487), report, StringResources.a(88395));
		}

		public static FormFactory.Question CreateDefaultRecordSection()
		{
			return FormFactory.BuildSimpleSection((EState)ConstantProvider.c(638), (RecordState)ConstantProvider.c(202), StringResources.a(88395));
		}

		/// <summary>
		/// Passes the same note resource as CreateDefaultSummarySection.
		/// </summary>
		public static FormFactory.Question CreateSummarySection(ProjectReport report)
		{
			return FormFactory.BuildDetailedSection((EState)ConstantProvider.c(659), (RecordState)ConstantProvider.c(560), StringResources.a(88387), report, StringResources.a(88433));
		}

		public static FormFactory.Question CreateDefaultSummarySection()
		{
			return FormFactory.BuildSimpleSection((EState)ConstantProvider.c(660), (RecordState)ConstantProvider.c(520), StringResources.a(88433));
		}

		/// <summary>
		/// Passes the same note resource as CreateDefaultReviewSection.
		/// </summary>
		public static FormFactory.Question CreateReviewSection(ProjectReport report)
		{
			return FormFactory.BuildDetailedSection((EState)ConstantProvider.c(657), (RecordState)ConstantProvider.c(727), StringResources.a(88425), report, StringResources.a(88324));
		}

		public static FormFactory.Question CreateDefaultReviewSection()
		{
			return FormFactory.BuildSimpleSection((EState)ConstantProvider.c(658), (RecordState)ConstantProvider.c(728), StringResources.a(88324));
		}

		/// <summary>
		/// No UpdateLabels call is made here, so each labelPDF stays exactly as written below. Only
		/// the third choice also sets Info.
		/// </summary>
		public static FormFactory.Question CreateFinalSection()
		{
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(4)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(87888),
				answerText = StringResources.a(13081),
				labelPDF = StringResources.a(87934)
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(87843),
				answerText = StringResources.a(87193),
				labelPDF = StringResources.a(87183)
			};
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(87089),
				answerText = StringResources.a(8150),
				Info = StringResources.a(87546),
				labelPDF = StringResources.a(86637)
			};
			return new FormFactory.Question
			{
				Hint = StringResources.a(88377),
				State = (EState)ConstantProvider.c(634),
				Kind = (RecordState)ConstantProvider.c(729),
				Note = StringResources.a(87587),
				Text = StringResources.a(88021),
				Choices = choices,
				Layout = (FormFactory.ItemKind)ConstantProvider.c(0)
			};
		}

		/// <summary>
		/// Builds both Text and Note from the same text with different fixed suffixes. For text
		/// "X", Text becomes "X" plus the first suffix and Note becomes "X" plus the second.
		/// UpdateLabels is not called.
		/// </summary>
		private static FormFactory.Question CreateFormWithChoices(EState state, RecordState kind, string text, FormFactory.Choix[] choices)
		{
			return new FormFactory.Question
			{
				State = state,
				Kind = kind,
				Text = text + StringResources.a(86963),
				Note = text + StringResources.a(86949),
				Layout = (FormFactory.ItemKind)ConstantProvider.c(0),
				Choices = choices
			};
		}

		/// <summary>
		/// Every choice sets its own labelPDF, and CreateFormWithChoices leaves labels as they are,
		/// so the labels written here are the final ones.
		/// </summary>
		public static FormFactory.Question CreateFourChoiceForm()
		{
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(5)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(86867),
				answerText = StringResources.a(86801),
				labelPDF = StringResources.a(86796)
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(86844),
				answerText = StringResources.a(78949),
				labelPDF = StringResources.a(78949)
			};
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(86209),
				answerText = StringResources.a(86144),
				labelPDF = StringResources.a(86144)
			};
			choices[ConstantProvider.c(4)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(7),
				title = StringResources.a(86205),
				answerText = StringResources.a(86142),
				labelPDF = StringResources.a(86125)
			};
			return FormFactory.CreateFormWithChoices((EState)ConstantProvider.c(521), (RecordState)ConstantProvider.c(661), StringResources.a(86494), choices);
		}

		/// <summary>
		/// Unlike CreateFourChoiceForm, these choices set no labelPDF and the question is built
		/// inline, with UpdateLabels filling in the labels afterwards.
		/// </summary>
		public static FormFactory.Question CreateFiveChoiceForm()
		{
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(5)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(86296),
				answerText = StringResources.a(31413)
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(86332),
				answerText = StringResources.a(85706)
			};
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(85699),
				answerText = StringResources.a(85656)
			};
			choices[ConstantProvider.c(4)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(7),
				title = StringResources.a(85648),
				answerText = StringResources.a(85593)
			};
			FormFactory.Question question = new FormFactory.Question
			{
				Choices = choices,
				State = (EState)ConstantProvider.c(522),
				Note = StringResources.a(85582),
				Layout = (FormFactory.ItemKind)ConstantProvider.c(0),
				Text = StringResources.a(85616),
				Kind = (RecordState)ConstantProvider.c(663)
			};
			question.UpdateLabels(ConstantProvider.c(1) != 0);
			return question;
		}

		/// <summary>
		/// Uses the same Layout value as CreateNamedForm, unlike the other builders here. Only the
		/// first choice has a labelPDF, and UpdateLabels is not called.
		/// </summary>
		public static FormFactory.Question CreateThreeChoiceForm()
		{
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(3)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(85949),
				answerText = StringResources.a(85803),
				labelPDF = StringResources.a(85213)
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(85226),
				answerText = StringResources.a(85101)
			};
			return new FormFactory.Question
			{
				Kind = (RecordState)ConstantProvider.c(734),
				Note = StringResources.a(85548),
				State = (EState)ConstantProvider.c(523),
				Layout = (FormFactory.ItemKind)ConstantProvider.c(3),
				Text = StringResources.a(85962),
				Choices = choices
			};
		}

		/// <summary>
		/// Returns a new array on each call, so a caller that edits the choices does not affect
		/// other questions.
		/// </summary>
		private static FormFactory.Choix[] BuildFiveChoices()
		{
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(0)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(85017),
				answerText = StringResources.a(31413)
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(85015),
				answerText = StringResources.a(84998)
			};
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(85055),
				answerText = StringResources.a(85038)
			};
			choices[ConstantProvider.c(4)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(7),
				title = StringResources.a(85031),
				answerText = StringResources.a(85462)
			};
			choices[ConstantProvider.c(5)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(8),
				title = StringResources.a(85455),
				answerText = StringResources.a(44635)
			};
			return choices;
		}

		/// <summary>
		/// Combines the shared choice list with fixed tags, text, note and hint, then has
		/// UpdateLabels fill in the labelPDF values.
		/// </summary>
		public static FormFactory.Question CreateDefaultForm3()
		{
			FormFactory.Question question = new FormFactory.Question { State = (EState)ConstantProvider.c(141), Kind = (RecordState)ConstantProvider.c(391), Text = StringResources.a(85502), Note = StringResources.a(85426), Hint = StringResources.a(85421), Layout = (FormFactory.ItemKind)ConstantProvider.c(0), Choices = FormFactory.BuildFiveChoices() };
			question.UpdateLabels(ConstantProvider.c(1) != 0);
			return question;
		}

		/// <summary>
		/// Builds two choices. name is formatted into the second choice's title, and note is
		/// appended to a fixed prefix. UpdateLabels is not called.
		/// </summary>
		private static FormFactory.Question CreateNamedForm(EState state, RecordState kind, string text, string name, string note)
		{
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(3)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(5335),
				answerText = StringResources.a(13081)
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = string.Format(StringResources.a(84717), name),
				answerText = StringResources.a(8150)
			};
			return new FormFactory.Question
			{
				Kind = kind,
				Layout = (FormFactory.ItemKind)ConstantProvider.c(3),
				Text = text,
				Choices = choices,
				Hint = StringResources.a(84642),
				State = state,
				Note = StringResources.a(84983) + note
			};
		}

		public static FormFactory.Question CreateEmptyNamedForm()
		{
			// Passing "" for both name and note puts nothing into the title placeholder and leaves
			// Note as just the prefix.
			return FormFactory.CreateNamedForm((EState)ConstantProvider.c(146), (RecordState)ConstantProvider.c(394), StringResources.a(84963), "", "");
		}

		/// <summary>
		/// Builds the choice list for a conduit's accessories. A fixed leading choice comes first,
		/// then two choices per accessory when the accessory list passes the count check, then a
		/// fixed trailing choice. With the accessory branch taken and n accessories, the array has
		/// 2 + 2n entries. For example, three accessories give 8 entries. Without that branch it
		/// has 2.
		/// </summary>
		public static FormFactory.Choix[] BuildChoicesFromConduit(Conduit conduit)
		{
			List<FormFactory.Choix> choices = new List<FormFactory.Choix>();
			choices.Add(new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(257),
				title = StringResources.a(31417),
				answerText = StringResources.a(31413)
			});
			// With a null conduit the repository is not queried, and the result holds only the
			// leading and trailing choices.
			if (conduit != null)
			{
				// Id and GetAccessoriesForProduct give the accessories recorded on this pipe run. The loop
				// below only reads them and adds choices.
				IList<Accessoire> accessoires = DeviceRepository.GetAccessoriesForProduct(conduit.Id);
				// The list is only expanded when its count is greater than the threshold returned
				// by ConstantProvider.c(1). Otherwise no accessory choices are added.
				if (accessoires.Count > ConstantProvider.c(1))
				{
					foreach (Accessoire accessoire in accessoires)
					{
						choices.Add(new FormFactory.Choix
						{
							ChoiceId = (FieldFlags)(ConstantProvider.c(258) | int.Parse(accessoire.Id)),
							title = string.Format(StringResources.a(84083), accessoire.Nom) + accessoire.formeCoudeToString(),
							answerText = StringResources.a(84070) + accessoire.Nom + StringResources.a(35966) + accessoire.formeCoudeToString()
						});
						// Second choice for the same accessory. It uses another base constant and
						// another pair of resource texts, with the same name and
						// formeCoudeToString suffix.
						choices.Add(new FormFactory.Choix
						{
							ChoiceId = (FieldFlags)(ConstantProvider.c(260) | int.Parse(accessoire.Id)),
							title = string.Format(StringResources.a(35923), accessoire.Nom) + accessoire.formeCoudeToString(),
							answerText = StringResources.a(35909) + accessoire.Nom + StringResources.a(35966) + accessoire.formeCoudeToString()
						});
					}
				}
			}
			// Added after the loop, so it is always the last choice whatever the number of
			// accessories.
			choices.Add(new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(262),
				title = StringResources.a(44644),
				answerText = StringResources.a(31236)
			});
			return choices.ToArray();
		}

		/// <summary>
		/// Builder for questions that carry an explicit note and a ready-made choice array. hint
		/// defaults to null when it is not passed.
		/// </summary>
		private static FormFactory.Question CreateFormWithNote(EState state, RecordState kind, string text, string note, FormFactory.Choix[] choices, string hint = null)
		{
			FormFactory.Question question = new FormFactory.Question { State = state, Kind = kind, Text = text, Hint = hint, Note = note, Choices = choices, Layout = (FormFactory.ItemKind)ConstantProvider.c(0) };
			// Unlike the other UpdateLabels calls in this class, this one passes
			// ConstantProvider.c(2) != 0 rather than ConstantProvider.c(1) != 0.
			question.UpdateLabels(ConstantProvider.c(2) != 0);
			return question;
		}

		/// <summary>
		/// Builds the question from the report's SecondaryConduit. A null SecondaryConduit yields
		/// only the two fixed choices. report itself has to be non-null.
		/// </summary>
		public static FormFactory.Question CreateConduitForm(ProjectReport report)
		{
			FormFactory.Question question = FormFactory.CreateFormWithNote((EState)ConstantProvider.c(149), (RecordState)ConstantProvider.c(407), StringResources.a(44604), StringResources.a(45005), FormFactory.BuildChoicesFromConduit(report.SecondaryConduit), null);
			// The index is counted from the end of the array, so it points to the same position
			// relative to the trailing choices however many accessory choices were inserted. It
			// runs after the UpdateLabels call inside CreateFormWithNote, so this labelPDF is the
			// one that stays.
			question.Choices[question.Choices.Length - ConstantProvider.c(2)].labelPDF = StringResources.a(45046);
			return question;
		}
	}
}
