/*
 * Static factory methods that each assemble a fresh Question from lookup-table constants
 * (ConstantProvider) and resource strings (StringResources), setting its State, Kind, prompt text,
 * note, layout and an array of Choix answers. Some builders read a ProjectReport or Session to put
 * dynamic text into the prompt or pick the layout. Shared private helpers build question families:
 * CreateSection attaches a submit handler picked by comparing its suffix text,
 * CreateSectionWithChoices wraps a caller-built choice array, and CreateOptionalSection assembles
 * choices from boolean flags. No state is kept between calls; each call allocates new Question and
 * Choix objects.
 */
using System.Collections.Generic;
using NorveTor.Internal;

namespace App
{
	public partial class FormFactory
	{
		/// <summary>
		/// Reads one report field (key 455) and formats it into the prompt text with string.Format,
		/// then offers two choices whose ids come from constants 2 and 3, each with title, answer
		/// text and Info.
		/// </summary>
		public static Question BuildDocumentSection(ProjectReport report)
		{
			string name = report.GetFieldText((RecordState)ConstantProvider.GetInt(455));
			return new Question
			{
				State = (EState)ConstantProvider.GetInt(510),
				Kind = (RecordState)ConstantProvider.GetInt(458),
				Text = string.Format(StringResources.Get(97294), name),
				Note = StringResources.Get(97311),
				Layout = (ItemKind)ConstantProvider.GetInt(3),
				Choices = new Choix[]
				{
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(2),
						title = StringResources.Get(5335),
						answerText = StringResources.Get(13081),
						Info = StringResources.Get(97482)
					},
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(3),
						title = StringResources.Get(97408),
						answerText = StringResources.Get(8150),
						Info = StringResources.Get(97453)
					}
				}
			};
		}

		/// <summary>
		/// Same shape as BuildDocumentSection, using the same report field (key 455), but with its
		/// own State, Kind and resource strings.
		/// </summary>
		public static Question BuildAttachmentSection(ProjectReport report)
		{
			string name = report.GetFieldText((RecordState)ConstantProvider.GetInt(455));
			return new Question
			{
				State = (EState)ConstantProvider.GetInt(511),
				Kind = (RecordState)ConstantProvider.GetInt(496),
				Text = string.Format(StringResources.Get(96955), name),
				Note = StringResources.Get(97783),
				Layout = (ItemKind)ConstantProvider.GetInt(3),
				Choices = new Choix[]
				{
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(2),
						title = StringResources.Get(97760),
						answerText = StringResources.Get(97685),
						Info = StringResources.Get(97665)
					},
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(3),
						title = StringResources.Get(97567),
						answerText = StringResources.Get(97548),
						Info = StringResources.Get(97540)
					}
				}
			};
		}

		/// <summary>
		/// Takes no report, so the prompt is fixed; its two choices carry title and answer text but
		/// no Info.
		/// </summary>
		public static Question BuildIntroSection()
		{
			return new Question
			{
				State = (EState)ConstantProvider.GetInt(282),
				Kind = (RecordState)ConstantProvider.GetInt(499),
				Text = StringResources.Get(96828),
				Note = StringResources.Get(96850),
				Layout = (ItemKind)ConstantProvider.GetInt(3),
				Choices = new Choix[]
				{
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(2),
						title = StringResources.Get(96833),
						answerText = StringResources.Get(96879)
					},
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(3),
						title = StringResources.Get(96794),
						answerText = StringResources.Get(74334)
					}
				}
			};
		}

		/// <summary>
		/// Hidden question (IsVisible false) with no Layout set and one choice that has no
		/// ChoiceId, a single ChoiceField entry and answerRequired false.
		/// </summary>
		public static Question BuildChoiceSection()
		{
			return new Question
			{
				State = (EState)ConstantProvider.GetInt(605),
				Kind = (RecordState)ConstantProvider.GetInt(500),
				Text = StringResources.Get(97245),
				Note = StringResources.Get(97117),
				Hint = StringResources.Get(97173),
				IsVisible = false,
				Choices = new Choix[]
				{
					new Choix
					{
						fields = new ChoiceField[] { (ChoiceField)ConstantProvider.GetInt(4) },
						answerText = StringResources.Get(317),
						answerRequired = false
					}
				}
			};
		}

		/// <summary>
		/// Builds five choices (ids from constants 2, 3, 5, 7, 8), then calls UpdateLabels on the
		/// finished object.
		/// </summary>
		public static Question BuildRatingSection()
		{
			var q = new Question
			{
				State = (EState)ConstantProvider.GetInt(606),
				Kind = (RecordState)ConstantProvider.GetInt(501),
				Text = StringResources.Get(95517),
				Note = StringResources.Get(95594),
				Layout = (ItemKind)ConstantProvider.GetInt(0),
				Choices = new Choix[]
				{
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(2),
						title = StringResources.Get(97094),
						answerText = StringResources.Get(97035),
						Info = StringResources.Get(97029)
					},
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(3),
						title = StringResources.Get(96735),
						answerText = StringResources.Get(96661),
						Info = StringResources.Get(96701)
					},
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(5),
						title = StringResources.Get(95968),
						answerText = StringResources.Get(95913),
						Info = StringResources.Get(95828)
					},
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(7),
						title = StringResources.Get(96124),
						answerText = StringResources.Get(95479),
						Info = StringResources.Get(95461)
					},
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(8),
						title = StringResources.Get(95611),
						answerText = StringResources.Get(81710)
					}
				}
			};
			// Runs after the initializer completes, so UpdateLabels sees the full five-entry
			// Choices array.
			q.UpdateLabels(false);
			return q;
		}

		/// <summary>
		/// Builds the prompt from the report state's summary text with its first letter
		/// capitalized, plus the state's Hint, joined by resource strings. Layout depends on
		/// report.State.CanDelete(): constant 2 when it returns true, otherwise constant 0.
		/// </summary>
		public static Question BuildSummarySection(ProjectReport report)
		{
			return new Question
			{
				State = (EState)ConstantProvider.GetInt(599),
				Kind = (RecordState)ConstantProvider.GetInt(26),
				Text = string.Concat(
					Helpers.CapitalizeFirst(report.State.GetSummaryText()),
					StringResources.Get(15954),
					report.State.Hint,
					StringResources.Get(94922)),
				Note = StringResources.Get(94939),
				Choices = new Choix[]
				{
					new Choix
					{
						// The first five choices repeat their answer text as labelPDF. The last
						// two (ids from constants 11 and 13) have no labelPDF and set
						// allowMultiple to false.
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(2),
						title = StringResources.Get(94876),
						answerText = StringResources.Get(94898),
						labelPDF = StringResources.Get(94898)
					},
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(3),
						title = StringResources.Get(94891),
						answerText = StringResources.Get(94833),
						labelPDF = StringResources.Get(94833)
					},
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(5),
						title = StringResources.Get(94830),
						answerText = StringResources.Get(94771),
						labelPDF = StringResources.Get(94771)
					},
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(7),
						title = StringResources.Get(94760),
						answerText = StringResources.Get(95183),
						labelPDF = StringResources.Get(95183)
					},
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(8),
						title = StringResources.Get(95172),
						answerText = StringResources.Get(95135),
						labelPDF = StringResources.Get(95135)
					},
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(11),
						title = StringResources.Get(95124),
						answerText = StringResources.Get(71804),
						allowMultiple = false
					},
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(13),
						title = StringResources.Get(54387),
						answerText = StringResources.Get(29207),
						allowMultiple = false
					}
				},
				Layout = report.State.CanDelete()
					? (ItemKind)ConstantProvider.GetInt(2)
					: (ItemKind)ConstantProvider.GetInt(0)
			};
		}

		/// <summary>
		/// Submit handler that CreateSection attaches when its suffix matches resource 10718. It
		/// only changes the answer whose id equals constant 3, the same constant used as the second
		/// choice's ChoiceId. Any other answer passes through unchanged.
		/// </summary>
		private static void ApplyFirstFilter(ProjectReport report, ref QuestionView.Answer answer, EState state)
		{
			if ((int)answer.Id == ConstantProvider.GetInt(3))
			{
				// answer is passed by ref, so this assignment reaches the caller's Answer rather
				// than a local copy.
				answer.FirstText = report.GetSurfaceLabel(false);
			}
		}

		/// <summary>
		/// Mirror of ApplyFirstFilter for every other suffix; the only difference is that
		/// GetSurfaceLabel receives true instead of false.
		/// </summary>
		private static void ApplySecondFilter(ProjectReport report, ref QuestionView.Answer answer, EState state)
		{
			if ((int)answer.Id == ConstantProvider.GetInt(3))
			{
				answer.FirstText = report.GetSurfaceLabel(true);
			}
		}

		/// <summary>
		/// Shared builder for CreateDefaultSection and CreateAlternateSection. The suffix is
		/// appended to the Note and also selects the submit handler. Because suffix.Equals is
		/// called on it, a null suffix throws NullReferenceException.
		/// </summary>
		private static Question CreateSection(EState state, RecordState kind, string suffix)
		{
			Question.ResultHandler handler;
			// Plain string equality picks the handler. CreateDefaultSection passes resource 10718
			// itself and so gets ApplyFirstFilter. CreateAlternateSection passes resource 28084
			// and gets ApplySecondFilter, unless the two resources hold equal text.
			if (suffix.Equals(StringResources.Get(10718)))
			{
				handler = new Question.ResultHandler(ApplyFirstFilter);
			}
			else
			{
				handler = new Question.ResultHandler(ApplySecondFilter);
			}

			return new Question
			{
				State = state,
				Kind = kind,
				Text = StringResources.Get(95003),
				Note = StringResources.Get(95161) + suffix,
				Hint = StringResources.Get(95157),
				Layout = (ItemKind)ConstantProvider.GetInt(3),
				Choices = new Choix[]
				{
					new Choix
					{
						// Only this first choice carries an input field (ChoiceField constant 2)
						// and a maxf limit, read with ConstantProvider.GetValue rather than
						// GetInt.
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(2),
						title = StringResources.Get(95154),
						fields = new ChoiceField[] { (ChoiceField)ConstantProvider.GetInt(2) },
						answerText = StringResources.Get(317),
						maxf = ConstantProvider.GetValue(12),
						labelPDF = StringResources.Get(30175)
					},
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(3),
						title = StringResources.Get(70523),
						answerText = StringResources.Get(81710)
					}
				},
				OnSubmit = handler
			};
		}

		/// <summary>
		/// Resolves to ApplyFirstFilter, so a chosen answer with id constant 3 gets
		/// GetSurfaceLabel(false) as its FirstText.
		/// </summary>
		public static Question CreateDefaultSection()
		{
			return CreateSection((EState)ConstantProvider.GetInt(456), (RecordState)ConstantProvider.GetInt(502), StringResources.Get(10718));
		}

		/// <summary>
		/// Resolves to ApplySecondFilter whenever resource 28084 differs from resource 10718,
		/// giving GetSurfaceLabel(true).
		/// </summary>
		public static Question CreateAlternateSection()
		{
			return CreateSection((EState)ConstantProvider.GetInt(251), (RecordState)ConstantProvider.GetInt(506), StringResources.Get(28084));
		}

		/// <summary>
		/// Fixed three-choice question with ids from constants 2, 3 and 5 and no Info or labelPDF.
		/// </summary>
		public static Question BuildConfirmSection()
		{
			return new Question
			{
				State = (EState)ConstantProvider.GetInt(667),
				Kind = (RecordState)ConstantProvider.GetInt(507),
				Text = StringResources.Get(94460),
				Note = StringResources.Get(95007),
				Layout = (ItemKind)ConstantProvider.GetInt(0),
				Choices = new Choix[]
				{
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(2),
						title = StringResources.Get(94976),
						answerText = StringResources.Get(95039)
					},
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(3),
						title = StringResources.Get(95030),
						answerText = StringResources.Get(94428)
					},
					new Choix
					{
						ChoiceId = (FieldFlags)ConstantProvider.GetInt(5),
						title = StringResources.Get(94409),
						answerText = StringResources.Get(94405)
					}
				}
			};
		}

		/// <summary>
		/// Wraps a caller-built choice array. Kind, Text, Note and Layout are the same for every
		/// caller, so sections made here differ only in State and choices. The array is assigned,
		/// not copied.
		/// </summary>
		private static Question CreateSectionWithChoices(EState state, Choix[] choices)
		{
			return new Question
			{
				State = state,
				Kind = (RecordState)ConstantProvider.GetInt(620),
				Text = StringResources.Get(94345),
				Note = StringResources.Get(94396),
				Layout = (ItemKind)ConstantProvider.GetInt(0),
				Choices = choices
			};
		}

		/// <summary>
		/// Seven choices with ids from constants 2, 3, 5, 7, 8, 11 and 13. Only the last has an
		/// input field (ChoiceField constant 3), and it uses resource 317 as both answer text and
		/// labelPDF.
		/// </summary>
		public static Question BuildMultiChoiceSection()
		{
			Choix[] choices = new Choix[]
			{
				new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.GetInt(2),
					title = StringResources.Get(94380),
					answerText = StringResources.Get(94380),
					labelPDF = StringResources.Get(94375)
				},
				new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.GetInt(3),
					title = StringResources.Get(94301),
					answerText = StringResources.Get(94301),
					labelPDF = StringResources.Get(94282)
				},
				new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.GetInt(5),
					title = StringResources.Get(94278),
					answerText = StringResources.Get(94317),
					labelPDF = StringResources.Get(94308)
				},
				new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.GetInt(7),
					title = StringResources.Get(94214),
					answerText = StringResources.Get(94240),
					labelPDF = StringResources.Get(94683)
				},
				new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.GetInt(8),
					title = StringResources.Get(94712),
					answerText = StringResources.Get(94712),
					labelPDF = StringResources.Get(94707)
				},
				new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.GetInt(11),
					title = StringResources.Get(94697),
					answerText = StringResources.Get(94697),
					labelPDF = StringResources.Get(94688)
				},
				new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.GetInt(13),
					title = StringResources.Get(31236),
					answerText = StringResources.Get(317),
					fields = new ChoiceField[] { (ChoiceField)ConstantProvider.GetInt(3) },
					labelPDF = StringResources.Get(317)
				}
			};
			// Uses State constant 581; BuildShortChoiceSection shares this helper but uses 579.
			return CreateSectionWithChoices((EState)ConstantProvider.GetInt(581), choices);
		}

		public static Question BuildShortChoiceSection()
		{
			// Repeats three entries of BuildMultiChoiceSection in the order 11, 7, 13, with
			// identical strings. The Choix objects are newly created, so the two sections share no
			// instances.
			Choix[] choices = new Choix[]
			{
				new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.GetInt(11),
					title = StringResources.Get(94697),
					answerText = StringResources.Get(94697),
					labelPDF = StringResources.Get(94688)
				},
				new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.GetInt(7),
					title = StringResources.Get(94214),
					answerText = StringResources.Get(94240),
					labelPDF = StringResources.Get(94683)
				},
				new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.GetInt(13),
					title = StringResources.Get(31236),
					answerText = StringResources.Get(317),
					fields = new ChoiceField[] { (ChoiceField)ConstantProvider.GetInt(3) },
					labelPDF = StringResources.Get(317)
				}
			};
			return CreateSectionWithChoices((EState)ConstantProvider.GetInt(579), choices);
		}

		/// <summary>
		/// Builds a choice list from flags; the choice with id from constant 2 is always added
		/// first. Append order is second, other, third, then the two detail choices, so
		/// includeOther places its entry before the third one. For example, the flags (true, true,
		/// true, false) give ids 2, 3, 5, 7, 8.
		/// </summary>
		private static Question CreateOptionalSection(EState state, string text, bool includeSecond = true, bool includeThird = true, bool includeDetails = false, bool includeOther = false)
		{
			// A List is used because the choice count varies from one to six with the flags;
			// ToArray converts it when the Question is built.
			List<Choix> choices = new List<Choix>();
			choices.Add(new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.GetInt(2),
				title = StringResources.Get(94622),
				answerText = StringResources.Get(94597),
				labelPDF = StringResources.Get(94640)
			});

			if (includeSecond)
			{
				choices.Add(new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.GetInt(3),
					title = StringResources.Get(94551),
					answerText = StringResources.Get(94560),
					labelPDF = StringResources.Get(94551)
				});
			}

			if (includeOther)
			{
				// This choice has no labelPDF, unlike every other choice this method adds.
				choices.Add(new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.GetInt(11),
					title = StringResources.Get(94483),
					answerText = StringResources.Get(93908)
				});
			}

			if (includeThird)
			{
				choices.Add(new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.GetInt(5),
					title = StringResources.Get(93891),
					answerText = StringResources.Get(93854),
					labelPDF = StringResources.Get(93891)
				});
			}

			// One flag adds two choices (ids from constants 7 and 8), so they are always present
			// or absent together.
			if (includeDetails)
			{
				choices.Add(new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.GetInt(7),
					title = StringResources.Get(93835),
					answerText = StringResources.Get(93857),
					labelPDF = StringResources.Get(93791)
				});
				choices.Add(new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.GetInt(8),
					title = StringResources.Get(93760),
					answerText = StringResources.Get(93752),
					labelPDF = StringResources.Get(93750)
				});
			}

			// Kind, Note and Layout are fixed here; only State and Text come from the caller.
			return new Question
			{
				State = state,
				Kind = (RecordState)ConstantProvider.GetInt(249),
				Text = text,
				Note = StringResources.Get(94158),
				Layout = (ItemKind)ConstantProvider.GetInt(0),
				Choices = choices.ToArray()
			};
		}

		public static Question CreateStandardOptionalSection()
		{
			string text = StringResources.Get(94203);
			// Gives five choices, with ids from constants 2, 3, 5, 7 and 8.
			return CreateOptionalSection((EState)ConstantProvider.GetInt(247), text, true, true, true, false);
		}

		public static Question CreateLocalizedOptionalSection(Session session)
		{
			// Appends the session's label text to a resource prefix; the flags (true, true, false,
			// false) give three choices, with ids from constants 2, 3 and 5.
			string text = string.Concat(StringResources.Get(94110), session.GetLabelText());
			return CreateOptionalSection((EState)ConstantProvider.GetInt(564), text, true, true, false, false);
		}
	}
}
