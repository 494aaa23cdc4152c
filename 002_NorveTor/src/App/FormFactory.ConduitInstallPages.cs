#pragma warning disable 1591

using System.Collections.Generic;
using NorveTor.Internal;
using NorveTor.Public;

namespace App
{
	public partial class FormFactory
	{
		/// <summary>
		/// The answer text depends on the report: when HasFieldKind matches the given record kind
		/// and flag, the single choice reads "En attente", otherwise "Modifier". Only one slot of
		/// the fields and options arrays is assigned, and any other slot is left null, so code
		/// reading Choices must tolerate nulls.
		/// </summary>
		public static Question CreateChoicePage(ProjectReport report)
		{
			string answerText;
			// The check runs on every call, so the label reflects the report's current contents
			// rather than a cached value.
			if (report.HasFieldKind((RecordState)ConstantProvider.c(210), (FieldFlags)ConstantProvider.c(3)))
			{
				answerText = "En attente";
			}
			else
			{
				answerText = "Modifier";
			}

			// An integer is cast to ChoiceField and stored in one slot. BuildPromptPage,
			// CreateSummaryPage2, CreateSizeRequirementPage, CreateConfirmationPage and MakePage
			// repeat the same pattern.
			ChoiceField[] fields = new ChoiceField[ConstantProvider.c(2)];
			fields[ConstantProvider.c(1)] = (ChoiceField)ConstantProvider.c(2);
			Choix[] options = new Choix[ConstantProvider.c(2)];
			options[ConstantProvider.c(1)] = new Choix
			{
				fields = fields,
				answerText = answerText
			};

			// IsReadOnly comes from comparing an integer with zero, so any nonzero value makes it
			// true.
			return new Question
			{
				State = (EState)ConstantProvider.c(355),
				Kind = (RecordState)ConstantProvider.c(368),
				Text = "Plan du rez-de-chaussée",
				Note = "Ajouter le plan du rez-de-chaussée ou les gains de temps sur la mise en œuvre du conduit",
				Choices = options,
				IsReadOnly = ConstantProvider.c(2) != 0
			};
		}

		/// <summary>
		/// All of the page's content comes from CreateNoteQuestion, so this page differs from
		/// others only by the state and record kind passed in.
		/// </summary>
		public static Question CreateDefaultPage2()
		{
			return CreateNoteQuestion((EState)ConstantProvider.c(354), (RecordState)ConstantProvider.c(371));
		}

		public static Question CreateAlternatePage()
		{
			// Same builder as CreateCompletionPage, with a different state and kind.
			return BuildCheckQuestion((EState)ConstantProvider.c(203), (RecordState)ConstantProvider.c(280));
		}

		/// <summary>
		/// Shared by CreateWelcomePage and CreateConfirmPage. Text joins the report's field text
		/// and the label with " pour ": field text "Conduit" and label "Guillemet" give "Conduit
		/// pour Guillemet". The label is also appended to the end of the fixed note.
		/// </summary>
		static Question BuildPromptPage(ProjectReport report, EState state, string label)
		{
			// If GetFieldText returns null, string.Format writes it as an empty string, and Text
			// then begins with " pour ".
			string fieldText = report.GetFieldText((RecordState)ConstantProvider.c(135));

			ChoiceField[] fields = new ChoiceField[ConstantProvider.c(2)];
			fields[ConstantProvider.c(1)] = (ChoiceField)ConstantProvider.c(2);
			Choix[] options = new Choix[ConstantProvider.c(2)];
			// The minf and maxf bounds of this choice are fixed values from ConstantProvider.e and
			// do not depend on the report.
			options[ConstantProvider.c(1)] = new Choix
			{
				fields = fields,
				answerText = "Remplissage",
				minf = ConstantProvider.e(29),
				maxf = ConstantProvider.e(30)
			};

			return new Question
			{
				State = state,
				Kind = (RecordState)ConstantProvider.c(344),
				Text = string.Format("{0} pour {1}", fieldText, label),
				Note = "Ajouter le plan du rez-de-chaussée ou les gains de temps sur la mise en œuvre du conduit" + label,
				Choices = options
			};
		}

		public static Question CreateWelcomePage(ProjectReport report)
		{
			// Differs from CreateConfirmPage only in its state and the label "Guillemet".
			return BuildPromptPage(report, (EState)ConstantProvider.c(336), "Guillemet");
		}

