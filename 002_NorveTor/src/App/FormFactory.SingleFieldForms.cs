/*
 * Each public Create method returns a Question assembled from a fixed state, a kind, resource text
 * and, for most of them, a Choices array. Private builders such as BuildForm, CreateStartForm,
 * BuildWelcomeForm, CreateFeedbackForm and BuildAccountForm take the state, and for BuildForm also
 * the kind, as a parameter, so several public methods share one layout and differ only in those
 * values. Single-answer forms get their Choices from OneChoiceOf and their field list from
 * OneFieldOf, and each of these fills one slot of a fresh array. Methods given a ProjectReport or
 * Session read from it while building, so the text reflects that object at call time. Some forms
 * are adjusted after construction, either by UpdateLabels or by a labelPDF overwrite.
 */
namespace App
{
    using NorveTor.Internal;

    public partial class FormFactory
    {
        /// <summary>
        /// Allocates a ChoiceField array whose length comes from ConstantProvider.c(2) and writes
        /// one value at the index ConstantProvider.c(1); any other slot keeps ChoiceField's
        /// default. Callers in this file pass 2, 3 or 4 as the code.
        /// </summary>
        private static ChoiceField[] OneFieldOf(int fieldCode)
        {
            var fields = new ChoiceField[ConstantProvider.c(2)];
            // fieldCode is passed through ConstantProvider.c before the cast, so the stored value
            // is the cast of that call's result and not a direct cast of fieldCode.
            fields[ConstantProvider.c(1)] = (ChoiceField)ConstantProvider.c(fieldCode);
            return fields;
        }

        /// <summary>
        /// Uses the same length and index calls as OneFieldOf, so a form's single choice sits at
        /// the same position as its single field. The given Choix is stored as passed.
        /// </summary>
        private static Choix[] OneChoiceOf(Choix choice)
        {
            var choices = new Choix[ConstantProvider.c(2)];
            choices[ConstantProvider.c(1)] = choice;
            return choices;
        }

        /// <summary>
        /// Shared by CreateStandardForm, CreateArchiveForm and CreateRetryForm. Their Text, Note,
        /// Hint, visibility and single required answer with field code 4 are identical, and only
        /// state and kind differ. previousKind is stored in Kind.
        /// </summary>
        private static Question BuildForm(EState state, RecordState previousKind)
        {
            return new Question
            {
                State = state,
                Kind = previousKind,
                Text = StringResources.a(84371),
                Note = StringResources.a(84300),
                Hint = StringResources.a(83995),
                IsVisible = ConstantProvider.c(1) != 0,
                Choices = OneChoiceOf(new Choix
                {
                    answerText = StringResources.a(317),
                    fields = OneFieldOf(4),
                    labelPDF = StringResources.a(317),
                    answerRequired = ConstantProvider.c(1) != 0
                })
            };
        }

        public static Question CreateStandardForm()
        {
            // Passes the same kind as CreateArchiveForm, so the two forms differ only in state.
            return BuildForm((EState)ConstantProvider.c(39), (RecordState)ConstantProvider.c(735));
        }

        /// <summary>
        /// The hint appends GetDetailText's text for the given session, so the session must be ready
        /// before the form is built.
        /// </summary>
        public static Question CreateSummaryForm(Session session)
        {
            // Unlike the single-answer forms, this one sets Layout and takes its choices from
            // BuildDefaultChoices. The Hint is the only part that varies between calls, because it
            // concatenates a fixed resource with the session text.
            return new Question
            {
                State = (EState)ConstantProvider.c(148),
                Kind = (RecordState)ConstantProvider.c(316),
                Text = StringResources.a(84330),
                Note = StringResources.a(84272),
                Hint = StringResources.a(84269) + session.GetDetailText(),
                Layout = (ItemKind)ConstantProvider.c(0),
                Choices = BuildDefaultChoices()
            };
        }

