/*
 * Builds the FormFactory.Question entries for a French-language guardrail ("gardes corps")
 * inspection questionnaire. Some methods fill State, Kind, Layout, Text, Hint, Note and a Choix
 * array by hand. Others pass a RecordState, an EState and a one-letter tag, or only an EState, to
 * other FormFactory builders. Every numeric setting, ChoiceId, array size and array index comes
 * from ConstantProvider.c, and some texts come from StringResources.a, so an entry's shape follows
 * those tables. Methods that take a ProjectReport read report.State or report.GetTotalAreaText()
 * to put a label or a figure into the question text, so a null report throws before the Question
 * is returned.
 */
namespace App
{
	public partial class FormFactory
	{
		/// <summary>
		/// Every text here comes from StringResources.a rather than a French literal. The question
		/// is flagged IsVisible, and its single choice has no ChoiceId or title.
		/// </summary>
		public static FormFactory.Question BuildIntroPage2()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (NorveTor.Internal.EState)ConstantProvider.c(678);
			question.Kind = (RecordState)ConstantProvider.c(662);
			question.Text = StringResources.a(113789);
			question.Note = StringResources.a(113757);
			// The numbers here are ConstantProvider positions, as in the other builders. The single
			// choice carries a fields array left all default, with max c(601) and an answer required.
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(2)];
			// Only the slot at c(1) is written, so any other slot of the c(2)-sized array keeps
			// its default value.
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				fields = new FormFactory.ChoiceField[ConstantProvider.c(2)],
				max = ConstantProvider.c(601),
				answerText = StringResources.a(479),
				labelPDF = StringResources.a(113730),
				answerRequired = true
			};
			question.Choices = choices;
			// In this file, IsVisible is set only by the single-answer builders: this one,
			// BuildTermsPage and BuildContactPage. The multi-choice builders leave it at its
			// default.
			question.IsVisible = true;
			return question;
		}

		/// <summary>
		/// Question 41 has Layout c(3) and the same string for Text and Note. Its two choices,
		/// Protection and Maintien, each use one word as both title and answerText.
		/// </summary>
		public static FormFactory.Question BuildConsentPage()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (NorveTor.Internal.EState)ConstantProvider.c(679);
			question.Kind = (RecordState)ConstantProvider.c(522);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(3);
			question.Text = "Question 41 : Propositions d’action";
			question.Note = "Question 41 : Propositions d’action";
			// Both slots of the c(3) array are filled. UpdateLabels(true) runs after Choices is
			// assigned, so it works on the final list.
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(3)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = "Protection",
				answerText = "Protection"
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = "Maintien",
				answerText = "Maintien"
			};
			question.Choices = choices;
			// Among the hand-built multi-choice questions, only this method and
			// BuildDemographicsPage call UpdateLabels.
			question.UpdateLabels(true);
			return question;
		}

		/// <summary>
		/// Question 32 lists six checkpoints: alignment, ventilation, coordination, personal
		/// safety, access and cleanliness. Each has a short category title and a full inspection
		/// question as answerText, with no labelPDF.
		/// </summary>
		public static FormFactory.Question BuildDemographicsPage()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (NorveTor.Internal.EState)ConstantProvider.c(531);
			question.Kind = (RecordState)ConstantProvider.c(141);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			question.Text = "Question 32 : Eléments ponctuels majeurs à surveiller 1";
			question.Note = "Q32 Légende";
			// The c(12) slots are filled at c(1) to c(5) and c(0), the last one.
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(12)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = "Verticalité, Aplomb, Alignements",
				answerText = "Les gardes corps sont-il parfaitement droits, alignés ou supérieurs aux courants d’air ?"
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = "Ventilation",
				answerText = "Les équipements individuels et/ou la logistique prévue permettent-il de ventiler les points de saillie de forte épaisseur ?"
			};
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = "Organisation, Coordinations",
				answerText = "Le bon positionnement des gardes corps est-il conforme et coordonné par rapport aux cotes T.N.I. du gros œuvre ?"
			};
			choices[ConstantProvider.c(4)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(7),
				title = "Sécurités des personnes",
				answerText = "L’étaiement et la protection des gros balcons comparables aux plateformes sont-ils réalisés et les accès protégés ?"
			};
			choices[ConstantProvider.c(5)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(8),
				title = "Accès, Circulations",
				answerText = "Les accès et les circulations horizontales à chaque niveau en toutes phases de pose les gardes corps sont-il sans obstacles et avec protection ?"
			};
			// This choice is written to the last slot, c(0). Its id c(11) follows c(2), c(3), c(5),
			// c(7) and c(8).
			choices[ConstantProvider.c(0)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(11),
				title = "Propreté, Consignes",
				answerText = "Le Commanditaire (Directeur de Travaux) se charge-t'il du nettoyage des gardes corps copeaux et consignes de sécurité fournis par le fabriquant (Entreprise) ?"
			};
			question.Choices = choices;
			// As in BuildConsentPage, the call comes after all six choices are placed, so labels
			// are updated on the complete set.
			question.UpdateLabels(true);
			return question;
		}

		/// <summary>
		/// Question 25 is a single required answer. Its one choice uses the ∅ sign as both
		/// answerText and labelPDF and has an explicitly assigned empty title.
		/// </summary>
		public static FormFactory.Question BuildTermsPage()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (NorveTor.Internal.EState)ConstantProvider.c(536);
			question.Kind = (RecordState)ConstantProvider.c(149);
			question.Text = "Question 25 : Gardes corps";
			question.Note = "Gardes corps";
			// One choice, whose one field is ChoiceField c(4).
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(2)];
			FormFactory.Choix choice = new FormFactory.Choix();
			choice.title = "";
			choice.answerText = "∅";
			// Only the c(1) slot of this c(2)-sized array receives a value. Any other slot keeps
			// the ChoiceField default.
			FormFactory.ChoiceField[] fields = new FormFactory.ChoiceField[ConstantProvider.c(2)];
			fields[ConstantProvider.c(1)] = (FormFactory.ChoiceField)ConstantProvider.c(4);
			choice.fields = fields;
			choice.labelPDF = "∅";
			choice.answerRequired = true;
			choices[ConstantProvider.c(1)] = choice;
			question.Choices = choices;
			question.IsVisible = true;
			return question;
		}

		/// <summary>
		/// Question 26 has the same shape as BuildTermsPage, including the ChoiceField c(4) field
		/// and the ∅ texts, except that title is never assigned and Note is the legend label "Q26
		/// Légende".
		/// </summary>
		public static FormFactory.Question BuildContactPage()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (NorveTor.Internal.EState)ConstantProvider.c(681);
			question.Kind = (RecordState)ConstantProvider.c(39);
			question.Text = "Question 26 : Gardes corps";
			question.Note = "Q26 Légende";
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(2)];
			FormFactory.Choix choice = new FormFactory.Choix();
			FormFactory.ChoiceField[] fields = new FormFactory.ChoiceField[ConstantProvider.c(2)];
			fields[ConstantProvider.c(1)] = (FormFactory.ChoiceField)ConstantProvider.c(4);
			choice.fields = fields;
			choice.answerText = "∅";
			choice.labelPDF = "∅";
			choice.answerRequired = true;
			choices[ConstantProvider.c(1)] = choice;
			question.Choices = choices;
			question.IsVisible = true;
			return question;
		}

		/// <summary>
		/// Builds the entry whose title and hint both embed the label that GetDetailText derives from
		/// report.State, so a null report throws before any choice is built.
		/// </summary>
		public static FormFactory.Question BuildRespondentSummaryPage(ProjectReport report)
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (NorveTor.Internal.EState)ConstantProvider.c(537);
			question.Kind = (RecordState)ConstantProvider.c(148);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			// The same GetDetailText value is formatted into both Text and Hint; changing the call
			// in one place alone makes the two disagree.
			question.Text = string.Format("Question 27 : Porte-à-faux des gardes corps de {0}", report.State.GetDetailText());
			// For a label X, Text ends with "gardes corps de X" while Hint ends with "gardes corps
			// de X E", so only the Hint carries the trailing " E".
			question.Hint = string.Format("Porte-à-faux des gardes corps de {0} E", report.State.GetDetailText());
			question.Note = "Q27 du plus grave au moins grave";
			// Choices run from most to least severe: the over-30 mm band, the over-20 mm band, then
			// the over-10 mm band.
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(4)];
			// Only slots c(1), c(2) and c(3) of the c(4)-sized array are written. Each band
			// repeats one string as title and answerText, and no labelPDF is given.
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = "Le plus grave (vigilance immédiate et possibilité d’arrêt des travaux) : …mm >30…mm",
				answerText = "Le plus grave (vigilance immédiate et possibilité d’arrêt des travaux) : …mm >30…mm"
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = "Grave: …mm > 20…mm",
				answerText = "Grave: …mm > 20…mm"
			};
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = "Moyen: …mm > 10…mm",
				answerText = "Moyen: …mm > 10…mm"
			};
			// This question sets no IsVisible flag and does not call UpdateLabels, unlike the
			// Question 32 and 41 builders.
			question.Choices = choices;
			return question;
		}

		/// <summary>
		/// Mirrors BuildRespondentSummaryPage with the same three severity bands and ids. The label
		/// comes from GetLabelText instead of GetDetailText, and no Hint is set.
		/// </summary>
		public static FormFactory.Question BuildRespondentDetailPage(ProjectReport report)
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (NorveTor.Internal.EState)ConstantProvider.c(538);
			question.Kind = (RecordState)ConstantProvider.c(134);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			// report.State is read here, before any choice exists, so a null report throws at this
			// line. The label comes from GetLabelText, the same call that Questions 29 to 31 below
			// use.
			question.Text = string.Format("Question 28 : Porte-à-faux des gardes corps de {0}", report.State.GetLabelText());
			question.Note = "Q28 du plus grave au moins grave";
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(4)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = "Le plus grave (vigilance immédiate et possibilité d’arrêt des travaux) : …mm >30…mm",
				answerText = "Le plus grave (vigilance immédiate et possibilité d’arrêt des travaux) : …mm >30…mm"
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = "Grave: …mm > 20…mm",
				answerText = "Grave: …mm > 20…mm"
			};
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = "Moyen: …mm > 10…mm",
				answerText = "Moyen: …mm > 10…mm"
			};
			question.Choices = choices;
			return question;
		}

		/// <summary>
		/// These three entries take their second text from report.State.GetLabelText(), so they share
		/// its label with BuildRespondentDetailPage. The last argument is "Photo" or
		/// "Gardes_corps".
		/// </summary>
		public static FormFactory.Question BuildReviewPage(ProjectReport report)
		{
			// The label is computed before BuildAnswerPage runs, so a null report throws inside
			// this method.
			return FormFactory.BuildAnswerPage((NorveTor.Internal.EState)ConstantProvider.c(539), (RecordState)ConstantProvider.c(402), "Question 29 : Protections des gardes corps", report.State.GetLabelText(), "Photo");
		}

		public static FormFactory.Question BuildConfirmationPage(ProjectReport report)
		{
			// Question 30 differs from Questions 29 and 31 in its RecordState c(137) and its
			// "Gardes_corps" tag instead of "Photo".
			return FormFactory.BuildAnswerPage((NorveTor.Internal.EState)ConstantProvider.c(540), (RecordState)ConstantProvider.c(137), "Question 30 : Attention aux chutes d’objets d’autres étages", report.State.GetLabelText(), "Gardes_corps");
		}

		public static FormFactory.Question BuildErrorPage(ProjectReport report)
		{
			// Question 31 reuses the "Photo" tag of Question 29, with its own EState c(541) and
			// RecordState c(403).
			return FormFactory.BuildAnswerPage((NorveTor.Internal.EState)ConstantProvider.c(541), (RecordState)ConstantProvider.c(403), "Question 31 : Inscrustations dans le maçonnerie ok", report.State.GetLabelText(), "Photo");
		}

		/// <summary>
		/// The wrappers from here to BuildAllergyExtendedPage come in pairs that share a
		/// RecordState and a letter. The base page goes to BuildNamedPrompt or BuildLabeledPrompt,
		/// and the Extended page goes to the matching Choice variant, each with its own EState.
		/// </summary>
		public static FormFactory.Question BuildDurationPage()
		{
			return FormFactory.BuildNamedPrompt((RecordState)ConstantProvider.c(229), (NorveTor.Internal.EState)ConstantProvider.c(111), "A");
		}

		public static FormFactory.Question BuildDurationExtendedPage()
		{
			return FormFactory.BuildNamedChoicePrompt((RecordState)ConstantProvider.c(229), (NorveTor.Internal.EState)ConstantProvider.c(365), "A");
		}

		public static FormFactory.Question BuildDosagePage()
		{
			// The Dosage and Severity pairs use the Labeled builders with RecordState c(230),
			// under letters "B" and "J". The Named pairs before them use c(229).
			return FormFactory.BuildLabeledPrompt((RecordState)ConstantProvider.c(230), (NorveTor.Internal.EState)ConstantProvider.c(112), "B");
		}

		public static FormFactory.Question BuildDosageExtendedPage()
		{
			return FormFactory.BuildLabeledChoicePrompt((RecordState)ConstantProvider.c(230), (NorveTor.Internal.EState)ConstantProvider.c(113), "B");
		}

		/// <summary>
		/// Frequency repeats Duration's RecordState c(229) and Named builders under letter "H",
		/// with EStates c(114) and c(379).
		/// </summary>
		public static FormFactory.Question BuildFrequencyPage()
		{
			return FormFactory.BuildNamedPrompt((RecordState)ConstantProvider.c(229), (NorveTor.Internal.EState)ConstantProvider.c(114), "H");
		}

		public static FormFactory.Question BuildFrequencyExtendedPage()
		{
			return FormFactory.BuildNamedChoicePrompt((RecordState)ConstantProvider.c(229), (NorveTor.Internal.EState)ConstantProvider.c(379), "H");
		}

		public static FormFactory.Question BuildSeverityPage()
		{
			return FormFactory.BuildLabeledPrompt((RecordState)ConstantProvider.c(230), (NorveTor.Internal.EState)ConstantProvider.c(115), "J");
		}

		public static FormFactory.Question BuildSeverityExtendedPage()
		{
			return FormFactory.BuildLabeledChoicePrompt((RecordState)ConstantProvider.c(230), (NorveTor.Internal.EState)ConstantProvider.c(116), "J");
		}

		/// <summary>
		/// The Named pairs with RecordState c(374), Location, Trigger and History, take letters
		/// "M", "N" and "O". Each letter is then reused by a Labeled pair with c(151).
		/// </summary>
		public static FormFactory.Question BuildLocationPage()
		{
			return FormFactory.BuildNamedPrompt((RecordState)ConstantProvider.c(374), (NorveTor.Internal.EState)ConstantProvider.c(25), "M");
		}

		public static FormFactory.Question BuildLocationExtendedPage()
		{
			return FormFactory.BuildNamedChoicePrompt((RecordState)ConstantProvider.c(374), (NorveTor.Internal.EState)ConstantProvider.c(375), "M");
		}

		/// <summary>
		/// Onset and Relief reuse the letters "M" and "N" from the Location and Trigger pairs, but
		/// with RecordState c(151) and the Labeled builders.
		/// </summary>
		public static FormFactory.Question BuildOnsetPage()
		{
			return FormFactory.BuildLabeledPrompt((RecordState)ConstantProvider.c(151), (NorveTor.Internal.EState)ConstantProvider.c(117), "M");
		}

		public static FormFactory.Question BuildOnsetExtendedPage()
		{
			return FormFactory.BuildLabeledChoicePrompt((RecordState)ConstantProvider.c(151), (NorveTor.Internal.EState)ConstantProvider.c(118), "M");
		}

		public static FormFactory.Question BuildTriggerPage()
		{
			return FormFactory.BuildNamedPrompt((RecordState)ConstantProvider.c(374), (NorveTor.Internal.EState)ConstantProvider.c(119), "N");
		}

		public static FormFactory.Question BuildTriggerExtendedPage()
		{
			return FormFactory.BuildNamedChoicePrompt((RecordState)ConstantProvider.c(374), (NorveTor.Internal.EState)ConstantProvider.c(376), "N");
		}

		public static FormFactory.Question BuildReliefPage()
		{
			return FormFactory.BuildLabeledPrompt((RecordState)ConstantProvider.c(151), (NorveTor.Internal.EState)ConstantProvider.c(27), "N");
		}

		public static FormFactory.Question BuildReliefExtendedPage()
		{
			return FormFactory.BuildLabeledChoicePrompt((RecordState)ConstantProvider.c(151), (NorveTor.Internal.EState)ConstantProvider.c(28), "N");
		}

		/// <summary>
		/// History and Allergy repeat the Location/Onset and Trigger/Relief pattern for letter "O":
		/// History uses the Named builders with c(374), and Allergy uses the Labeled builders with
		/// c(151).
		/// </summary>
		public static FormFactory.Question BuildHistoryPage()
		{
			return FormFactory.BuildNamedPrompt((RecordState)ConstantProvider.c(374), (NorveTor.Internal.EState)ConstantProvider.c(120), "O");
		}

		public static FormFactory.Question BuildHistoryExtendedPage()
		{
			return FormFactory.BuildNamedChoicePrompt((RecordState)ConstantProvider.c(374), (NorveTor.Internal.EState)ConstantProvider.c(377), "O");
		}

		public static FormFactory.Question BuildAllergyPage()
		{
			return FormFactory.BuildLabeledPrompt((RecordState)ConstantProvider.c(151), (NorveTor.Internal.EState)ConstantProvider.c(121), "O");
		}

		public static FormFactory.Question BuildAllergyExtendedPage()
		{
			return FormFactory.BuildLabeledChoicePrompt((RecordState)ConstantProvider.c(151), (NorveTor.Internal.EState)ConstantProvider.c(122), "O");
		}

		/// <summary>
		/// The eight wrappers from here pass only an EState. Start, Stop, Dose and Notes go to
		/// CreateStatusPage, CreateDetailPage, CreateSummaryPage and CreateReviewPage, and the Alt
		/// set calls the same four builders with other EState values.
		/// </summary>
		public static FormFactory.Question BuildMedicationStartPage()
		{
			return FormFactory.CreateStatusPage((NorveTor.Internal.EState)ConstantProvider.c(130));
		}

		public static FormFactory.Question BuildMedicationStopPage()
		{
			return FormFactory.CreateDetailPage((NorveTor.Internal.EState)ConstantProvider.c(398));
		}

		public static FormFactory.Question BuildMedicationDosePage()
		{
			return FormFactory.CreateSummaryPage((NorveTor.Internal.EState)ConstantProvider.c(132));
		}

		public static FormFactory.Question BuildMedicationNotesPage()
		{
			return FormFactory.CreateReviewPage((NorveTor.Internal.EState)ConstantProvider.c(399));
		}

		public static FormFactory.Question BuildMedicationAltStartPage()
		{
			return FormFactory.CreateStatusPage((NorveTor.Internal.EState)ConstantProvider.c(131));
		}

		public static FormFactory.Question BuildMedicationAltStopPage()
		{
			return FormFactory.CreateDetailPage((NorveTor.Internal.EState)ConstantProvider.c(400));
		}

		public static FormFactory.Question BuildMedicationAltDosePage()
		{
			return FormFactory.CreateSummaryPage((NorveTor.Internal.EState)ConstantProvider.c(133));
		}

		public static FormFactory.Question BuildMedicationAltNotesPage()
		{
			return FormFactory.CreateReviewPage((NorveTor.Internal.EState)ConstantProvider.c(401));
		}

		/// <summary>
		/// Question 34 ranks assembly defects from isolated to transverse to systematic. Each title
		/// joins a short label and a description with a newline, while answerText and labelPDF keep
		/// only the short label.
		/// </summary>
		public static FormFactory.Question BuildLifestylePage()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (NorveTor.Internal.EState)ConstantProvider.c(330);
			question.Kind = (RecordState)ConstantProvider.c(665);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			question.Text = "Question 34 : Bilan des assemblages 1";
			question.Note = "Q34 Légende";
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(4)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = "Défauts isolés<\n" + "Problèmes d’horizontalité ou d’aplomb très localisés pour reprise ponctuelle",
				answerText = "Défauts isolés",
				labelPDF = "Défauts isolés"
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = "Défauts transversaux\n" + "Problèmes d’horizontalité ou d’aplomb transversal en dehors des tolérances",
				answerText = "Défauts transversaux",
				labelPDF = "Défauts transversaux"
			};
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = "Défauts systématiques\n" + "Problèmes d’horizontalité ou d’aplomb systématiques, zone de tableaux, baies, entrés en discordance, accumulation sur une même file",
				answerText = "Défauts systématiques",
				labelPDF = "Défauts systématiques"
			};
			question.Choices = choices;
			return question;
		}

		/// <summary>
		/// The four lifestyle pairs again differ only by EState. Sleep and Exercise use
		/// CreateStartForm and BuildWelcomeForm, and Diet and Smoking use CreateFeedbackForm and
		/// BuildAccountForm.
		/// </summary>
		public static FormFactory.Question BuildSleepPage()
		{
			return FormFactory.CreateStartForm((NorveTor.Internal.EState)ConstantProvider.c(135));
		}

		public static FormFactory.Question BuildSleepExtendedPage()
		{
			return FormFactory.BuildWelcomeForm((NorveTor.Internal.EState)ConstantProvider.c(404));
		}

		public static FormFactory.Question BuildDietPage()
		{
			return FormFactory.CreateFeedbackForm((NorveTor.Internal.EState)ConstantProvider.c(138));
		}

		public static FormFactory.Question BuildDietExtendedPage()
		{
			return FormFactory.BuildAccountForm((NorveTor.Internal.EState)ConstantProvider.c(405));
		}

		public static FormFactory.Question BuildExercisePage()
		{
			return FormFactory.CreateStartForm((NorveTor.Internal.EState)ConstantProvider.c(136));
		}

		public static FormFactory.Question BuildExerciseExtendedPage()
		{
			return FormFactory.BuildWelcomeForm((NorveTor.Internal.EState)ConstantProvider.c(327));
		}

		public static FormFactory.Question BuildSmokingPage()
		{
			return FormFactory.CreateFeedbackForm((NorveTor.Internal.EState)ConstantProvider.c(139));
		}

		public static FormFactory.Question BuildSmokingExtendedPage()
		{
			return FormFactory.BuildAccountForm((NorveTor.Internal.EState)ConstantProvider.c(406));
		}

		/// <summary>
		/// Question 35 has Layout c(3) and two choices in a c(3)-sized array. Its Note comes from
		/// StringResources.a, while Text and Hint are literals.
		/// </summary>
		public static FormFactory.Question BuildAlcoholPage()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (NorveTor.Internal.EState)ConstantProvider.c(642);
			question.Kind = (RecordState)ConstantProvider.c(679);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(3);
			question.Text = "Question 35 : Bilan des assemblages 5";
			// The Hint wraps the letters K and L in rich-text color tags, while the first choice's
			// title and answerText write K as plain text.
			question.Hint = "<color=#FFFFFF>K</color>Attention la variation de longueur de la fiche R3 ou la prise de flèche de la fiche R5 dépasse les valeurs <color=#FFFFFF>L</color> de tolérances de 2%";
			question.Note = StringResources.a(112058);
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(3)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = "Attention la variation de longueur de la fiche R3 ou la prise de flèche de la fiche R5 dépasse les valeurs K de tolérances de 2%",
				answerText = "Attention la variation de longueur de la fiche R3 ou la prise de flèche de la fiche R5 dépasse les valeurs K de tolérances de 1%"
			};
			// The second choice gives a long explanatory title but stores only its first clause as
			// answerText.
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = "Le bois a travaillé ou n’est pas sec au montage (renfort il arrive que les écarts trop important soit du à un mauvais comportement de la garde corps en matière de reprise de charges horizontales)",
				answerText = "Le bois a travaillé ou n’est pas sec au montage"
			};
			question.Choices = choices;
			return question;
		}

		/// <summary>
		/// Both answerText values and the second title are the same literals as in
		/// BuildAlcoholPage. The text, hint, note and first title come from StringResources.a
		/// instead.
		/// </summary>
		public static FormFactory.Question BuildFeedbackPage(ProjectReport report)
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (NorveTor.Internal.EState)ConstantProvider.c(631);
			question.Kind = (RecordState)ConstantProvider.c(532);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(3);
			// StringResources.a(112036) is used as a format string with report.GetTotalAreaText() as
			// {0}. A null report throws before the choices are built.
			question.Text = string.Format(StringResources.a(112036), report.GetTotalAreaText());
			question.Hint = StringResources.a(111915);
			question.Note = StringResources.a(111545);
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(3)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(5335),
				answerText = "Attention la variation de longueur de la fiche R3 ou la prise de flèche de la fiche R5 dépasse les valeurs K de tolérances de 1%"
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = "Le bois a travaillé ou n’est pas sec au montage (renfort il arrive que les écarts trop important soit du à un mauvais comportement de la garde corps en matière de reprise de charges horizontales)",
				answerText = "Le bois a travaillé ou n’est pas sec au montage"
			};
			question.Choices = choices;
			return question;
		}

		/// <summary>
		/// Question built with three choices and Layout c(0), with every text field taken from
		/// resources. The first and third answerText values are the two literals also used by
		/// BuildAlcoholPage and BuildFeedbackPage, and the second comes from
		/// StringResources.a(87193).
		/// </summary>
		public static FormFactory.Question BuildFinalPage()
		{
			FormFactory.Question question = new FormFactory.Question();
			question.State = (NorveTor.Internal.EState)ConstantProvider.c(635);
			question.Kind = (RecordState)ConstantProvider.c(537);
			question.Layout = (FormFactory.ItemKind)ConstantProvider.c(0);
			question.Text = StringResources.a(111449);
			question.Hint = StringResources.a(111367);
			question.Note = StringResources.a(111387);
			// Each of the three choices gives labelPDF its own resource string, apart from
			// answerText.
			FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(4)];
			choices[ConstantProvider.c(1)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(2),
				title = StringResources.a(110645),
				answerText = "Attention la variation de longueur de la fiche R3 ou la prise de flèche de la fiche R5 dépasse les valeurs K de tolérances de 1%",
				labelPDF = StringResources.a(111054)
			};
			choices[ConstantProvider.c(2)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(3),
				title = StringResources.a(111007),
				answerText = StringResources.a(87193),
				labelPDF = StringResources.a(110924)
			};
			choices[ConstantProvider.c(3)] = new FormFactory.Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(5),
				title = StringResources.a(87089),
				answerText = "Le bois a travaillé ou n’est pas sec au montage",
				labelPDF = StringResources.a(110284)
			};
			question.Choices = choices;
			return question;
		}
	}
}
