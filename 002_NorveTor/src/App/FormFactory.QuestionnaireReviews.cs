/*
 * Builds the Question pages for a run of confirmation, questionnaire, survey, report and review
 * screens. Each page gets State, Kind, Text, Note, Layout and an ordered array of Choix entries:
 * identifiers, enum values and limits come from ConstantProvider.Get, and wording comes from
 * StringResources.Get. Public factories mostly pick a state constant and a few strings, then hand
 * off to private builders: BuildConfirmation, BuildQuestionnaire, CreateSubjectPage,
 * CreateTaskPage and BuildReviewList. Pages built from a ProjectReport read its State, which is
 * passed where a Session is expected, and its other members at call time. Nothing here is cached,
 * and each call allocates new Question and Choix objects.
 */
using System.Collections.Generic;

using NorveTor.Internal;

namespace App
{
    public partial class FormFactory
    {
        /// <summary>
        /// Welcome page with two choices whose identifiers come from constants 2 and 3. Unlike the
        /// confirmation pages, it sets no fields, limits or PDF labels. The first choice's
        /// answerText is the same resource that CreateAcceptance and CreateChoiceAccept later pass
        /// as the name.
        /// </summary>
        public static Question CreateWelcome()
        {
            return new Question
            {
                State = (EState)ConstantProvider.Get(289),
                Kind = (RecordState)ConstantProvider.Get(437),
                Text = StringResources.Get(52340),
                Note = StringResources.Get(52238),
                Layout = (ItemKind)ConstantProvider.Get(3),
                Choices = new[]
                {
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(2),
                            title = StringResources.Get(52279),
                            answerText = StringResources.Get(52270)
                        },
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(3),
                            title = StringResources.Get(52258),
                            answerText = StringResources.Get(52694)
                        }
                },
            };
        }

        /// <summary>
        /// Shared two-choice template behind the four named confirmation pages. Kind and Layout are
        /// fixed here, so pages made through this method differ only in the state, text, note and
        /// the two label strings the caller supplies.
        /// </summary>
        public static Question BuildConfirmation(EState state, string text, string note, string firstLabel, string secondLabel)
        {
            return new Question
            {
                State = state,
                Kind = (RecordState)ConstantProvider.Get(64),
                Text = text,
                Note = note,
                Layout = (ItemKind)ConstantProvider.Get(1),
                Choices = new[]
                {
                        new Choix
                        {
                            // The fields arrays are only sized here, with one slot for the first
                            // choice and two for the second, and their elements keep the
                            // ChoiceField default. Each labelPDF inserts its own label argument
                            // into a separate template: firstLabel reaches only the first choice
                            // and secondLabel only the second.
                            ChoiceId = (FieldFlags)ConstantProvider.Get(2),
                            title = StringResources.Get(28744),
                            fields = new ChoiceField[1],
                            min = ConstantProvider.Get(215),
                            max = ConstantProvider.Get(116),
                            answerText = StringResources.Get(4285),
                            labelPDF = string.Format(StringResources.Get(52673), firstLabel)
                        },
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(3),
                            title = StringResources.Get(28857),
                            fields = new ChoiceField[2],
                            min = ConstantProvider.Get(3),
                            max = ConstantProvider.Get(437),
                            answerText = StringResources.Get(28842),
                            labelPDF = string.Format(StringResources.Get(52727), secondLabel)
                        }
                },
            };
        }

        /// <summary>
        /// Text is the prefix resource followed directly by name, with no separator added, and the
        /// same formatted name string is passed as both labels. For example, with name "X",
        /// firstLabel and secondLabel both equal format(52554, "X"). That value is then formatted
        /// again by BuildConfirmation into the 52673 and 52727 templates, so the two PDF labels
        /// differ only by their outer template.
        /// </summary>
        private static Question CreateNamedConfirmation(EState state, string name)
        {
            return BuildConfirmation(state, StringResources.Get(52638) + name, StringResources.Get(52570), string.Format(StringResources.Get(52554), name), string.Format(StringResources.Get(52554), name));
        }

        /// <summary>
        /// Acceptance and decline both go through CreateNamedConfirmation and differ only in the
        /// state constant and the resource passed as name.
        /// </summary>
        public static Question CreateAcceptance()
        {
            return CreateNamedConfirmation((EState)ConstantProvider.Get(294), StringResources.Get(52270));
        }

        public static Question CreateDecline()
        {
            return CreateNamedConfirmation((EState)ConstantProvider.Get(613), StringResources.Get(52590));
        }

        /// <summary>
        /// Same shape as CreateNamedConfirmation but with its own prefix, note and label template
        /// resources. CreateChoiceAccept and CreateChoiceDecline pass the same two name resources
        /// as CreateAcceptance and CreateDecline, with different state constants.
        /// </summary>
        private static Question CreateNamedChoice(EState state, string name)
        {
            return BuildConfirmation(state, StringResources.Get(52578) + name, StringResources.Get(52528), string.Format(StringResources.Get(51935), name), string.Format(StringResources.Get(51935), name));
        }

        public static Question CreateChoiceAccept()
        {
            return CreateNamedChoice((EState)ConstantProvider.Get(13), StringResources.Get(52270));
        }

        public static Question CreateChoiceDecline()
        {
            return CreateNamedChoice((EState)ConstantProvider.Get(614), StringResources.Get(52590));
        }

        /// <summary>
        /// Summary page whose two choices both use resource 317 as answerText and labelPDF, so they
        /// carry identical label strings. Only the second choice gets a fields array, holding one
        /// ChoiceField converted from constant 5. It also assigns Hint, which the welcome and
        /// confirmation pages do not assign.
        /// </summary>
        public static Question CreateSummary()
        {
            return new Question
            {
                Text = StringResources.Get(51957),
                State = (EState)ConstantProvider.Get(14),
                Kind = (RecordState)ConstantProvider.Get(128),
                Note = StringResources.Get(51895),
                Hint = StringResources.Get(51801),
                Layout = (ItemKind)ConstantProvider.Get(3),
                Choices = new[]
                {
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(2),
                            title = StringResources.Get(51852),
                            answerText = StringResources.Get(317),
                            labelPDF = StringResources.Get(317)
                        },
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(3),
                            title = StringResources.Get(51896),
                            answerText = StringResources.Get(317),
                            fields = new[]
                            {
                                (ChoiceField)ConstantProvider.Get(5),
                            },
                            labelPDF = StringResources.Get(317),
                        }
                },
            };
        }

        /// <summary>
        /// The choice list depends on two switches. withAnswers adds three choices with identifiers
        /// from constants 2, 3 and 5, and withSkip then appends one with constant 7. With both true
        /// the array holds four entries in that order, and with both false it is empty. The callers
        /// in this file set at most one of the two flags.
        /// </summary>
        private static Question BuildQuestionnaire(EState state, string text, string note, bool withAnswers, bool withSkip, Session session)
        {
            var choices = new List<Choix>();
            if (withAnswers)
            {
                choices.Add(new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(2), title = StringResources.Get(52147), answerText = StringResources.Get(52137), Info = StringResources.Get(52128), labelPDF = StringResources.Get(52137) });
                choices.Add(new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(3), title = StringResources.Get(52187), answerText = StringResources.Get(52177), Info = StringResources.Get(52168), labelPDF = StringResources.Get(52177) });
                choices.Add(new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(5), title = StringResources.Get(51685), answerText = StringResources.Get(51603), Info = StringResources.Get(51594), labelPDF = StringResources.Get(51603) });
            }
            if (withSkip)
                choices.Add(new Choix { ChoiceId = (FieldFlags)ConstantProvider.Get(7), title = StringResources.Get(51560), answerText = StringResources.Get(51466) });

            // Hint calls session.GetPromptText twice, for the first and third placeholders, with
            // GetCaptionText in the second. session is dereferenced on every call, even when the
            // choice list ends up empty, so it must not be null.
            return new Question
            {
                State = state,
                Kind = (RecordState)ConstantProvider.Get(129),
                Text = text,
                Hint = string.Format(StringResources.Get(51514), session.GetPromptText(), session.GetCaptionText(), session.GetPromptText()),
                Note = note,
                Layout = (ItemKind)ConstantProvider.Get(0),
                Choices = choices.ToArray()
            };
        }

        /// <summary>
        /// Fixes the questionnaire wording to resources 50397 and 50429 and always passes withSkip
        /// as false, so only withAnswers varies between the two public callers below.
        /// </summary>
        private static Question CreateQuestionnaire(EState state, bool withAnswers, Session session)
        {
            return BuildQuestionnaire(state, StringResources.Get(50397), StringResources.Get(50429), withAnswers, false, session);
        }

        /// <summary>
        /// The Yes variant passes withAnswers as true and the No variant passes it as false; both
        /// pass withSkip as false. The No questionnaire therefore has an empty Choices array.
        /// </summary>
        public static Question CreateQuestionnaireYes(Session session)
        {
            return CreateQuestionnaire((EState)ConstantProvider.Get(467), true, session);
        }

        public static Question CreateQuestionnaireNo(Session session)
        {
            return CreateQuestionnaire((EState)ConstantProvider.Get(22), false, session);
        }

        /// <summary>
        /// This is shared by the patient and contact survey pages. The Note is a fixed prefix
        /// followed by noteSuffix, and the text is formatted from two session texts taken from
        /// report.State.
        /// </summary>
        private static Question CreateSubjectPage(EState state, ProjectReport report, Choix[] choices, string noteSuffix, string hint)
        {
            return new Question
            {
                State = state,
                Kind = (RecordState)ConstantProvider.Get(20),
                Text = string.Format(StringResources.Get(50403), report.State.GetStatusText(), report.State.Hint),
                Note = StringResources.Get(50309) + noteSuffix,
                Layout = (ItemKind)ConstantProvider.Get(0),
                Hint = hint,
                Choices = choices
            };
        }

        /// <summary>
        /// Patient variant hands CreateSubjectPage four choices, with identifiers from constants 2,
        /// 3, 5 and 7, plus its own note suffix and hint.
        /// </summary>
        public static Question CreatePatientSurvey(ProjectReport report)
        {
            var choices = new[]
            {
                    new Choix
                    {
                        ChoiceId = (FieldFlags)ConstantProvider.Get(2),
                        title = StringResources.Get(50349),
                        answerText = StringResources.Get(50239)
                    },
                    new Choix
                    {
                        ChoiceId = (FieldFlags)ConstantProvider.Get(3),
                        title = StringResources.Get(50227),
                        answerText = StringResources.Get(50619)
                    },
                    new Choix
                    {
                        ChoiceId = (FieldFlags)ConstantProvider.Get(5),
                        title = StringResources.Get(50607),
                        answerText = StringResources.Get(50455)
                    },
                    new Choix
                    {
                        ChoiceId = (FieldFlags)ConstantProvider.Get(7),
                        title = StringResources.Get(50487),
                        answerText = StringResources.Get(50464)
                    },
            };
            var hint = StringResources.Get(49885);
            return CreateSubjectPage((EState)ConstantProvider.Get(433), report, choices, StringResources.Get(10718), hint);
        }

        /// <summary>
        /// Contact variant has three choices and lists the constant-5 choice before the constant-2
        /// one, so array position does not follow identifier order. Its constant-5 and constant-7
        /// choices reuse the patient survey's titles and answers. Its constant-2 choice reuses the
        /// answer resource of the patient constant-3 choice under a different title.
        /// </summary>
        public static Question CreateContactSurvey(ProjectReport report)
        {
            var choices = new[]
            {
                    new Choix
                    {
                        ChoiceId = (FieldFlags)ConstantProvider.Get(5),
                        title = StringResources.Get(50607),
                        answerText = StringResources.Get(50455)
                    },
                    new Choix
                    {
                        ChoiceId = (FieldFlags)ConstantProvider.Get(2),
                        title = StringResources.Get(50048),
                        answerText = StringResources.Get(50619)
                    },
                    new Choix
                    {
                        ChoiceId = (FieldFlags)ConstantProvider.Get(7),
                        title = StringResources.Get(50487),
                        answerText = StringResources.Get(50464)
                    },
            };
            var hint = StringResources.Get(50026);
            return CreateSubjectPage((EState)ConstantProvider.Get(434), report, choices, StringResources.Get(28084), hint);
        }

        /// <summary>
        /// A full questionnaire with all three answer choices is built only so report.GetChoiceText
        /// can resolve the recorded answer against it. That page is used for the lookup and then
        /// dropped; it is not returned.
        /// </summary>
        public static Question CreateStatusReport(ProjectReport report)
        {
            var choiceText = report.GetChoiceText(CreateQuestionnaireYes(report.State));
            // The title is the CapitalizeFirst prefix joined with a formatted string. Hint fills
            // the first placeholder, the recorded choice text fills the second, and GetSummaryText
            // fills the third.
            var title = Helpers.CapitalizeFirst(report.State.GetLabelText()) + string.Format(StringResources.Get(49224), report.State.Hint, choiceText, report.State.GetSummaryText());
            // withAnswers is false and withSkip is true, so the returned page holds a single
            // choice, the constant-7 one from BuildQuestionnaire. report.State supplies the prompt
            // and caption texts for the Hint.
            return BuildQuestionnaire((EState)ConstantProvider.Get(470), title, StringResources.Get(49429), false, true, report.State);
        }

        /// <summary>
        /// Works like CreateStatusReport, but its title template has two placeholders, Hint then
        /// GetSummaryText, and no recorded choice is looked up. The returned page again holds only
        /// the constant-7 choice.
        /// </summary>
        public static Question CreateSummaryReport(ProjectReport report)
        {
            var title = Helpers.CapitalizeFirst(report.State.GetLabelText()) + string.Format(StringResources.Get(49470),
                            report.State.Hint,
                            report.State.GetSummaryText()
                            );
            return BuildQuestionnaire((EState)ConstantProvider.Get(464), title, StringResources.Get(81917), false, true, report.State);
        }

        /// <summary>
        /// History page with seven choices whose identifiers, in array order, come from constants
        /// 2, 3, 5, 13, 7, 8 and 11. Only the last two assign allowMultiple, each to false; the
        /// rest keep whatever value Choix gives by default. Text is the label text run through
        /// Helpers.CapitalizeFirst, followed by Hint formatted into resource 81702.
        /// </summary>
        public static Question CreateHistoryForm(ProjectReport report)
        {
            return new Question
            {
                State = (EState)ConstantProvider.Get(465),
                Kind = (RecordState)ConstantProvider.Get(15),
                Note = StringResources.Get(81819),
                Layout = (ItemKind)ConstantProvider.Get(2),
                Text = Helpers.CapitalizeFirst(report.State.GetLabelText()) + string.Format(StringResources.Get(81702), report.State.Hint),
                Choices = new[]
                {
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(2),
                            title = StringResources.Get(81807),
                            answerText = StringResources.Get(81846)
                        },
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(3),
                            title = StringResources.Get(81837),
                            answerText = StringResources.Get(81749)
                        },
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(5),
                            title = StringResources.Get(81740),
                            answerText = StringResources.Get(81790)
                        },
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(13),
                            title = StringResources.Get(81778),
                            answerText = StringResources.Get(81765)
                        },
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(7),
                            title = StringResources.Get(81681),
                            answerText = StringResources.Get(31236)
                        },
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(8),
                            title = StringResources.Get(81724),
                            answerText = StringResources.Get(31413),
                            allowMultiple = false
                        },
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(11),
                            title = StringResources.Get(54387),
                            answerText = StringResources.Get(81710),
                            allowMultiple = false
                        }
                },
            };
        }

        /// <summary>
        /// Exam page whose Text starts with report.State.Label as is, unlike the other report
        /// pages, which use GetLabelText through CapitalizeFirst. The template gets four arguments:
        /// StringTable.ConfigText1, Hint, report.Appliance.HautConduitMax and Hint again. Hint
        /// therefore fills both the second and fourth placeholders.
        /// </summary>
        public static Question CreateExamForm(ProjectReport report)
        {
            return new Question
            {
                State = (EState)ConstantProvider.Get(466),
                Kind = (RecordState)ConstantProvider.Get(170),
                Note = StringResources.Get(81054),
                Layout = (ItemKind)ConstantProvider.Get(3),
                Text = report.State.Label + string.Format(StringResources.Get(81030),
                            StringTable.ConfigText1,
                            report.State.Hint,
                            report.Appliance.HautConduitMax,
                            report.State.Hint),
                Choices = new[]
                {
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(2),
                            title = StringResources.Get(81356),
                            answerText = StringResources.Get(13081)
                        },
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(3),
                            title = StringResources.Get(81380),
                            answerText = StringResources.Get(8150)
                        }
                },
            };
        }

        /// <summary>
        /// Three-choice page where each choice uses one resource for both answerText and labelPDF,
        /// the same pattern as CreateSummary but with a distinct resource per choice.
        /// </summary>
        public static Question CreateEmptyForm()
        {
            return new Question
            {
                Kind = (RecordState)ConstantProvider.Get(171),
                State = (EState)ConstantProvider.Get(472),
                Text = StringResources.Get(81332),
                Note = StringResources.Get(81242),
                Layout = (ItemKind)ConstantProvider.Get(0),
                Choices = new[]
                {
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(2),
                            title = StringResources.Get(81226),
                            answerText = StringResources.Get(81278),
                            labelPDF = StringResources.Get(81278)
                        },
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(3),
                            title = StringResources.Get(81265),
                            answerText = StringResources.Get(81173),
                            labelPDF = StringResources.Get(81173)
                        },
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(5),
                            title = StringResources.Get(81154),
                            answerText = StringResources.Get(81199),
                            labelPDF = StringResources.Get(81199)
                        }
                },
            };
        }

        /// <summary>
        /// Two-choice template for task pages. subject is appended both to the fixed Note prefix
        /// and to the first choice's title. A caller that also formats subject into text, as
        /// CreateReviewPage does, gets it in three places on the page.
        /// </summary>
        private static Question CreateTaskPage(EState state, RecordState kind, string text, string subject)
        {
            return new Question
            {
                State = state,
                Kind = kind,
                Text = text,
                Note = StringResources.Get(80603) + subject,
                Layout = (ItemKind)ConstantProvider.Get(3),
                Choices = new[]
                {
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(2),
                            title = StringResources.Get(80590) + subject,
                            answerText = StringResources.Get(80536)
                        },
                        new Choix
                        {
                            ChoiceId = (FieldFlags)ConstantProvider.Get(3),
                            title = StringResources.Get(80532),
                            answerText = StringResources.Get(80479)
                        }
                },
            };
        }

        public static Question CreateReviewPage(ProjectReport report)
        {
            // Queries the report with the RecordState constant 129, which is the Kind
            // BuildQuestionnaire assigns, and identifier constant 3, which is the second
            // questionnaire answer choice. The boolean result decides the subject below.
            var answered = report.HasFieldKind((RecordState)ConstantProvider.Get(129), (FieldFlags)ConstantProvider.Get(3));

            // When no such field is found, the subject is resource 80458, the one
            // CreateDefaultTask also passes. In that case this page and the default task share
            // their Note and first choice title and differ in text, state and kind.
            var subject = answered ? StringResources.Get(15446) : StringResources.Get(80458);

            var text = string.Format(StringResources.Get(80456), subject);
            return CreateTaskPage((EState)ConstantProvider.Get(473), (RecordState)ConstantProvider.Get(432), text, subject);
        }

        /// <summary>
        /// Starts every review list with two fixed choices, constants 2 and 3, which share Info
        /// resource 80772. The tail depends on quoted: true appends constants 7 and 8 for four
        /// choices in all, while false appends constant 5 for three.
        /// </summary>
        private static Question BuildReviewList(EState state, bool quoted, ProjectReport report)
        {
            // The suffix comes from GetStatusText applied to the whole report, not to report.State.
            var suffix = report.GetStatusText();
            var choices = new List<Choix>();
            choices.Add(new Choix
            {
                ChoiceId = (FieldFlags)ConstantProvider.Get(2),
                title = StringResources.Get(80799),
                Info = StringResources.Get(80772),
                answerText = StringResources.Get(80722)
            });

            choices.Add(new Choix
            {
                ChoiceId = (FieldFlags)ConstantProvider.Get(3),
                title = StringResources.Get(80706),
                Info = StringResources.Get(80772),
                answerText = StringResources.Get(80745)
            });

            // Only the first of the two quoted-branch choices carries Info. The constant-8 choice,
            // like the constant-5 choice of the unquoted branch, has none.
            if (quoted)
            {
                choices.Add(new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.Get(7),
                    title = StringResources.Get(80682),
                    Info = StringResources.Get(80772),
                    answerText = StringResources.Get(80071)
                });

                choices.Add(new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.Get(8),
                    title = StringResources.Get(80670),
                    answerText = StringResources.Get(80645)
                });
            }
            else
                choices.Add(new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.Get(5),
                    title = StringResources.Get(80108),
                    answerText = StringResources.Get(80011)
                });

            // Text and Note are built from the same prefix and the same suffix value, so they are
            // equal. GetStatusText runs once and its result is reused for both.
            return new Question
            {
                State = state,
                Kind = (RecordState)ConstantProvider.Get(172),
                Text = StringResources.Get(80062) + suffix,
                Hint = StringResources.Get(80043),
                Note = StringResources.Get(80062) + suffix,
                Layout = (ItemKind)ConstantProvider.Get(0),
                Choices = choices.ToArray(),
            };
        }

        /// <summary>
        /// The first review uses the unquoted list with three choices. The second review below uses
        /// the quoted list with four choices and a different state constant; both share the Kind
        /// and wording set in BuildReviewList.
        /// </summary>
        public static Question CreateFirstReview(ProjectReport report)
        {
            return BuildReviewList((EState)ConstantProvider.Get(471), false, report);
        }

        public static Question CreateSecondReview(ProjectReport report)
        {
            return BuildReviewList((EState)ConstantProvider.Get(474), true, report);
        }

        /// <summary>
        /// Default task page with fixed text and its own state and kind constants. Its subject is
        /// the resource CreateReviewPage also uses when no answered field is found.
        /// </summary>
        public static Question CreateDefaultTask()
        {
            var text = StringResources.Get(79952);
            return CreateTaskPage((EState)ConstantProvider.Get(23), (RecordState)ConstantProvider.Get(175), text, StringResources.Get(80458));
        }
    }
}