		public static Question CreateConfirmPage(ProjectReport report)
		{
			return BuildPromptPage(report, (EState)ConstantProvider.c(334), "Cavet");
		}

		/// <summary>
		/// Unlike the other single-option pages, this choice also sets a title and a labelPDF, and
		/// the Note comes from a StringResources entry instead of a literal.
		/// </summary>
		public static Question CreateSummaryPage2()
		{
			ChoiceField[] fields = new ChoiceField[ConstantProvider.c(2)];
			fields[ConstantProvider.c(1)] = (ChoiceField)ConstantProvider.c(2);
			Choix[] options = new Choix[ConstantProvider.c(2)];
			options[ConstantProvider.c(1)] = new Choix
			{
				title = "Démarrez l'installation des chênes dans parcours numéro 1.",
				fields = fields,
				minf = ConstantProvider.e(20),
				maxf = ConstantProvider.e(32),
				answerText = "Démarrer",
				labelPDF = "Chênes parcours 1"
			};

			return new Question
			{
				State = (EState)ConstantProvider.c(351),
				Hint = "Installation des chênes",
				Kind = (RecordState)ConstantProvider.c(344),
				Note = StringResources.a(38347),
				Choices = options,
				Text = "Commencez les chênes"
			};
		}

		/// <summary>
		/// A yes or no validation: the question, then what validating implies as its hint.
		/// </summary>
		static Question BuildValidationPage(EState state, RecordState kind, string text, string hint, string note)
		{
			// Layout is set explicitly here, unlike the other builders in this part of the class.
			return new Question
			{
				State = state,
				Kind = kind,
				Text = text,
				Hint = hint,
				Note = note,
				Layout = (ItemKind)ConstantProvider.c(3),
				Choices = new Choix[]
				{
					new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(13081), answerText = StringResources.a(13081) },
					new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(8150), answerText = StringResources.a(8150) }
				}
			};
		}

		public static Question CreateOptionalPage()
		{
			// Both validation pages use the same record kind and a null note. They differ in
			// state, question and hint.
			return BuildValidationPage((EState)ConstantProvider.c(337), (RecordState)ConstantProvider.c(336), "Validez-vous le plan du rez-de-chaussée ?", "Vous ne pourrez plus commander de métrage supplémentaire.", null);
		}

		public static Question CreateRequiredPage()
		{
			return BuildValidationPage((EState)ConstantProvider.c(256), (RecordState)ConstantProvider.c(336), "Validez-vous l'installation du GLT ?", "Assurez-vous que les géometriques intérieur/extérieur sont bien observés conformément aux plans de zone, puis validez.", null);
		}

		public static Question CreateCompletionPage()
		{
			// Uses BuildCheckQuestion, as CreateAlternatePage does, with its own state and kind.
			return BuildCheckQuestion((EState)ConstantProvider.c(352), (RecordState)ConstantProvider.c(336));
		}

		/// <summary>
		/// Builds the choices in a fixed order: "Découpe +1" first, then one choice per accessory,
		/// then "Divers ..." last. A null conduit yields only the two fixed choices. These two
		/// share their ChoiceIds with the first and last entries of BuildOptionChoices and
		/// BuildStandardChoices.
		/// </summary>
		public static Choix[] BuildAccessoryChoices(Conduit conduit)
		{
			List<Choix> list = new List<Choix>();
			list.Add(new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(259),
				title = "Découpe +1",
				answerText = "Ajouter 1 cm"
			});
			if (conduit != null)
			{
				// The accessory lookup uses conduit.Id and runs again on every call.
				IList<Accessoire> accessories = DeviceRepository.GetAccessoriesForProduct(conduit.Id);
				// Accessories are added only when the count is greater than ConstantProvider.c(1).
				// Otherwise the list keeps just the two fixed entries.
				if (accessories.Count > ConstantProvider.c(1))
				{
					foreach (Accessoire current in accessories)
					{
						// ChoiceId ORs the ConstantProvider.c(267) bits with the parsed accessory
						// Id. An Id of "12" therefore sets bits 2 and 3 on top of the base bits.
						// int.Parse throws FormatException for a non-numeric Id and
						// OverflowException past the int range, and two accessories with the same
						// Id get equal ChoiceIds.
						list.Add(new Choix
						{
							ChoiceId = (FieldFlags)(ConstantProvider.c(267) | int.Parse(current.Id)),
							title = string.Format("Le raccord {0}", current.Nom) + current.formeCoudeToString(),
							answerText = "Jupe " + current.Nom + " redécoupé au compteur" + current.formeCoudeToString()
						});
					}
				}
			}
			list.Add(new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(258),
				title = "Divers ...",
				answerText = "Nécessite l'intervention du plombier"
			});
			return list.ToArray();
		}

		public static Question CreateAccessoryPage(ProjectReport report)
		{
			string title = "Le raccord alèse effectué sur ce conduit est : ";
			// Reads report.PrimaryConduit, so a null report throws here. A null PrimaryConduit
			// still yields the two fixed choices.
			return CreateFormWithNote((EState)ConstantProvider.c(189), (RecordState)ConstantProvider.c(256), "Découpe conduit", "Achever l'installation du conduit", BuildAccessoryChoices(report.PrimaryConduit), title);
		}

		public static Question CreateAccessoryReviewPage(ProjectReport report)
		{
			string title = "Le raccord alèse effectué sur ce conduit est : ";
			// Same accessory list and title as CreateAccessoryPage, under a different state and
			// wording.
			return CreateFormWithNote((EState)ConstantProvider.c(190), (RecordState)ConstantProvider.c(256), "Découpe boîtier", "Achever l'installation du boîtier", BuildAccessoryChoices(report.PrimaryConduit), title);
		}

		/// <summary>
		/// Choices in order: "Découpe +1", "Complexe", "Hors tolérances", then "Au nez" only when
		/// includeExtra is true, then "Divers ..." last. That gives five entries by default and
		/// four when includeExtra is false.
		/// </summary>
		static Choix[] BuildOptionChoices(bool includeExtra = true)
		{
			List<Choix> list = new List<Choix>();
			list.Add(new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(259),
				title = "Découpe +1",
				answerText = "Ajouter 1 cm"
			});
			// "Complexe", "Hors tolérances" and "Au nez" carry the same Info text about needing
			// several attempts.
			list.Add(new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(261),
				title = "Complexe",
				answerText = "Je vais essayer de valider.",
				Info = "La totalisation peut parfois nécessité plusieurs essais. Si rien n'y fait, indiquez ensuite les problèmes rencontrés dans le menu \"Précisions\" de la télécommande."
			});
			list.Add(new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(263),
				title = "Hors tolérances",
				answerText = "Pas de validation.",
				Info = "La totalisation peut parfois nécessité plusieurs essais. Si rien n'y fait, indiquez ensuite les problèmes rencontrés dans le menu \"Précisions\" de la télécommande."
			});
			if (includeExtra)
			{
				list.Add(new Choix
				{
					ChoiceId = (FieldFlags)ConstantProvider.c(264),
					title = "Au nez",
					answerText = "Pour raccord Filtubes",
					Info = "La totalisation peut parfois nécessité plusieurs essais. Si rien n'y fait, indiquez ensuite les problèmes rencontrés dans le menu \"Précisions\" de la télécommande."
				});
			}
			list.Add(new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(258),
				title = "Divers ...",
				answerText = "Nécessite l'intervention du plombier"
			});
			return list.ToArray();
		}

		public static Question CreateOptionPage()
		{
			// includeExtra comes from comparing an integer with zero. This page and
			// CreateOptionReviewPage pass different integers, so whether "Au nez" appears is
			// decided by those values.
			return CreateFormWithNote((EState)ConstantProvider.c(191), (RecordState)ConstantProvider.c(256), "Résultat placement", "Validez le bon positionnement du conduit ou des options", BuildOptionChoices(ConstantProvider.c(1) != 0), "Le résultat du placement du conduit représente :");
		}

		public static Question CreateOptionReviewPage()
		{
			return CreateFormWithNote((EState)ConstantProvider.c(193), (RecordState)ConstantProvider.c(256), "Résultat Découpe", "Validez le bon raccordement du boîtier ou des options", BuildOptionChoices(ConstantProvider.c(2) != 0), "Le résultat du raccordement à l'alèse représente :");
		}

		public static Question CreateFolderPage()
		{
			return BuildOptionsPrompt((EState)ConstantProvider.c(265), (RecordState)ConstantProvider.c(191), "Validez-vous les informations de placement ?", "", "Handuyisk", ConstantProvider.c(1) != 0);
		}

		public static Question CreateFolderDetailsPage(ProjectReport report)
		{
			// The last argument is a HasFieldKind test on the report, evaluated when the page is
			// built.
			return BuildConfirmationPrompt((EState)ConstantProvider.c(194), (RecordState)ConstantProvider.c(193), "Validez les informations relevées", "", "Handuyisk", report.HasFieldKind((RecordState)ConstantProvider.c(249), (FieldFlags)ConstantProvider.c(3)));
		}

		public static Question CreateSizePage(ProjectReport report)
		{
			// The report is queried for field kinds under two different record kinds. The first
			// one alone selects the fixed text when its integer value equals
			// ConstantProvider.c(14). Otherwise LookupLabel combines both kinds into the title.
			FieldFlags kind = report.GetFieldKind((RecordState)ConstantProvider.c(193));
			string title = (int)kind == ConstantProvider.c(14) ? "Pas de matériel contrôle pour ce politier" : ProjectReport.LookupLabel(kind, report.GetFieldKind((RecordState)ConstantProvider.c(191)));
			return BuildFormWithChoices((EState)ConstantProvider.c(266), (RecordState)ConstantProvider.c(265), "Matériel du politier", title, "Handuyisk");
		}

		public static Question CreateProgressPage()
		{
			// CreateProgressPage and CreateRetryPage share the record kind and differ in state and
			// title.
			return CreateTitledQuestion((EState)ConstantProvider.c(254), (RecordState)ConstantProvider.c(194), "Règle le politier", "Handuyisk");
		}

		public static Question CreateRetryPage()
		{
			return CreateTitledQuestion((EState)ConstantProvider.c(255), (RecordState)ConstantProvider.c(194), "Clipsage du politier", "Handuyisk");
		}

		/// <summary>
		/// The lower bound is DefaultMinimum, whereas the other bounded choices here take both
		/// bounds from ConstantProvider.e.
		/// </summary>
		public static Question CreateSizeRequirementPage()
		{
			ChoiceField[] fields = new ChoiceField[ConstantProvider.c(2)];
			fields[ConstantProvider.c(1)] = (ChoiceField)ConstantProvider.c(2);
			Choix[] options = new Choix[ConstantProvider.c(2)];
			options[ConstantProvider.c(1)] = new Choix
			{
				fields = fields,
				answerText = "Modifier",
				minf = DefaultMinimum,
				maxf = ConstantProvider.e(20)
			};

			return new Question
			{
				State = (EState)ConstantProvider.c(180),
				Kind = (RecordState)ConstantProvider.c(254),
				Text = "Choisissez les radians intégrés au conduit",
				Choices = options,
				Note = "Vérifier et modifier la temperature de l'installation",
				Hint = StringResources.a(34940)
			};
		}

		public static Question CreateSpacePage(ProjectReport report)
		{
			// Both temperature pages pass the same instruction, question and record kind to
			// BuildResultStep. Only the state and the title differ.
			return BuildResultStep(report, (EState)ConstantProvider.c(320), "Température chauffage au sol", "Faites mesurer la temperature du plancher : règle le thermostat sur 18 degrés", "Le chauffage au sol est-il dans les valeurs de fonctionnement ?", (RecordState)ConstantProvider.c(405));
		}

		public static Question CreateSpaceWarningPage(ProjectReport report)
		{
			return BuildResultStep(report, (EState)ConstantProvider.c(321), "Température chauffage çourant", "Faites mesurer la temperature du plancher : règle le thermostat sur 18 degrés", "Le chauffage au sol est-il dans les valeurs de fonctionnement ?", (RecordState)ConstantProvider.c(405));
		}

		/// <summary>
		/// Fills five slots in a fixed order, with ChoiceIds from ConstantProvider.c(259), c(260),
		/// c(257), c(262) and c(258). All titles and answers come from StringResources.
		/// </summary>
		static Choix[] BuildStandardChoices()
		{
			Choix[] array = new Choix[ConstantProvider.c(0)];
			array[ConstantProvider.c(1)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(259),
				title = StringResources.a(31417),
				answerText = StringResources.a(31413)
			};
			// The three middle choices share one Info resource.
			array[ConstantProvider.c(2)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(260),
				title = StringResources.a(34537),
				answerText = StringResources.a(34445),
				Info = StringResources.a(34489)
			};
			array[ConstantProvider.c(3)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(257),
				title = StringResources.a(34310),
				answerText = StringResources.a(34778),
				Info = StringResources.a(34489)
			};
			array[ConstantProvider.c(4)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(262),
				title = StringResources.a(44735),
				answerText = StringResources.a(44635),
				Info = StringResources.a(34489)
			};
			array[ConstantProvider.c(5)] = new Choix
			{
				ChoiceId = (FieldFlags)ConstantProvider.c(258),
				title = StringResources.a(44644),
				answerText = StringResources.a(31236)
			};
			return array;
		}

		public static Question CreateStandardPage()
		{
			// The only page here that uses BuildStandardChoices.
			return CreateFormWithNote((EState)ConstantProvider.c(192), (RecordState)ConstantProvider.c(256), "Résultat validation", "Confirmez-vous la bonne mise en œuvre du GLT ?", BuildStandardChoices(), "Le résultat du placement représente :");
		}

		public static Question CreateConfirmationPage()
		{
			ChoiceField[] fields = new ChoiceField[ConstantProvider.c(2)];
			fields[ConstantProvider.c(1)] = (ChoiceField)ConstantProvider.c(2);
			Choix[] options = new Choix[ConstantProvider.c(2)];
			options[ConstantProvider.c(1)] = new Choix
			{
				fields = fields,
				answerText = "Valider"
			};

			// A single "Valider" choice, with no bounds and no hint.
			return new Question
			{
				State = (EState)ConstantProvider.c(353),
				Kind = (RecordState)ConstantProvider.c(321),
				Text = "Validation mise en conformité",
				Choices = options,
				Note = "Validez la mise en conformité du slip joint"
			};
		}

		/// <summary>
		/// Builds a photo confirmation page. The label goes into Text as "Photo {label} prise" and
		/// into labelPDF wrapped in double square brackets, and subject fills the Note. With an
		/// empty label, Text reads "Photo  prise" with two spaces and labelPDF is "[[]]". Only maxf
		/// is set on the choice.
		/// </summary>
		static Question MakePage(EState state, RecordState kind, string hint, string label, string subject)
		{
			ChoiceField[] fields = new ChoiceField[ConstantProvider.c(2)];
			fields[ConstantProvider.c(1)] = (ChoiceField)ConstantProvider.c(2);
			Choix[] options = new Choix[ConstantProvider.c(2)];
			options[ConstantProvider.c(1)] = new Choix
			{
				fields = fields,
				maxf = ConstantProvider.e(6),
				answerText = "Valider",
				labelPDF = string.Format("[[{0}]]", label)
			};

			return new Question
			{
				State = state,
				Kind = kind,
				Choices = options,
				Text = string.Format("Photo {0} prise", label),
				Hint = hint,
				Note = string.Format("Prenez la photo {0} sur place, puis validez", subject)
			};
		}

		public static Question CreateErrorPage()
		{
			// Passes a null hint and an empty label, so labelPDF is "[[]]", and the Note names
			// "Handuyisk".
			return MakePage((EState)ConstantProvider.c(196), (RecordState)ConstantProvider.c(192), null, "", "Handuyisk");
		}

		public static Question CreateWarningPage()
		{
			// Hint and subject come from StringResources, while the label stays empty.
			return MakePage((EState)ConstantProvider.c(165), (RecordState)ConstantProvider.c(196), StringResources.a(34022), "", StringResources.a(33879));
		}

		/// <summary>
		/// Builds an HTML report page for both report variants, with the same kind for each. pdfArg
		/// comes from ComputeSlopeLength over the report's total area and two field floats, and
		/// appears in Text and Subtitle under the title.
		/// </summary>
		static Question BuildReportPage(ProjectReport report, EState state, string title)
		{
			string pdfArg = Helpers.ComputeSlopeLength(report.GetTotalArea(), report.GetFieldFloat((RecordState)ConstantProvider.c(192)), report.GetFieldFloat((RecordState)ConstantProvider.c(193)));
			return new Question
			{
				State = state,
				Kind = (RecordState)ConstantProvider.c(96),
				Text = string.Format("<html><body style=\"text-align:center;\"><h4 style=\"background-color:yellow; color:red;\">Informations en semi confidentiel</h4><h2>{0}</h2><h4>{1}</h4><h4>Ne pas transmettre à l'installateur final</h4></body></html>", title, pdfArg),
				Note = string.Format("<html><h2 style=\"background-color:yellow; color:red\">Valeur informationelle <br/>{0}</h2></html>", title.Replace("Semi confidentiel", ""), pdfArg),
				Subtitle = string.Format("<html><body><h4 style=\"background-color:yellow; color:red; text-align: center; \">Informations semi confidentiel valeur informationnelle, ne pas transmettre à l'installateur final.</h4><h2 style=\"text-align:center;\">{0}</h2><h4 style=\"text-align:center;\">{1}</h4><p>Votre serveur de messagerie n'a pas pris en compte l'envoi de certaines informations: Photo (complète et zoomée) des mesures chantier avec la balle de captation, les repères OK au sol, l'alignement avec le trou du compteur.\nL'installateur n'a pas transmis ces informations. Retourner le document PDF à la main à l'installateur pour qu'il détecte votre requête par mail.</p><ul><li>Retirez ces informations de ce document s'il était joint au mail : À défaut, il sera jeté.</li><li>En normal cas d’utilisation de ce document, vous n'avez pas besoin de voir cet encart.<li/></ul></body></html>", title, pdfArg),
				IsVisible = ConstantProvider.c(1) != 0
			};
		}

		public static Question CreateReportPage(ProjectReport report)
		{
			// The title here contains the phrase that BuildReportPage strips from the Note.
			return BuildReportPage(report, (EState)ConstantProvider.c(363), "Semi confidentiel au facturable");
		}

		public static Question CreateDetailedReportPage(ProjectReport report)
		{
			return BuildReportPage(report, (EState)ConstantProvider.c(362), "Pré commande");
		}

		/// <summary>
		/// Shared by the failure, success and skip pages. The prefix leads the Text and also goes
		/// through StripMarkup for the Subtitle. Callers pass the figures already formatted as
		/// pdfArg.
		/// </summary>
		static Question BuildStatusPage(EState state, RecordState kind, string prefix, string label, string pdfArg)
		{
			return new Question
			{
				State = state,
				Kind = kind,
				Text = string.Format("{0}<h1>{1}</h1>", prefix, pdfArg),
				Note = string.Format("Photos en fonction du type de mise en œuvre du dormer.<h1>{0}</h1>", label, pdfArg),
				Subtitle = string.Format("Photos en fonction du type de mise en œuvre du dormer. {0}: {1}\nVotre serveur de messagerie n'a pas pris en compte l'envoi de certaines informations: Photo (complète et zoomée) des mesures chantier avec la balle de captation, les repères OK au sol, l'alignement avec le trou du compteur.\nL'installateur n'a pas transmis ces informations. Retourner le document PDF à la main à l'installateur pour qu'il détecte votre requête par mail.\n\nRetirez ces informations de ce document s'il était joint au mail : À défaut, il sera jeté.\nEn normal cas d’utilisation de ce document, vous n'avez pas besoin de voir cet encart.", Helpers.StripMarkup(prefix), pdfArg),
				IsVisible = ConstantProvider.c(1) != 0
			};
		}

		public static Question CreateFailurePage(ProjectReport report)
		{
			// Failure and success read the same three field floats, so they show the same figures.
			// They differ in state, prefix and label.
			string pdfArg = Helpers.ComputeSlopeLength(report.GetFieldFloat((RecordState)ConstantProvider.c(102)), report.GetFieldFloat((RecordState)ConstantProvider.c(196)), report.GetFieldFloat((RecordState)ConstantProvider.c(182)));
			return BuildStatusPage((EState)ConstantProvider.c(431), (RecordState)ConstantProvider.c(154), "", "Handuyisk", pdfArg);
		}

		public static Question CreateSuccessPage(ProjectReport report)
		{
			string pdfArg = Helpers.ComputeSlopeLength(report.GetFieldFloat((RecordState)ConstantProvider.c(102)), report.GetFieldFloat((RecordState)ConstantProvider.c(196)), report.GetFieldFloat((RecordState)ConstantProvider.c(182)));
			return BuildStatusPage((EState)ConstantProvider.c(429), (RecordState)ConstantProvider.c(154), StringResources.a(41981), StringResources.a(34138), pdfArg);
		}

		public static Question CreateSkipPage(ProjectReport report)
		{
			// The skip page reads three other fields and uses a kind of its own, so its figures
			// differ from those of the failure and success pages.
			string pdfArg = Helpers.ComputeSlopeLength(report.GetFieldFloat((RecordState)ConstantProvider.c(413)), report.GetFieldFloat((RecordState)ConstantProvider.c(106)), report.GetFieldFloat((RecordState)ConstantProvider.c(341)));
			return BuildStatusPage((EState)ConstantProvider.c(430), (RecordState)ConstantProvider.c(411), StringResources.a(41813), StringResources.a(34129), pdfArg);
		}

		/// <summary>
		/// Like the status pages, this one carries a Subtitle with the mail fallback instructions.
		/// Its figure text comes from GetDefaultLabel of the report rather than from field floats.
		/// </summary>
		public static Question CreateInstallingPage(ProjectReport report)
		{
			// GetDefaultLabel is called once and reused in Text, Note and Subtitle, so all three
			// show the same value.
			string str = report.GetDefaultLabel();
			return new Question
			{
				State = (EState)ConstantProvider.c(106),
				Kind = (RecordState)ConstantProvider.c(429),
				Text = string.Format("Pour pose de la crêpine dans l'alèse<h1>{0}</h1>", str),
				Note = string.Format("Pour le placement / mise en œuvre de la Jupe CRE dans un alèse.<h1>{0}</h1>", str),
				Subtitle = string.Format("Pour le placement / mise en œuvre de la Jupe CRE dans un alèse. {0}\nVotre serveur de messagerie n'a pas pris en compte l'envoi de certaines informations: Photo (complète et zoomée) des mesures chantier avec la balle de captation, les repères OK au sol, l'alignement avec le trou du compteur.\nL'installateur n'a pas transmis ces informations. Retourner le document PDF à la main à l'installateur pour qu'il détecte votre requête par mail.\n\nRetirez ces informations de ce document s'il était joint au mail : À défaut, il sera jeté.\nEn normal cas d’utilisation de ce document, vous n'avez pas besoin de voir cet encart.", str),
				IsVisible = ConstantProvider.c(1) != 0
			};
		}

		/// <summary>
		/// Same layout as CreateInstallingPage, but under its own state. Both pages share the
		/// GetDefaultLabel text, so changing that helper changes both.
		/// </summary>
		public static Question CreateFinishingPage(ProjectReport report)
		{
			// Here too the single GetDefaultLabel result feeds Text, Note and Subtitle. In this
			// Subtitle, a space follows the value before the first line break.
			string str = report.GetDefaultLabel();
			return new Question
			{
				State = (EState)ConstantProvider.c(126),
				Kind = (RecordState)ConstantProvider.c(429),
				Text = string.Format("Pour la pose du chemin de chemin de vide<h1>{0}</h1>", str),
				Note = string.Format("Pour le placement / mise en œuvre du chemin de vide dans un or au sol.<h1>{0}</h1>", str),
				Subtitle = string.Format("Pour le placement / mise en œuvre du chemin de vide dans un or au sol. {0} \nVotre serveur de messagerie n'a pas pris en compte l'envoi de certaines informations: Photo (complète et zoomée) des mesures chantier avec la balle de captation, les repères OK au sol, l'alignement avec le trou du compteur.\nL'installateur n'a pas transmis ces informations. Retourner le document PDF à la main à l'installateur pour qu'il détecte votre requête par mail.\n\nRetirez ces informations de ce document s'il était joint au mail : À défaut, il sera jeté.\nEn normal cas d’utilisation de ce document, vous n'avez pas besoin de voir cet encart.", str),
				IsVisible = ConstantProvider.c(1) != 0
			};
		}

		public static Question CreateCancelPage()
		{
			// The label comes from StringResources, so labelPDF wraps that text in double square
			// brackets and Text names it.
			return MakePage((EState)ConstantProvider.c(166), (RecordState)ConstantProvider.c(106), null, StringResources.a(33401), StringResources.a(34129));
		}

		public static Question CreateAbortPage(ProjectReport report)
		{
			// Only the state is specific to this page; the rest of its content comes from
			// BuildDetailPage.
			return BuildDetailPage(report, (EState)ConstantProvider.c(45));
		}
	}
}
#pragma warning restore 1591