        public static Question CreateInitialForm()
        {
            // Delegates to CreateStartForm with a fixed state. The resulting form carries text,
            // note and layout but no Choices.
            return CreateStartForm((EState)ConstantProvider.c(134));
        }

        /// <summary>
        /// Shares Kind and Note with BuildWelcomeForm. It sets Layout instead of Choices, so
        /// Choices keeps the Question default.
        /// </summary>
        private static Question CreateStartForm(EState state)
        {
            return new Question
            {
                State = state,
                Kind = (RecordState)ConstantProvider.c(238),
                Text = StringResources.a(83681),
                Note = StringResources.a(83642),
                Layout = (ItemKind)ConstantProvider.c(5)
            };
        }

        public static Question CreateWelcomeForm()
        {
            return BuildWelcomeForm((EState)ConstantProvider.c(402));
        }

        /// <summary>
        /// The single choice uses field code 3 and sets only fields and answerText, so labelPDF and
        /// answerRequired keep their Choix defaults. BuildAccountForm builds the same layout with a
        /// different kind and Text.
        /// </summary>
        private static Question BuildWelcomeForm(EState state)
        {
            return new Question
            {
                State = state,
                Kind = (RecordState)ConstantProvider.c(238),
                Text = StringResources.a(83639),
                Note = StringResources.a(83642),
                Choices = OneChoiceOf(new Choix
                {
                    fields = OneFieldOf(3),
                    answerText = StringResources.a(317)
                })
            };
        }

        /// <summary>
        /// Same layout as CreateStartForm, with a different kind and text. Its Note resource is
        /// shared with BuildAccountForm.
        /// </summary>
        private static Question CreateFeedbackForm(EState state)
        {
            return new Question
            {
                State = state,
                Kind = (RecordState)ConstantProvider.c(239),
                Text = StringResources.a(83530),
                Note = StringResources.a(83564),
                Layout = (ItemKind)ConstantProvider.c(5)
            };
        }

        public static Question CreateFeedbackPrompt()
        {
            return CreateFeedbackForm((EState)ConstantProvider.c(137));
        }

        /// <summary>
        /// Shares Kind and Note with CreateFeedbackForm. Its one choice matches BuildWelcomeForm's,
        /// with field code 3 and no required flag.
        /// </summary>
        private static Question BuildAccountForm(EState state)
        {
            return new Question
            {
                State = state,
                Kind = (RecordState)ConstantProvider.c(239),
                Text = StringResources.a(83486),
                Note = StringResources.a(83564),
                Choices = OneChoiceOf(new Choix
                {
                    fields = OneFieldOf(3),
                    answerText = StringResources.a(317)
                })
            };
        }

        public static Question CreateAccountForm()
        {
            return BuildAccountForm((EState)ConstantProvider.c(403));
        }

        /// <summary>
        /// Built the same way as CreateNotificationForm. Choices come from BuildFiveChoices, Layout
        /// is set, and UpdateLabels runs afterwards.
        /// </summary>
        public static Question CreateProfileForm()
        {
            Question question = new Question
            {
                State = (EState)ConstantProvider.c(142),
                Kind = (RecordState)ConstantProvider.c(391),
                Text = StringResources.a(83506),
                Note = StringResources.a(83956),
                Hint = StringResources.a(85421),
                Layout = (ItemKind)ConstantProvider.c(0),
                Choices = BuildFiveChoices()
            };
            // UpdateLabels is called only after the object initializer has finished, so it sees
            // the State, Kind and Choices assigned above.
            question.UpdateLabels(ConstantProvider.c(1) != 0);
            return question;
        }

        public static Question CreateSignInForm()
        {
            // Passes state, kind and three resource strings to CreateNamedForm. CreateOptOutForm
            // uses the same helper with its own values.
            return CreateNamedForm((EState)ConstantProvider.c(144), (RecordState)ConstantProvider.c(394),
                StringResources.a(83941), StringResources.a(83007), StringResources.a(17112));
        }

