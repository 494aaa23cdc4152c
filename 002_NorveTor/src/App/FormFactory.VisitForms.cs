/*
 * Builds Question objects for visit and record forms, each static method creating a fresh Question
 * and filling its State, Kind, Layout, texts and Choix array from StringResources and
 * ConstantProvider values. Seven visit factories share one pattern: they join the visit's
 * capitalized label text with a formatted resource fed by the visit's Hint and summary text, then
 * pass it to CreateOptionalSection with their own EState value and four flags.
 * CreateFollowUpForRecord hands its text to CreateStatusPage in the same way. The remaining
 * methods build the Question inline and read no shared fields, so the inline ones return new
 * objects on every call, in any order.
 */
using NorveTor.Internal;

namespace App
{
    public partial class FormFactory
    {
        /// <summary>
        /// Builds a two-choice question; the first choice has no fields, while the second carries a
        /// one-element fields array and uses one resource for both answerText and labelPDF.
        /// </summary>
        public static Question CreateContactForm()
        {
            Question question = new Question();
            question.State = (EState)ConstantProvider.c(360);
            question.Kind = (RecordState)ConstantProvider.c(552);
            question.Layout = (ItemKind)ConstantProvider.c(3);
            question.Note = StringResources.a(129126);
            question.Text = StringResources.a(129097);
            question.Choices = new Choix[]
            {
                new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.c(3),
                    title = StringResources.a(86486),
                    answerText = StringResources.a(86430),
                    labelPDF = StringResources.a(129204)
                },
                new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.c(2),
                    title = StringResources.a(129114),
                    answerText = StringResources.a(317),
                    labelPDF = StringResources.a(317),
                    fields = new ChoiceField[] { (ChoiceField)ConstantProvider.c(4) }
                }
            };
            // UpdateLabels(false) runs only after State, Kind, Layout, Note, Text and Choices are
            // all assigned, so it works on the finished question with both choices.
            question.UpdateLabels(false);
            return question;
        }

        /// <summary>
        /// The result text is CapitalizeFirst of the label text followed directly by the formatted
        /// resource, with no separator added here; Hint is format argument 0 and the summary text
        /// argument 1. A null visit throws a NullReferenceException before CreateOptionalSection is
        /// reached.
        /// </summary>
        public static Question CreateWarningForVisit(Session visit)
        {
            string text = string.Concat(Helpers.CapitalizeFirst(visit.GetLabelText()), string.Format(StringResources.a(129032), visit.Hint, visit.GetSummaryText()));
            // In all seven visit factories that call CreateOptionalSection, the second flag is
            // true and the fourth false; this variant passes false for the first and third.
            return CreateOptionalSection((EState)ConstantProvider.c(569), text, false, true, false, false);
        }

        /// <summary>
        /// Uses the same format resource as CreateWarningForVisit and differs only in the EState
        /// value and the third flag, true here, so a change to that shared text pattern has to be
        /// made in both.
        /// </summary>
        public static Question CreateAlertForVisit(Session visit)
        {
            string text = string.Concat(Helpers.CapitalizeFirst(visit.GetLabelText()), string.Format(StringResources.a(129032), visit.Hint, visit.GetSummaryText()));
            return CreateOptionalSection((EState)ConstantProvider.c(573), text, false, true, true, false);
        }

        /// <summary>
        /// Shares its format resource with CreateCautionForVisit and passes true as the first flag,
        /// unlike the warning and alert variants.
        /// </summary>
        public static Question CreateInfoForVisit(Session visit)
        {
            string text = string.Concat(Helpers.CapitalizeFirst(visit.GetLabelText()), string.Format(StringResources.a(128722), visit.Hint, visit.GetSummaryText()));
            return CreateOptionalSection((EState)ConstantProvider.c(570), text, true, true, false, false);
        }

        /// <summary>
        /// Same flags as CreateWarningForVisit and CreateStatusForVisit (false, true, false,
        /// false); only the format resource and the EState value tell these three apart.
        /// </summary>
        public static Question CreateNoticeForVisit(Session visit)
        {
            string text = string.Concat(Helpers.CapitalizeFirst(visit.GetLabelText()), string.Format(StringResources.a(128933), visit.Hint, visit.GetSummaryText()));
            return CreateOptionalSection((EState)ConstantProvider.c(571), text, false, true, false, false);
        }

        /// <summary>
        /// The only visit factory here passing true for both the first and third flags; its text is
        /// built exactly as in CreateInfoForVisit.
        /// </summary>
        public static Question CreateCautionForVisit(Session visit)
        {
            string text = string.Concat(Helpers.CapitalizeFirst(visit.GetLabelText()), string.Format(StringResources.a(128722), visit.Hint, visit.GetSummaryText()));
            return CreateOptionalSection((EState)ConstantProvider.c(574), text, true, true, true, false);
        }

        /// <summary>
        /// Same flag set as the warning and notice variants, with its own format resource and
        /// EState value.
        /// </summary>
        public static Question CreateStatusForVisit(Session visit)
        {
            string text = string.Concat(Helpers.CapitalizeFirst(visit.GetLabelText()), string.Format(StringResources.a(128017), visit.Hint, visit.GetSummaryText()));
            return CreateOptionalSection((EState)ConstantProvider.c(41), text, false, true, false, false);
        }

        /// <summary>
        /// Shares the flags of CreateInfoForVisit (true, true, false, false) but has its own format
        /// resource and EState value.
        /// </summary>
        public static Question CreateReminderForVisit(Session visit)
        {
            string text = string.Concat(Helpers.CapitalizeFirst(visit.GetLabelText()), string.Format(StringResources.a(127651), visit.Hint, visit.GetSummaryText()));
            return CreateOptionalSection((EState)ConstantProvider.c(572), text, true, true, false, false);
        }

        /// <summary>
        /// Builds the text from the report's State rather than from a Session: the state's label
        /// text is format argument 0, its Hint argument 1 and the report's total area text argument
        /// 2. Unlike the visit variants, the label text is not passed through CapitalizeFirst. The
        /// report, an EState value and a second resource string then go to CreateStatusPage.
        /// </summary>
        public static Question CreateFollowUpForRecord(ProjectReport report)
        {
            string text = string.Format(StringResources.a(127752), report.State.GetLabelText(), report.State.Hint, report.GetTotalAreaText());
            return CreateStatusPage(report, (EState)ConstantProvider.c(332), text, StringResources.a(127411));
        }

        /// <summary>
        /// Builds a four-choice question inline; the visit's summary text is used twice, in the
        /// question text and in the first choice's title, and its Hint once.
        /// </summary>
        public static Question CreateDetailsForVisit(Session visit)
        {
            Question question = new Question();
            question.Layout = (ItemKind)ConstantProvider.c(0);
            question.Text = string.Format(StringResources.a(127404), visit.GetSummaryText(), visit.Hint);
            // String concatenation treats a null result from GetFallbackText as empty, so Note
            // would then hold only the resource string instead of throwing.
            question.Note = StringResources.a(127338) + visit.GetFallbackText();
            // The first choice has no Info while the other three each carry one; none of the four
            // sets labelPDF or fields.
            question.Choices = new Choix[]
            {
                new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.c(7),
                    title = string.Format(StringResources.a(127335), visit.GetSummaryText()),
                    answerText = StringResources.a(127288)
                },
                new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.c(2),
                    title = StringResources.a(127276),
                    answerText = StringResources.a(127276),
                    Info = StringResources.a(126672)
                },
                new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.c(3),
                    title = StringResources.a(126927),
                    answerText = StringResources.a(126905),
                    Info = StringResources.a(126893)
                },
                new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.c(5),
                    title = StringResources.a(126116),
                    answerText = StringResources.a(126056),
                    Info = StringResources.a(125981)
                }
            };
            question.State = (EState)ConstantProvider.c(512);
            question.Kind = (RecordState)ConstantProvider.c(565);
            return question;
        }

        /// <summary>
        /// Builds a single-choice question whose Hint, not its Text, carries the visit's label
        /// text; Text and Note are fixed resources.
        /// </summary>
        public static Question CreateSummaryForVisit(Session visit)
        {
            Question question = new Question();
            question.Hint = string.Format(StringResources.a(126429), visit.GetLabelText());
            question.State = (EState)ConstantProvider.c(518);
            question.Note = StringResources.a(125688);
            question.Text = StringResources.a(125687);
            question.Kind = (RecordState)ConstantProvider.c(360);
            question.Choices = new Choix[]
            {
                new Choix
                {
                    // This choice sets no ChoiceId or title, so both keep whatever Choix gives
                    // them; it carries a one-element fields array and a maxf value.
                    answerText = StringResources.a(31505),
                    maxf = ConstantProvider.e(12),
                    fields = new ChoiceField[] { (ChoiceField)ConstantProvider.c(2) },
                    labelPDF = StringResources.a(90544)
                }
            };
            return question;
        }

        /// <summary>
        /// Writes seven choices into an array by index, then runs UpdateLabels and overrides one
        /// choice's labelPDF.
        /// </summary>
        public static Question CreateSelectionForm()
        {
            Question question = new Question();
            question.State = (EState)ConstantProvider.c(546);
            question.Hint = StringResources.a(125629);
            question.Text = StringResources.a(125542);
            // The array length comes from a computed value, not from the number of writes below.
            // Slots 0 to 4 use literal indices and two more use computed ones; any slot none of
            // these reaches stays null, a computed index equal to another overwrites that choice,
            // and one at or past the length throws IndexOutOfRangeException.
            Choix[] choices = new Choix[ConstantProvider.c(462)];
            choices[0] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(125919), answerText = StringResources.a(16373) };
            choices[1] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(125888), answerText = StringResources.a(125847) };
            choices[2] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(125827), answerText = StringResources.a(15446) };
            choices[3] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(7), title = StringResources.a(125781), answerText = StringResources.a(125800) };
            choices[4] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(8), title = StringResources.a(125796), answerText = StringResources.a(80458) };
            // This index is the same expression used for the labelPDF override after UpdateLabels,
            // so that override targets this choice, whose title and answerText share one resource.
            choices[ConstantProvider.c(0)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(11), title = StringResources.a(99273), answerText = StringResources.a(99273) };
            choices[ConstantProvider.c(12)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(13), title = StringResources.a(125742), answerText = StringResources.a(66685) };
            question.Choices = choices;
            question.Kind = (RecordState)ConstantProvider.c(569);
            question.Note = StringResources.a(125182);
            question.Layout = (ItemKind)ConstantProvider.c(0);
            // Called once every slot this method fills is set, so it sees the whole choice list.
            question.UpdateLabels(false);
            // Assigned after UpdateLabels, so the value set here stays in place whatever
            // UpdateLabels writes to that choice's labelPDF.
            question.Choices[ConstantProvider.c(0)].labelPDF = StringResources.a(125155);
            return question;
        }

        /// <summary>
        /// Builds a three-choice question; all of the question's own properties are set after the
        /// choice array.
        /// </summary>
        public static Question CreateChoiceForm()
        {
            Question question = new Question();
            question.Choices = new Choix[]
            {
                new Choix
                {
                    // The first choice's fields array has one slot left at the default ChoiceField
                    // value and is paired with max, while the second fills its slot explicitly and
                    // is paired with maxf; the third sets none of fields, max or maxf.
                    ChoiceId = (FieldFlags)ConstantProvider.c(2),
                    title = StringResources.a(125114),
                    answerText = StringResources.a(125088),
                    labelPDF = StringResources.a(125018),
                    fields = new ChoiceField[1],
                    max = ConstantProvider.c(601)
                },
                new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.c(3),
                    title = StringResources.a(125009),
                    answerText = StringResources.a(125055),
                    labelPDF = StringResources.a(125041),
                    fields = new ChoiceField[] { (ChoiceField)ConstantProvider.c(2) },
                    maxf = ConstantProvider.e(20)
                },
                new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.c(5),
                    title = StringResources.a(125024),
                    answerText = StringResources.a(8431)
                }
            };
            question.Kind = (RecordState)ConstantProvider.c(573);
            question.Note = StringResources.a(124929);
            question.Layout = (ItemKind)ConstantProvider.c(1);
            question.Hint = StringResources.a(124976);
            question.Text = StringResources.a(125293);
            question.State = (EState)ConstantProvider.c(547);
            return question;
        }

        public static Question CreateRecordForm(ProjectReport report)
        {
            // Both values pass through NormalizeDecimalSeparator before formatting, so the text and the second
            // choice's title use the same processed form.
            string fieldValue = Helpers.NormalizeDecimalSeparator(report.GetFieldText((RecordState)ConstantProvider.c(360)));
            string relatedValue = Helpers.NormalizeDecimalSeparator(report.GetDefaultLabel());
            Question question = new Question();
            question.State = (EState)ConstantProvider.c(627);
            question.Kind = (RecordState)ConstantProvider.c(570);
            // fieldValue fills format arguments 0 and 2 and relatedValue argument 1; computing
            // each once keeps both fieldValue occurrences, and relatedValue here and in the second
            // title, identical.
            question.Text = string.Format(StringResources.a(125237), fieldValue, relatedValue, fieldValue);
            question.Note = StringResources.a(17977);
            question.Layout = (ItemKind)ConstantProvider.c(3);
            // Neither choice carries fields, Info or labelPDF; only the second choice's title
            // varies with the report.
            question.Choices = new Choix[]
            {
                new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.c(2),
                    title = StringResources.a(124824),
                    answerText = StringResources.a(13081)
                },
                new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.c(3),
                    title = string.Format(StringResources.a(124799), relatedValue),
                    answerText = StringResources.a(8150)
                }
            };
            return question;
        }

        /// <summary>
        /// Builds a three-choice question with fixed ids, titles and answers.
        /// </summary>
        public static Question CreateConfirmationForm(Session visit)
        {
            Question question = new Question();
            // The text depends only on the visit value from GetSummaryText. The rest of this question
            // is fixed.
            question.Text = string.Format(StringResources.a(124150), visit.GetSummaryText());
            question.State = (EState)ConstantProvider.c(40);
            question.Note = StringResources.a(124298);
            question.Kind = (RecordState)ConstantProvider.c(426);
            // These three choices repeat those of CreateErrorForVisit exactly, with the same ids
            // and resources; each method builds its own array, so editing one list leaves the
            // other unchanged.
            question.Choices = new Choix[]
            {
                new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(124350), answerText = StringResources.a(124334) },
                new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(124251), answerText = StringResources.a(124283) },
                new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(7), title = StringResources.a(124264), answerText = StringResources.a(69038) }
            };
            question.Layout = (ItemKind)ConstantProvider.c(0);
            return question;
        }

        /// <summary>
        /// Builds the same three-choice shape as CreateConfirmationForm, differing in Kind, State,
        /// Note and the text's format resource. Each call creates new Choix objects, so changing
        /// one returned question does not affect another.
        /// </summary>
        public static Question CreateErrorForVisit(Session visit)
        {
            Question question = new Question();
            question.Kind = (RecordState)ConstantProvider.c(428);
            question.State = (EState)ConstantProvider.c(463);
            question.Choices = new Choix[]
            {
                new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(124350), answerText = StringResources.a(124334) },
                new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(124251), answerText = StringResources.a(124283) },
                new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(7), title = StringResources.a(124264), answerText = StringResources.a(69038) }
            };
            question.Note = StringResources.a(124191);
            question.Layout = (ItemKind)ConstantProvider.c(0);
            // The visit's summary text is the only format argument, and nothing else in this
            // method reads the visit.
            question.Text = string.Format(StringResources.a(124163), visit.GetSummaryText());
            return question;
        }

        /// <summary>
        /// Builds a four-choice menu with no visit or report input, so every call yields the same
        /// content in new objects.
        /// </summary>
        public static Question CreateMenuForm()
        {
            Question question = new Question();
            question.Note = StringResources.a(123864);
            question.Layout = (ItemKind)ConstantProvider.c(0);
            question.Text = StringResources.a(123850);
            question.Choices = new Choix[]
            {
                new Choix
                {
                    // Every choice here sets title, answerText, Info and labelPDF; the second and
                    // third share one Info resource, and the first uses one resource for both
                    // title and labelPDF.
                    ChoiceId = (FieldFlags)ConstantProvider.c(2),
                    title = StringResources.a(123780),
                    answerText = StringResources.a(8150),
                    Info = StringResources.a(123830),
                    labelPDF = StringResources.a(123780)
                },
                new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.c(3),
                    title = StringResources.a(123673),
                    answerText = StringResources.a(123100),
                    Info = StringResources.a(123095),
                    labelPDF = StringResources.a(123315)
                },
                new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.c(5),
                    title = StringResources.a(123248),
                    Info = StringResources.a(123095),
                    answerText = StringResources.a(123138),
                    labelPDF = StringResources.a(123198)
                },
                new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.c(7),
                    title = StringResources.a(122590),
                    answerText = StringResources.a(122593),
                    Info = StringResources.a(122525),
                    labelPDF = StringResources.a(122755)
                }
            };
            question.Kind = (RecordState)ConstantProvider.c(577);
            question.State = (EState)ConstantProvider.c(616);
            return question;
        }

        /// <summary>
        /// Builds a hidden single-choice question: IsVisible is false and the one choice has
        /// answerRequired false, a one-element fields array and one resource for answerText and
        /// labelPDF, with no ChoiceId or title.
        /// </summary>
        public static Question CreateAgreementForm()
        {
            Question question = new Question();
            question.Choices = new Choix[]
            {
                new Choix
                {
                    answerText = StringResources.a(317),
                    fields = new ChoiceField[] { (ChoiceField)ConstantProvider.c(4) },
                    labelPDF = StringResources.a(317),
                    answerRequired = false
                }
            };
            // Kind, State and Text set this form apart from CreateDeclineForm; the Note resource
            // and the choice shape are the same in both.
            question.Kind = (RecordState)ConstantProvider.c(615);
            question.Note = StringResources.a(122712);
            question.IsVisible = false;
            question.State = (EState)ConstantProvider.c(617);
            question.Text = StringResources.a(122746);
            return question;
        }

        /// <summary>
        /// Mirrors CreateAgreementForm with its own Kind, State and Text values.
        /// </summary>
        public static Question CreateDeclineForm()
        {
            Question question = new Question();
            question.Note = StringResources.a(122712);
            question.Kind = (RecordState)ConstantProvider.c(611);
            question.Text = StringResources.a(122056);
            question.State = (EState)ConstantProvider.c(577);
            question.Choices = new Choix[]
            {
                new Choix
                {
                    // Built with the same fields, labels and answerRequired false as the agreement
                    // form's choice, so a change to that shape needs to be made in both methods.
                    answerText = StringResources.a(317),
                    fields = new ChoiceField[] { (ChoiceField)ConstantProvider.c(4) },
                    labelPDF = StringResources.a(317),
                    answerRequired = false
                }
            };
            question.IsVisible = false;
            return question;
        }
    }
}
