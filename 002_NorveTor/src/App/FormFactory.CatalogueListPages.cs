/*
 * Builds the Question pages of a form. Each factory method returns a new Question whose enum
 * fields are integers read through ConstantProvider and cast, and whose texts are looked up in
 * StringResources by numeric id. Several pages pair a private builder that takes an EState with a
 * public Default wrapper that fixes that state. Wherever two pages share a Kind, they share the
 * same Note text too. Pages that take a Session or ProjectReport format its values into their
 * texts at build time, so later changes to those objects do not show on an already built page.
 */
using NorveTor.Internal;

namespace App
{
    public partial class FormFactory
    {
        /// <summary>
        /// Retourne la page d'introduction
        /// </summary>
        public static Question CreateIntroPage()
        {
            // Builds two choices. Each has its own id, title, answer text and PDF label, and the
            // page also carries a Hint.
            return new Question
            {
                Kind = (RecordState)ConstantProvider.GetInt(237),
                Note = StringResources.Get(25591),
                Text = StringResources.Get(25574),
                State = (EState)ConstantProvider.GetInt(128),
                Hint = StringResources.Get(25420),
                Layout = (ItemKind)ConstantProvider.GetInt(3),
                Choices = new Choix[]
                {
                    new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(2), title = StringResources.Get(25390), answerText = StringResources.Get(24780), labelPDF = StringResources.Get(24827) },
                    new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(3), title = StringResources.Get(24734), answerText = StringResources.Get(24754), labelPDF = StringResources.Get(24750) }
                }
            };
        }

        /// <summary>
        /// Sets a Layout but no Choices. CreateDetailPage uses the same Kind and Note with one
        /// choice and no Layout, so the two pages differ by state and content only.
        /// </summary>
        private static Question CreateStatusPage(EState pState)
        {
            return new Question
            {
                State = pState,
                Kind = (RecordState)ConstantProvider.GetInt(238),
                Text = StringResources.Get(24647),
                Note = StringResources.Get(24607),
                Layout = (ItemKind)ConstantProvider.GetInt(5)
            };
        }

        public static Question CreateDefaultStatusPage()
        {
            // Fixes the state, so every call yields an equal but separate status page.
            return CreateStatusPage((EState)ConstantProvider.GetInt(129));
        }

        private static Question CreateDetailPage(EState pState)
        {
            // The one choice has a field list and an answer text but no ChoiceId or title. The
            // review, final and feedback pages build the same choice shape.
            return new Question
            {
                State = pState,
                Text = StringResources.Get(24586),
                Choices = new Choix[]
                {
                    new Choix { fields = new ChoiceField[] { (ChoiceField)ConstantProvider.GetInt(3) }, answerText = StringResources.Get(317) }
                },
                Note = StringResources.Get(24607),
                Kind = (RecordState)ConstantProvider.GetInt(238)
            };
        }

        public static Question CreateDefaultDetailPage()
        {
            // Fixes the detail state. The result shares its Kind and Note with the default status
            // page.
            return CreateDetailPage((EState)ConstantProvider.GetInt(396));
        }

        private static Question CreateSummaryPage(EState pState)
        {
            // Mirrors CreateStatusPage with a different Kind and texts: a Layout but no Choices.
            // It pairs with CreateReviewPage, which shares the Kind and Note.
            return new Question
            {
                State = pState,
                Kind = (RecordState)ConstantProvider.GetInt(239),
                Text = StringResources.Get(24620),
                Note = StringResources.Get(25053),
                Layout = (ItemKind)ConstantProvider.GetInt(5)
            };
        }

        public static Question CreateDefaultSummaryPage()
        {
            // Fixes the state, so each call yields an equal but separate summary page.
            return CreateSummaryPage((EState)ConstantProvider.GetInt(20));
        }

        private static Question CreateReviewPage(EState pState)
        {
            // Same one-choice shape as CreateDetailPage, but with the summary page's Kind and
            // Note.
            return new Question
            {
                Choices = new Choix[]
                {
                    new Choix { fields = new ChoiceField[] { (ChoiceField)ConstantProvider.GetInt(3) }, answerText = StringResources.Get(317) }
                },
                Text = StringResources.Get(25033),
                Kind = (RecordState)ConstantProvider.GetInt(239),
                State = pState,
                Note = StringResources.Get(25053)
            };
        }

        public static Question CreateDefaultReviewPage()
        {
            // Fixes the review state.
            return CreateReviewPage((EState)ConstantProvider.GetInt(397));
        }

        public static Question CreateSubjectPage(Session pSession)
        {
            // Reads the session four times while building: the detail text three times and the
            // caption text twice. A null session throws a NullReferenceException when the Hint is
            // formatted.
            return new Question
            {
                Hint = string.Format(StringResources.Get(25080), pSession.GetDetailText()),
                Text = StringResources.Get(24208),
                State = (EState)ConstantProvider.GetInt(140),
                Kind = (RecordState)ConstantProvider.GetInt(101),
                Layout = (ItemKind)ConstantProvider.GetInt(0),
                Choices = new Choix[]
                {
                    new Choix
                    {
                        // The first choice repeats the page Hint as its Info, and its title and
                        // PDF label are the same formatted caption. The third choice has no Info.
                        ChoiceId = (FieldFlags)ConstantProvider.GetInt(5),
                        title = string.Format(StringResources.Get(24179), pSession.GetCaptionText()),
                        Info = string.Format(StringResources.Get(25080), pSession.GetDetailText()),
                        answerText = StringResources.Get(24520),
                        labelPDF = string.Format(StringResources.Get(24179), pSession.GetCaptionText())
                    },
                    new Choix
                    {
                        ChoiceId = (FieldFlags)ConstantProvider.GetInt(2),
                        title = StringResources.Get(24519),
                        answerText = StringResources.Get(16373),
                        labelPDF = StringResources.Get(24467),
                        Info = string.Format(StringResources.Get(25080), pSession.GetDetailText())
                    },
                    new Choix
                    {
                        ChoiceId = (FieldFlags)ConstantProvider.GetInt(3),
                        title = StringResources.Get(32132),
                        answerText = StringResources.Get(15446),
                        labelPDF = StringResources.Get(32132)
                    }
                },
                Note = StringResources.Get(24481)
            };
        }

        private static Choix[] BuildDefaultChoices()
        {
            // Returns a new array and new Choix objects on each call, so pages never share choice
            // instances.
            return new Choix[]
            {
                new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(2), title = StringResources.Get(24399), answerText = StringResources.Get(24343), labelPDF = StringResources.Get(24343) },
                new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(3), title = StringResources.Get(24379), answerText = StringResources.Get(23766), labelPDF = StringResources.Get(23744) },
                new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(5), title = StringResources.Get(23780), answerText = StringResources.Get(23738), labelPDF = StringResources.Get(23780) }
            };
        }

        public static Question CreateWelcomePage2()
        {
            // Takes its three choices from BuildDefaultChoices rather than building them inline.
            return new Question
            {
                State = (EState)ConstantProvider.GetInt(147),
                Kind = (RecordState)ConstantProvider.GetInt(316),
                Text = StringResources.Get(23721),
                Note = StringResources.Get(23619),
                Layout = (ItemKind)ConstantProvider.GetInt(0),
                Choices = BuildDefaultChoices()
            };
        }

        private static Question CreatePromptPage(EState pState, RecordState pKind, string pLabel, string pNoteSuffix, string pHint)
        {
            // Builds a one-choice input page. pLabel is used twice: raw inside the formatted Text,
            // and with markup stripped inside the PDF label. pNoteSuffix is appended to a fixed
            // Note text by plain concatenation, so an empty suffix leaves that text unchanged.
            return new Question
            {
                Hint = pHint,
                Choices = new Choix[]
                {
                    new Choix
                    {
                        // Sets float bounds (maxf and minf) where the measurement page uses the
                        // integer min and max.
                        fields = new ChoiceField[] { (ChoiceField)ConstantProvider.GetInt(2) },
                        maxf = ConstantProvider.GetFloat(20),
                        minf = DefaultMinimum,
                        answerText = StringResources.Get(31505),
                        labelPDF = string.Format(StringResources.Get(23678), Helpers.StripMarkup(pLabel))
                    }
                },
                Kind = pKind,
                Note = StringResources.Get(23569) + pNoteSuffix,
                Text = string.Format(StringResources.Get(23565), pLabel),
                State = pState
            };
        }

        public static Question CreateRetryPage(Session pSession)
        {
            // Only the hint depends on the session. It is formatted here, before any page field is
            // set.
            string lHint = string.Format(StringResources.Get(24027), pSession.GetDetailText());
            // Passes an empty label and an empty suffix. The Text is therefore the format string
            // filled with "", the Note is the bare resource text, and the PDF label formats an
            // empty stripped label.
            return CreatePromptPage((EState)ConstantProvider.GetInt(15), (RecordState)ConstantProvider.GetInt(102), "", "", lHint);
        }

        /// <summary>
        /// Carries the report to the action of CreateMeasurementPage's choice.
        /// </summary>
        private class QuestionContext
        {
            /// <summary>
            /// Set once, right after construction in CreateMeasurementPage, and read only when the
            /// button is pressed. A null value would throw at that moment rather than at page
            /// creation.
            /// </summary>
            public ProjectReport Context;

            /// <summary>
            /// The choice's button: puts the value the report holds for the question's record
            /// back into the entry.
            /// </summary>
            public void HandleSelection(NorveTor.Xaml.MyEntry pEntry)
            {
                // The report is read at click time, so the entry gets the report's current value
                // at that moment, not a copy taken when the page was built. The constant here is
                // the same one used as the measurement page's Kind.
                pEntry.Text = Context.GetFieldText((RecordState)ConstantProvider.GetInt(103));
            }
        }

        public static Question CreateMeasurementPage(ProjectReport pReport)
        {
            // selectionAction is bound to this instance, so the report stays reachable for as long
            // as the choice holds the action.
            QuestionContext lContext = new QuestionContext();
            lContext.Context = pReport;

            Question lQuestion = new Question
            {
                Kind = (RecordState)ConstantProvider.GetInt(103),
                Hint = StringResources.Get(23534),
                State = (EState)ConstantProvider.GetInt(170),
                Text = StringResources.Get(23169),
                Note = StringResources.Get(23492),
                Choices = new Choix[]
                {
                    new Choix
                    {
                        // Two field entries, the first left at the enum's default value. The
                        // integer range runs from 0 up to a configured maximum.
                        fields = new ChoiceField[] { default(ChoiceField), (ChoiceField)ConstantProvider.GetInt(0) },
                        min = 0,
                        max = ConstantProvider.GetInt(709),
                        answerText = StringResources.Get(31505),
                        labelPDF = StringResources.Get(23269),
                        selectionAction = lContext.HandleSelection,
                        buttonImage = StringResources.Get(23185)
                    }
                }
            };
            // The validation rule is chosen once, from the role the app instance reports at build
            // time. A role change afterwards does not affect a page that already exists.
            lQuestion.Validation = MainApp.GetInstance().HasRestrictedRole()
                ? (ValidationRule)ConstantProvider.GetInt(4)
                : (ValidationRule)ConstantProvider.GetInt(1);
            return lQuestion;
        }

        public static Question CreateConfirmPage()
        {
            // Pairs with CreateFinalPage, which has the same Kind and Note. This page has a Layout
            // and no Choices.
            return new Question
            {
                State = (EState)ConstantProvider.GetInt(171),
                Kind = (RecordState)ConstantProvider.GetInt(195),
                Text = StringResources.Get(23388),
                Note = StringResources.Get(23367),
                Layout = (ItemKind)ConstantProvider.GetInt(5)
            };
        }

        public static Question CreateFinalPage()
        {
            // Note and Text read the same resource id, so both show the same string. The choice is
            // the same one-field shape used on the detail page.
            return new Question
            {
                Kind = (RecordState)ConstantProvider.GetInt(195),
                Note = StringResources.Get(23367),
                Text = StringResources.Get(23367),
                Choices = new Choix[]
                {
                    new Choix { fields = new ChoiceField[] { (ChoiceField)ConstantProvider.GetInt(3) }, answerText = StringResources.Get(317) }
                },
                State = (EState)ConstantProvider.GetInt(432)
            };
        }

        public static Question CreateClosingPage()
        {
            // Pairs with CreateFeedbackPage, which has the same Kind and Note. This page has a
            // Layout and no Choices.
            return new Question
            {
                State = (EState)ConstantProvider.GetInt(172),
                Kind = (RecordState)ConstantProvider.GetInt(358),
                Text = StringResources.Get(23400),
                Note = StringResources.Get(23325),
                Layout = (ItemKind)ConstantProvider.GetInt(5)
            };
        }

        public static Question CreateFeedbackPage()
        {
            // Same one-field choice as the other paired pages, with its own state and Text.
            return new Question
            {
                Kind = (RecordState)ConstantProvider.GetInt(358),
                State = (EState)ConstantProvider.GetInt(173),
                Choices = new Choix[]
                {
                    new Choix { fields = new ChoiceField[] { (ChoiceField)ConstantProvider.GetInt(3) }, answerText = StringResources.Get(317) }
                },
                Note = StringResources.Get(23325),
                Text = StringResources.Get(23303)
            };
        }

        public static Question CreateChoicePage()
        {
            // Five choices with ids and titles but no PDF labels. For the last two, the title and
            // answer text come from the same resource id.
            Question lQuestion = new Question
            {
                Layout = (ItemKind)ConstantProvider.GetInt(2),
                Text = StringResources.Get(23338),
                State = (EState)ConstantProvider.GetInt(175),
                Choices = new Choix[]
                {
                    new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(2), title = StringResources.Get(22598), answerText = StringResources.Get(28084) },
                    new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(3), title = StringResources.Get(22646), answerText = StringResources.Get(10718) },
                    new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(5), title = StringResources.Get(22628), answerText = StringResources.Get(22542) },
                    new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(7), title = StringResources.Get(22534), answerText = StringResources.Get(22534) },
                    new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(8), title = StringResources.Get(22589), answerText = StringResources.Get(22589) }
                },
                Note = StringResources.Get(22582),
                Kind = (RecordState)ConstantProvider.GetInt(19)
            };
            // Called after the object initializer has finished, so the Choices are already set
            // when labels are updated.
            lQuestion.UpdateLabels(false);
            return lQuestion;
        }

        public static Question CreateInfoPage()
        {
            // Six choices, each with an Info text besides its title, answer and PDF label. Only
            // the first five ids also appear on the choice page.
            return new Question
            {
                Text = StringResources.Get(22563),
                Kind = (RecordState)ConstantProvider.GetInt(359),
                State = (EState)ConstantProvider.GetInt(174),
                Choices = new Choix[]
                {
                    new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(2), title = StringResources.Get(22993), Info = StringResources.Get(23025), answerText = StringResources.Get(22144), labelPDF = StringResources.Get(22144) },
                    new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(3), title = StringResources.Get(22203), Info = StringResources.Get(22182), answerText = StringResources.Get(22022), labelPDF = StringResources.Get(22022) },
                    new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(5), title = StringResources.Get(22070), Info = StringResources.Get(22515), answerText = StringResources.Get(21733), labelPDF = StringResources.Get(21733) },
                    new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(7), title = StringResources.Get(21660), Info = StringResources.Get(21639), answerText = StringResources.Get(21604), labelPDF = StringResources.Get(21604) },
                    new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(8), title = StringResources.Get(21520), Info = StringResources.Get(21536), answerText = StringResources.Get(22012), labelPDF = StringResources.Get(22012) },
                    new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(11), title = StringResources.Get(21989), Info = StringResources.Get(21888), answerText = StringResources.Get(21876), labelPDF = StringResources.Get(21860) }
                },
                Layout = (ItemKind)ConstantProvider.GetInt(0),
                Note = StringResources.Get(21790)
            };
        }

        public static Question CreateReadingReportPage(ProjectReport pReport)
        {
            // Dereferences pReport.State twice for the Text, so both the report and its State must
            // be non-null. The third choice carries a two-entry field array, both entries at the
            // enum's default value, and an integer min of 1.
            return new Question
            {
                State = (EState)ConstantProvider.GetInt(48),
                Choices = new Choix[]
                {
                    new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(2), title = StringResources.Get(21773), answerText = StringResources.Get(21820) },
                    new Choix { ChoiceId = (FieldFlags)ConstantProvider.GetInt(3), title = StringResources.Get(21802), answerText = StringResources.Get(21797) },
                    new Choix
                    {
                        ChoiceId = (FieldFlags)ConstantProvider.GetInt(5),
                        title = StringResources.Get(21203),
                        answerText = StringResources.Get(21245),
                        fields = new ChoiceField[2],
                        min = 1
                    }
                },
                Hint = StringResources.Get(21229),
                Layout = (ItemKind)ConstantProvider.GetInt(0),
                Kind = (RecordState)ConstantProvider.GetInt(22),
                Text = string.Format(StringResources.Get(21071), pReport.State.GetDetailText(), pReport.State.Hint),
                Note = StringResources.Get(21109)
            };
        }
    }
}