        /// <summary>
        /// report must not be null, because its SecondaryConduit is read to build the choices.
        /// </summary>
        public static Question CreateExportForm(ProjectReport report)
        {
            Question question = CreateFormWithNote((EState)ConstantProvider.c(150), (RecordState)ConstantProvider.c(407),
                StringResources.a(43002), StringResources.a(42942), BuildChoicesFromConduit(report.SecondaryConduit), null);
            // Overwrites labelPDF on the choice at Length minus ConstantProvider.c(2). Counting
            // from the end keeps the position tied to however many choices the conduit produced.
            // If the array is shorter than that offset, the index is out of range and the
            // assignment throws. CreateDetailForm applies the same overwrite.
            question.Choices[question.Choices.Length - ConstantProvider.c(2)].labelPDF = StringResources.a(45046);
            return question;
        }

        public static Question CreateArchiveForm()
        {
            // Same as CreateStandardForm except for the state.
            return BuildForm((EState)ConstantProvider.c(670), (RecordState)ConstantProvider.c(735));
        }

        public static Question CreateReminderForm()
        {
            // Builds inline the same required single answer with field code 4 that BuildForm
            // produces, but with its own state, kind and texts. Its Note and Hint resources are
            // shared with CreateGuideForm.
            return new Question
            {
                State = (EState)ConstantProvider.c(374),
                Kind = (RecordState)ConstantProvider.c(741),
                Text = StringResources.a(83420),
                Note = StringResources.a(82988),
                Hint = StringResources.a(83264),
                IsVisible = ConstantProvider.c(1) != 0,
                Choices = OneChoiceOf(new Choix
                {
                    fields = OneFieldOf(4),
                    answerText = StringResources.a(317),
                    labelPDF = StringResources.a(317),
                    answerRequired = ConstantProvider.c(1) != 0
                })
            };
        }

        public static Question CreateLinkForm(ProjectReport report)
        {
            // The field text is read once and used twice: it is formatted into Text with
            // string.Format and also passed to BuildRangedChoices. This way the question and its
            // choices are built from the same value.
            string text = report.GetFieldText((RecordState)ConstantProvider.c(57));
            return new Question
            {
                State = (EState)ConstantProvider.c(151),
                Kind = (RecordState)ConstantProvider.c(250),
                Text = string.Format(StringResources.a(83262), text),
                Note = StringResources.a(82582),
                Choices = BuildRangedChoices(text, StringResources.a(4285), ConstantProvider.c(1) != 0)
            };
        }

        public static Question CreateOptOutForm()
        {
            return CreateNamedForm((EState)ConstantProvider.c(145), (RecordState)ConstantProvider.c(395),
                StringResources.a(82564), StringResources.a(82695), StringResources.a(82743));
        }

        public static Question CreateNotificationForm()
        {
            // Same construction as CreateProfileForm, differing only in state, kind and resource
            // texts.
            Question question = new Question
            {
                State = (EState)ConstantProvider.c(143),
                Kind = (RecordState)ConstantProvider.c(392),
                Text = StringResources.a(82735),
                Note = StringResources.a(82159),
                Hint = StringResources.a(82075),
                Layout = (ItemKind)ConstantProvider.c(0),
                Choices = BuildFiveChoices()
            };
            question.UpdateLabels(ConstantProvider.c(1) != 0);
            return question;
        }

        public static Question CreateDetailForm(ProjectReport report)
        {
            // Mirrors CreateExportForm with a different state, kind, text and note. The labelPDF
            // overwrite below uses the same offset and resource as that method's.
            Question question = CreateFormWithNote((EState)ConstantProvider.c(152), (RecordState)ConstantProvider.c(412),
                StringResources.a(42913), StringResources.a(81945), BuildChoicesFromConduit(report.SecondaryConduit), null);
            question.Choices[question.Choices.Length - ConstantProvider.c(2)].labelPDF = StringResources.a(45046);
            return question;
        }

