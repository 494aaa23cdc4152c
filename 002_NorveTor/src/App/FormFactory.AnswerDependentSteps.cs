/*
 * Builds the Question objects for form steps. Each step has a state, a record kind, formatted
 * text, a note, sometimes a hint, and a list of Choix answers. The public Create methods pass
 * fixed state and kind constants and resource strings to a few builders: the private templates
 * here or shared helpers such as BuildOptionsPrompt and CreateTitledQuestion. Many steps read
 * earlier answers from a ProjectReport or Session to fill placeholders, so those answers must be
 * stored before the step is built. HasRequiredAnswer, IsOptionalAnswer, GetFieldKeyForAnswer and
 * GetStatusKey inspect stored answers to decide which choices, name field or detail key a later
 * step uses.
 */
using NorveTor.Internal;
using NorveTor.Xaml;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace App
{
    public partial class FormFactory
    {
        /// <summary>
        /// Puts the stored texts of fields c(57) and c(250) into placeholders {0} and {1}. It
        /// offers a two-way choice with ids c(2) and c(3). The first choice reuses one string for
        /// both title and answer text, while the second has a separate answer text.
        /// </summary>
        public static Question CreateReviewStep(ProjectReport report)
        {
            var firstText = report.GetFieldText((RecordState)ConstantProvider.c(57));
            var secondText = report.GetFieldText((RecordState)ConstantProvider.c(250));
            return new Question
            {
                State = (EState)ConstantProvider.c(381),
                Kind = (RecordState)ConstantProvider.c(290),
                Text = string.Format(StringResources.a(30897), firstText, secondText),
                Note = StringResources.a(43918),
                Choices = new Choix[]
                {
                    new Choix
                    {
                        // The c(2)/c(3) id pair marks the first and second choice throughout this
                        // file, and the later stored-answer checks also test field kinds against
                        // c(2).
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(30797),
                        answerText = StringResources.a(30797),
                    },
                    new Choix
                    {
                        ChoiceId = (FieldFlags)ConstantProvider.c(3),
                        title = StringResources.a(30789),
                        answerText = StringResources.a(30820),
                    }
                },
                Layout = (ItemKind)ConstantProvider.c(0),
            };
        }

        /// <summary>
        /// Builds a confirmation screen from one stored field text and the third text of another
        /// field's answer.
        /// </summary>
        public static Question CreateConfirmStep(ProjectReport report)
        {
            string fieldText = report.GetFieldText((RecordState)ConstantProvider.c(308));
            // GetState returns the whole stored answer object, and its ThirdText, not a field
            // text, fills placeholder {1}.
            var answer = report.GetState((RecordState)ConstantProvider.c(9));
            return new Question
            {
                State = (EState)ConstantProvider.c(188),
                Kind = (RecordState)ConstantProvider.c(81),
                Text = string.Format(StringResources.a(43956), fieldText, answer.ThirdText),
                Note = StringResources.a(47316),
                Choices = new Choix[]
                {
                    new Choix{ChoiceId=(FieldFlags)ConstantProvider.c(2),title=StringResources.a(13081),answerText=StringResources.a(13081)},
                    new Choix{ChoiceId=(FieldFlags)ConstantProvider.c(3),title=StringResources.a(46607),answerText=StringResources.a(8150)}
                },
                Layout = (ItemKind)ConstantProvider.c(0),
            };
        }

        /// <summary>
        /// Template for a single-entry step. The subject fills {0} of the text format and
        /// noteSuffix is appended to the base note. The one choice carries one field capped by maxf
        /// e(2) and has no ChoiceId; Layout is left at its default.
        /// </summary>
        static Question CreateFieldStep(EState state, RecordState kind, string subject, string noteSuffix)
        {
            return new Question
            {
                State = state,
                Kind = kind,
                Text = string.Format(StringResources.a(43200), subject),
                Choices = new Choix[]
                {
                    new Choix{fields=new ChoiceField[]{(ChoiceField)ConstantProvider.c(2)},maxf=ConstantProvider.e(2),answerText=StringResources.a(4524)},
                },
                Note = StringResources.a(43228) + noteSuffix,
            };
        }

        public static Question CreateDefaultFieldStep()
        {
            // Empty subject and suffix give the base note alone. Shares kind c(70) with
            // CreateNamedFieldStep but uses a different state, so both steps fill the same record
            // kind.
            return CreateFieldStep((EState)ConstantProvider.c(339), (RecordState)ConstantProvider.c(70), "", "");
        }

        /// <summary>
        /// Template for a two-choice step. The first choice (id c(2)) carries an entry field with
        /// minimum minf e(24). The second (id c(3)) is a plain choice with no field, so only the
        /// first asks for input.
        /// </summary>
        static Question CreateInfoStep(EState state, RecordState kind, string subject, string noteSuffix)
        {
            return new Question
            {
                State = state,
                Text = string.Format(StringResources.a(43162), subject),
                Kind = kind,
                Hint = StringResources.a(43174),
                Note = StringResources.a(43185) + noteSuffix,
                Choices = new Choix[] {
                        new Choix{title=StringResources.a(43453),ChoiceId=(FieldFlags)ConstantProvider.c(2),fields=new ChoiceField[]{(ChoiceField)ConstantProvider.c(2)},minf=ConstantProvider.e(24),answerText=StringResources.a(43445),},
                        new Choix{ChoiceId=(FieldFlags)ConstantProvider.c(3),title=StringResources.a(43425),answerText=StringResources.a(43294)}
                    },
                Layout = (ItemKind)ConstantProvider.c(0),
            };
        }

        public static Question CreateDefaultInfoStep()
        {
            return CreateInfoStep((EState)ConstantProvider.c(341), (RecordState)ConstantProvider.c(389), "", "");
        }

        /// <summary>
        /// Template whose single field has both minf e(17) and maxf e(25), so the entry is bounded
        /// on both sides. Like CreateFieldStep, it sets no ChoiceId or Layout.
        /// </summary>
        static Question CreateRangeStep(EState state, RecordState kind, string subject, string noteSuffix)
        {
            return new Question
            {
                State = state,
                Kind = kind,
                Text = string.Format(StringResources.a(43284), subject),
                Hint = StringResources.a(43301),
                Choices = new Choix[] {
                    new Choix{fields=new ChoiceField[]{(ChoiceField)ConstantProvider.c(2)},minf=ConstantProvider.e(17),maxf=ConstantProvider.e(25),answerText=StringResources.a(4524)},
                },
                Note = StringResources.a(42567) + noteSuffix,
            };
        }

        public static Question CreateDefaultRangeStep()
        {
            return CreateRangeStep((EState)ConstantProvider.c(338), (RecordState)ConstantProvider.c(167), "", "");
        }

        public static Question CreateNamedFieldStep(ProjectReport report)
        {
            // Subject is built from field c(57), the same key GetFieldKeyForAnswer returns for
            // cases 0 and 3. The Named variants all share note suffix a(17112).
            return CreateFieldStep((EState)ConstantProvider.c(383), (RecordState)ConstantProvider.c(70), string.Format(StringResources.a(42602), report.GetFieldText((RecordState)ConstantProvider.c(57))), StringResources.a(17112));
        }

        public static Question CreateNamedInfoStep()
        {
            return CreateInfoStep((EState)ConstantProvider.c(384), (RecordState)ConstantProvider.c(389), StringResources.a(42507), StringResources.a(17112));
        }

        public static Question CreateNamedRangeStep()
        {
            return CreateRangeStep((EState)ConstantProvider.c(385), (RecordState)ConstantProvider.c(167), StringResources.a(42507), StringResources.a(17112));
        }

        public static Question CreateAddressFieldStep(ProjectReport report)
        {
            // Address variants read field c(250), the key GetFieldKeyForAnswer returns for case 1,
            // and share note suffix a(17100).
            return CreateFieldStep((EState)ConstantProvider.c(387), (RecordState)ConstantProvider.c(361), string.Format(StringResources.a(42547), report.GetFieldText((RecordState)ConstantProvider.c(250))), StringResources.a(17100));
        }

        public static Question CreateAddressInfoStep()
        {
            return CreateInfoStep((EState)ConstantProvider.c(388), (RecordState)ConstantProvider.c(155), StringResources.a(42963), StringResources.a(17100));
        }

        public static Question CreateAddressRangeStep()
        {
            return CreateRangeStep((EState)ConstantProvider.c(390), (RecordState)ConstantProvider.c(158), StringResources.a(42963), StringResources.a(17100));
        }

        public static Question CreateLabeledStep()
        {
            // labelPDF is set on the last choice after building, so BuildTutorialChoices(true)
            // must return at least one choice. An empty array would make the index -1 and throw
            // IndexOutOfRangeException.
            var question = CreateFormWithNote((EState)ConstantProvider.c(168), (RecordState)ConstantProvider.c(407), StringResources.a(43002), StringResources.a(42942), BuildTutorialChoices(true), null);
            question.Choices[question.Choices.Length - 1].labelPDF = StringResources.a(45046);
            return question;
        }

        public static Question CreateLabeledStepB()
        {
            var question = CreateFormWithNote((EState)ConstantProvider.c(169), (RecordState)ConstantProvider.c(412), StringResources.a(42913), StringResources.a(42852), BuildTutorialChoices(true), null);
            question.Choices[question.Choices.Length - 1].labelPDF = StringResources.a(45046);
            return question;
        }

        public static Question CreateToggleStep()
        {
            // Toggle steps A and B call BuildOptionsPrompt with false, while C calls
            // BuildConfirmationPrompt with true. All three pass a(16373) as the fourth argument.
            return BuildOptionsPrompt((EState)ConstantProvider.c(410), (RecordState)ConstantProvider.c(181), StringResources.a(42767), StringResources.a(16373), StringResources.a(42193), false);
        }

        public static Question CreateToggleStepB()
        {
            return BuildOptionsPrompt((EState)ConstantProvider.c(413), (RecordState)ConstantProvider.c(339), StringResources.a(42190), StringResources.a(16373), StringResources.a(42131), false);
        }

        public static Question CreateToggleStepC()
        {
            return BuildConfirmationPrompt((EState)ConstantProvider.c(154), (RecordState)ConstantProvider.c(341), StringResources.a(31114), StringResources.a(16373), StringResources.a(42131), true);
        }

        public static Question CreateLinkedStep(ProjectReport report)
        {
            // GetFieldPairLabel combines kinds c(341) and c(339), which are the kinds filled by
            // CreateToggleStepC and CreateToggleStepB, so those steps must be answered before this
            // one.
            return BuildFormWithChoices((EState)ConstantProvider.c(414), (RecordState)ConstantProvider.c(338), StringResources.a(30164), report.GetFieldPairLabel((RecordState)ConstantProvider.c(341), (RecordState)ConstantProvider.c(339)), StringResources.a(42120));
        }

        public static Question CreateSimpleStep()
        {
            return CreateTitledQuestion((EState)ConstantProvider.c(411), (RecordState)ConstantProvider.c(185), StringResources.a(42115), StringResources.a(42193));
        }

        public static Question CreateSimpleStepB()
        {
            return CreateTitledQuestion((EState)ConstantProvider.c(415), (RecordState)ConstantProvider.c(384), StringResources.a(42063), StringResources.a(42131));
        }

        public static Question CreateCountStep(ProjectReport report)
        {
            // Passes a(15446) as the fourth argument, the same string HasRequiredAnswer and
            // IsOptionalAnswer compare stored field texts against. Kind c(187) is the field
            // HasRequiredAnswer later reads.
            return BuildOptionsPrompt((EState)ConstantProvider.c(156), (RecordState)ConstantProvider.c(187), string.Format(StringResources.a(41994), report.GetFieldText((RecordState)ConstantProvider.c(57))), StringResources.a(15446), StringResources.a(43973), true);
        }

        public static Question CreateCountStepB(ProjectReport report)
        {
            // Kind c(387) is the field IsOptionalAnswer reads and one half of
            // CreateNamedLinkStep's pair label.
            return BuildOptionsPrompt((EState)ConstantProvider.c(157), (RecordState)ConstantProvider.c(387), string.Format(StringResources.a(42441), report.GetFieldText((RecordState)ConstantProvider.c(250))), StringResources.a(15446), StringResources.a(42383), true);
        }

        public static Question CreateCountStepC()
        {
            return BuildConfirmationPrompt((EState)ConstantProvider.c(159), (RecordState)ConstantProvider.c(388), StringResources.a(17065), StringResources.a(15446), StringResources.a(42383), true);
        }

        public static Question CreateNamedLinkStep(ProjectReport report)
        {
            // Pairs kinds c(388) and c(387), the kinds filled by CreateCountStepC and
            // CreateCountStepB.
            return BuildFormWithChoices((EState)ConstantProvider.c(427), (RecordState)ConstantProvider.c(390), StringResources.a(16966), report.GetFieldPairLabel((RecordState)ConstantProvider.c(388), (RecordState)ConstantProvider.c(387)), StringResources.a(42383));
        }

        public static Question CreateSimpleStepC()
        {
            return CreateTitledQuestion((EState)ConstantProvider.c(426), (RecordState)ConstantProvider.c(73), StringResources.a(42372), StringResources.a(43973));
        }

        public static Question CreateSimpleStepD()
        {
            return CreateTitledQuestion((EState)ConstantProvider.c(428), (RecordState)ConstantProvider.c(169), StringResources.a(42363), StringResources.a(42383));
        }

        public static Question CreateProfileStep(Session session)
        {
            // Only this profile variant uses the Session, formatting its detail text into the
            // fifth argument. Variant B passes a fixed string there.
            return CreatePromptPage((EState)ConstantProvider.c(160), (RecordState)ConstantProvider.c(102), StringResources.a(41981), StringResources.a(17112), string.Format(StringResources.a(42297), session.GetDetailText()));
        }

        public static Question CreateProfileStepB()
        {
            return CreatePromptPage((EState)ConstantProvider.c(161), (RecordState)ConstantProvider.c(413), StringResources.a(41813), StringResources.a(17100), StringResources.a(41957));
        }

        /// <summary>
        /// When withFamilyChoice is true, the list opens with an informational choice c(2).
        /// Otherwise that choice is omitted and the extra sentence a(27127) is appended to the text
        /// instead. The c(3) entry choice is always added, with one field capped by e(20) and a PDF
        /// label built from the subject with markup stripped.
        /// </summary>
        static Question BuildChoiceStep(EState state, RecordState kind, string subject, string noteSuffix, bool withFamilyChoice)
        {
            var list = new List<Choix>();
            var str = "";
            if (withFamilyChoice)
            {
                list.Add(new Choix()
                {
                    ChoiceId = (FieldFlags)ConstantProvider.c(2),
                    title = StringResources.a(26789),
                    Info = StringResources.a(41852),
                    answerText = StringResources.a(41769),
                });
            }
            else
            {
                str = StringResources.a(27127);
            }

            list.Add(new Choix
            {
                ChoiceId = (FieldFlags)ConstantProvider.c(3),
                title = StringResources.a(27107),
                fields = new ChoiceField[] { (ChoiceField)ConstantProvider.c(2) },
                maxf = ConstantProvider.e(20),
                answerText = StringResources.a(31505),
                labelPDF = string.Format(StringResources.a(41182), Helpers.StripMarkup(subject)),
            });
            return new Question()
            {
                State = state,
                Kind = kind,
                Text = string.Format(StringResources.a(41187), subject) + str,
                Note = StringResources.a(41121) + noteSuffix,
                Hint = StringResources.a(41041),
                Choices = list.ToArray(),
                Layout = (ItemKind)(list.Count() == 1 ? ConstantProvider.c(1) : ConstantProvider.c(3)),
            };
        }

        public static bool HasRequiredAnswer(ProjectReport report)
        {
            // Returns true only when all three hold: the text of field c(185) equals a(15446),
            // field c(391) has kind c(2), and field c(187)'s kind is the enum's zero value or
            // c(11). Every other combination, including a text mismatch, falls through to false.
            if (report.GetFieldText((RecordState)ConstantProvider.c(185)) == StringResources.a(15446))
            {
                if (report.HasFieldKind((RecordState)ConstantProvider.c(391), (FieldFlags)ConstantProvider.c(2)))
                {
                    var fieldKind = report.GetFieldKind((RecordState)ConstantProvider.c(187));
                    return StateExtensions.IsOneOf(fieldKind, new FieldFlags[] { default(FieldFlags), (FieldFlags)ConstantProvider.c(11) });
                }
            }
            return false;
        }

        static Question CreateChoiceStepWithArgs(ProjectReport report, EState state, string subject, string noteSuffix)
        {
            // Kind is fixed at c(154), so the plain and labeled choice steps fill the same record
            // kind and differ only in state, subject and suffix.
            return BuildChoiceStep(state, (RecordState)ConstantProvider.c(154), subject, noteSuffix, HasRequiredAnswer(report));
        }

        public static Question CreatePlainChoiceStep(ProjectReport report)
        {
            return CreateChoiceStepWithArgs(report, (EState)ConstantProvider.c(162), "", "");
        }

        public static Question CreateLabeledChoiceStep(ProjectReport report)
        {
            return CreateChoiceStepWithArgs(report, (EState)ConstantProvider.c(163), StringResources.a(41981), StringResources.a(17112));
        }

        public static bool IsOptionalAnswer(ProjectReport report)
        {
            // Same three-part test as HasRequiredAnswer, on fields c(384), c(392) and c(387),
            // which pair with CreateSimpleStepB and CreateCountStepB.
            if (report.GetFieldText((RecordState)ConstantProvider.c(384)) == StringResources.a(15446))
            {
                if (report.HasFieldKind((RecordState)ConstantProvider.c(392), (FieldFlags)ConstantProvider.c(2)))
                {
                    var fieldKind = report.GetFieldKind((RecordState)ConstantProvider.c(387));
                    return StateExtensions.IsOneOf(fieldKind, new FieldFlags[] { default(FieldFlags), (FieldFlags)ConstantProvider.c(11) });
                }
            }
            return false;
        }

        public static Question CreateOptionalChoiceStep(ProjectReport report)
        {
            return BuildChoiceStep((EState)ConstantProvider.c(164), (RecordState)ConstantProvider.c(411), StringResources.a(41813), StringResources.a(17100), IsOptionalAnswer(report));
        }

        /// <summary>
        /// The name comes from whichever field GetFieldKeyForAnswer selects, so this builder throws
        /// whenever that method does. Subject, name, detail label and detail text fill {0} to {3},
        /// and the kind is always c(415).
        /// </summary>
        static Question BuildResultStep(ProjectReport report, EState state, string subject, string note, string detail, RecordState detailKey)
        {
            var nameKey = GetFieldKeyForAnswer(report);
            var name = report.GetFieldText(nameKey);
            var detailText = report.GetFieldText(detailKey);
            var grandParentFullname = new Question()
            {
                State = state,
                Kind = (RecordState)ConstantProvider.c(415),
                Text = string.Format(StringResources.a(41398), subject, name, detail, detailText),
                Choices = new Choix[]{
                                        new Choix{ChoiceId=(FieldFlags)ConstantProvider.c(2),title=StringResources.a(41308), answerText=StringResources.a(30797)},
                                        new Choix{ChoiceId=(FieldFlags)ConstantProvider.c(3),title=StringResources.a(41286),answerText=StringResources.a(30820)},
                                    },
                Note = note,
                Layout = (ItemKind)ConstantProvider.c(3),
            };
            return grandParentFullname;
        }

        public static RecordState GetFieldKeyForAnswer(ProjectReport report)
        {
            var enum_ceb = report.GetFieldKind((RecordState)ConstantProvider.c(101));
            // Offsets the stored kind by c(2). For example, a kind equal to c(2)+1 gives case 1
            // and returns c(250), while c(2) itself or c(2)+3 return c(57). Any other kind,
            // including one lower than c(2), throws.
            switch ((int)enum_ceb - ConstantProvider.c(2))
            {
                case 0:
                case 3:
                    return (RecordState)ConstantProvider.c(57);

                case 1:
                    return (RecordState)ConstantProvider.c(250);

                default:
                    throw new Exception(StringResources.a(41317));
            }
        }

        /// <summary>
        /// Only kinds c(7) or c(8) on field c(249) reach the inner checks, and every other kind
        /// returns c(330). Inside, the c(251) test runs first, so it wins when both inner
        /// conditions hold. c(324) and c(327) are the detail keys used by the fail/notice and
        /// pass/warn result steps.
        /// </summary>
        public static RecordState GetStatusKey(ProjectReport report)
        {
            var enum_ceb = report.GetFieldKind((RecordState)ConstantProvider.c(249));
            if ((int)enum_ceb == ConstantProvider.c(7) || (int)enum_ceb == ConstantProvider.c(8))
            {
                if (report.HasFieldKind((RecordState)ConstantProvider.c(251), (FieldFlags)ConstantProvider.c(2)))
                {
                    return (RecordState)ConstantProvider.c(136);
                }

                if (report.HasFieldKind((RecordState)ConstantProvider.c(282), (FieldFlags)ConstantProvider.c(5)))
                {
                    return (RecordState)ConstantProvider.c(324);
                }
                return (RecordState)ConstantProvider.c(327);
            }

            return (RecordState)ConstantProvider.c(330);
        }

        public static Question CreatePassStep(ProjectReport report)
        {
            // Pass and fail differ only in state and detail key. Warn and notice below share a
            // different subject and note.
            return BuildResultStep(report, (EState)ConstantProvider.c(325), StringResources.a(41277), StringResources.a(40659), StringResources.a(40703), (RecordState)ConstantProvider.c(327));
        }

        public static Question CreateFailStep(ProjectReport report)
        {
            return BuildResultStep(report, (EState)ConstantProvider.c(322), StringResources.a(41277), StringResources.a(40659), StringResources.a(40703), (RecordState)ConstantProvider.c(324));
        }

        public static Question CreateWarnStep(ProjectReport report)
        {
            return BuildResultStep(report, (EState)ConstantProvider.c(326), StringResources.a(40694), StringResources.a(40580), StringResources.a(40703), (RecordState)ConstantProvider.c(327));
        }

        public static Question CreateNoticeStep(ProjectReport report)
        {
            return BuildResultStep(report, (EState)ConstantProvider.c(323), StringResources.a(40694), StringResources.a(40580), StringResources.a(40703), (RecordState)ConstantProvider.c(324));
        }

        public static Question CreateEmptyStep()
        {
            // Uses the same detail label a(40703) as the result steps.
            return CreateLabeledState((EState)ConstantProvider.c(109), StringResources.a(40703));
        }

        public static Question CreateWarningStep()
        {
            // The four flags differ from variant B only in the first two. The hint is assigned
            // after the section is built, overriding whatever it set.
            var question = CreateOptionalSection((EState)ConstantProvider.c(176), StringResources.a(40536), true, true, true, true);
            question.Hint = StringResources.a(40571);
            return question;
        }

        public static Question CreateWarningStepB()
        {
            var question = CreateOptionalSection((EState)ConstantProvider.c(177), StringResources.a(40536), false, false, true, true);
            question.Hint = StringResources.a(40571);
            return question;
        }

        public static Question CreateProfileSummaryStep(Session session)
        {
            return BuildSummaryPage(session, (EState)ConstantProvider.c(178), StringResources.a(40449), true);
        }

        public static Question CreateProfileSummaryStepB(Session session)
        {
            var question = BuildSummaryPage(session, (EState)ConstantProvider.c(179), StringResources.a(40449), false);
            // Overwrites the title of the second choice, so BuildSummaryPage with false must
            // return at least two choices or this index throws.
            question.Choices[1].title = StringResources.a(40495);
            return question;
        }
    }
}