        public static Question CreateRetryForm()
        {
            // The only BuildForm caller that passes a kind other than the one CreateStandardForm
            // and CreateArchiveForm use.
            return BuildForm((EState)ConstantProvider.c(669), (RecordState)ConstantProvider.c(640));
        }

        public static Question CreateGuideForm()
        {
            // Differs from CreateReminderForm only in state, kind, Text and an explicitly assigned
            // choice title. The choice is still required and uses field code 4.
            return new Question
            {
                State = (EState)ConstantProvider.c(527),
                Kind = (RecordState)ConstantProvider.c(525),
                Text = StringResources.a(81935),
                Note = StringResources.a(82988),
                Hint = StringResources.a(83264),
                IsVisible = ConstantProvider.c(1) != 0,
                Choices = OneChoiceOf(new Choix
                {
                    title = "",
                    answerText = StringResources.a(317),
                    fields = OneFieldOf(4),
                    labelPDF = StringResources.a(317),
                    answerRequired = ConstantProvider.c(1) != 0
                })
            };
        }

        public static Question CreateRatingForm()
        {
            // The array length comes from ConstantProvider.c(4), and the three slots at c(1), c(2)
            // and c(3) are filled. The first choice uses one resource for both title and
            // answerText, while the other two use separate strings for the shown label and the
            // stored answer.
            var choices = new Choix[ConstantProvider.c(4)];
            choices[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(74784), answerText = StringResources.a(74784) };
            choices[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(82354), answerText = StringResources.a(82252) };
            choices[ConstantProvider.c(3)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(82301), answerText = StringResources.a(82238) };
            return new Question
            {
                State = (EState)ConstantProvider.c(528),
                Kind = (RecordState)ConstantProvider.c(637),
                Text = StringResources.a(82428),
                Note = StringResources.a(82391),
                Layout = (ItemKind)ConstantProvider.c(0),
                Choices = choices
            };
        }

        public static Question CreateCompletionForm()
        {
            // Two choices are filled, and each uses the same resource for title and answerText.
            // Layout comes from ConstantProvider.c(3), and the labels are refreshed by
            // UpdateLabels once the Question exists.
            var choices = new Choix[ConstantProvider.c(3)];
            choices[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(114393), answerText = StringResources.a(114393) };
            choices[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(114387), answerText = StringResources.a(114387) };
            Question question = new Question
            {
                State = (EState)ConstantProvider.c(582),
                Kind = (RecordState)ConstantProvider.c(638),
                Text = StringResources.a(82223),
                Note = StringResources.a(114377),
                Layout = (ItemKind)ConstantProvider.c(3),
                Choices = choices
            };
            question.UpdateLabels(ConstantProvider.c(1) != 0);
            return question;
        }

        public static Question CreateResultForm(ProjectReport report)
        {
            // Four slots are filled, with ChoiceIds cast from ConstantProvider.c(2), c(3), c(5)
            // and c(7). Layout comes from ConstantProvider.c(2).
            var choices = new Choix[ConstantProvider.c(5)];
            choices[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(114429), answerText = StringResources.a(114404) };
            // Both the title and the answer text append the same GetStatusDescription value for the report,
            // so the shown label and the stored answer stay in step. GetStatusDescription is evaluated
            // twice.
            choices[ConstantProvider.c(2)] = new Choix
            {
                ChoiceId = (FieldFlags)ConstantProvider.c(3),
                title = string.Concat(StringResources.a(114327), report.GetStatusDescription()),
                answerText = string.Concat(StringResources.a(114363), report.GetStatusDescription())
            };
            // The last two choices reuse one resource for both title and answerText. Only the
            // first choice uses different strings for the two.
            choices[ConstantProvider.c(3)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(114355), answerText = StringResources.a(114355) };
            choices[ConstantProvider.c(4)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(7), title = StringResources.a(114345), answerText = StringResources.a(114345) };
            Question question = new Question
            {
                State = (EState)ConstantProvider.c(529),
                Kind = (RecordState)ConstantProvider.c(659),
                Text = StringResources.a(114267),
                Note = StringResources.a(114191),
                Layout = (ItemKind)ConstantProvider.c(2),
                Choices = choices
            };
            // Runs after Choices is assigned, so the report-based title of the second choice is
            // already in place when the labels are updated.
            question.UpdateLabels(ConstantProvider.c(1) != 0);
            return question;
        }

        public static Question CreateHelpForm()
        {
            // Its choice matches BuildForm's, with field code 4 and labelPDF equal to answerText.
            // Neither answerRequired, IsVisible nor Hint is set, so all three keep their defaults.
            return new Question
            {
                State = (EState)ConstantProvider.c(665),
                Kind = (RecordState)ConstantProvider.c(660),
                Text = StringResources.a(114225),
                Note = StringResources.a(114641),
                Choices = OneChoiceOf(new Choix
                {
                    answerText = StringResources.a(317),
                    fields = OneFieldOf(4),
                    labelPDF = StringResources.a(317)
                })
            };
        }

        public static Question CreateContactForm3()
        {
            // Carries the same choice as CreateGuideForm, which is required, uses field code 4 and
            // has an explicit title. It has its own state, kind, text and note, and sets no Hint.
            return new Question
            {
                State = (EState)ConstantProvider.c(675),
                Kind = (RecordState)ConstantProvider.c(657),
                Text = StringResources.a(114631),
                Note = StringResources.a(114572),
                IsVisible = ConstantProvider.c(1) != 0,
                Choices = OneChoiceOf(new Choix
                {
                    title = "",
                    answerText = StringResources.a(317),
                    fields = OneFieldOf(4),
                    labelPDF = StringResources.a(317),
                    answerRequired = ConstantProvider.c(1) != 0
                })
            };
        }

        public static Question CreateErrorForm(ProjectReport report)
        {
            // Only three of the ConstantProvider-indexed slots are filled; the text below is
            // formatted from GetDetailText applied to report.State.
            var choices = new Choix[ConstantProvider.c(4)];
            // Only this first choice uses different strings for title and answerText. The next two
            // reuse one resource for both.
            choices[ConstantProvider.c(1)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(2), title = StringResources.a(114549), answerText = StringResources.a(114443) };
            choices[ConstantProvider.c(2)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(3), title = StringResources.a(114488), answerText = StringResources.a(114488) };
            choices[ConstantProvider.c(3)] = new Choix { ChoiceId = (FieldFlags)ConstantProvider.c(5), title = StringResources.a(31236), answerText = StringResources.a(31236) };
            Question question = new Question
            {
                State = (EState)ConstantProvider.c(530),
                Kind = (RecordState)ConstantProvider.c(658),
                Text = string.Format(StringResources.a(114514), report.State.GetDetailText()),
                Note = StringResources.a(114609),
                Layout = (ItemKind)ConstantProvider.c(0),
                Choices = choices
            };
            // Called after the initializer, so the labels are updated on a Question whose Text
            // already holds the formatted report detail.
            question.UpdateLabels(ConstantProvider.c(1) != 0);
            return question;
        }

        public static Question CreateIntroForm()
        {
            // Of the forms built in this file, it is the only one that sets maxf, uses field code
            // 2, or gives labelPDF a resource different from answerText. Like BuildForm's choice,
            // the answer is marked required and the form is visible.
            return new Question
            {
                State = (EState)ConstantProvider.c(677),
                Kind = (RecordState)ConstantProvider.c(521),
                Text = StringResources.a(113818),
                Note = StringResources.a(113899),
                IsVisible = ConstantProvider.c(1) != 0,
                Choices = OneChoiceOf(new Choix
                {
                    fields = OneFieldOf(2),
                    maxf = ConstantProvider.e(20),
                    answerText = StringResources.a(317),
                    labelPDF = StringResources.a(113839),
                    answerRequired = ConstantProvider.c(1) != 0
                })
            };
        }
    }
}
