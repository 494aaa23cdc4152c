/*
 * Builds the Question objects for a series of form pages, each as a static factory that fills a
 * new Question from ConstantProvider values and StringResources entries. Parameterless builders
 * give fixed pages; the ProjectReport builders read the report, with error and notice pages going
 * through GetReportName and BuildReport, and device and service pages through BuildConduitReport
 * and BuildChoicesFromConduit. Session builders put session text and either its Hint or appliance
 * data into the question text with string.Format. No static state is read or written, so the
 * builders can be called in any order.
 */
using NorveTor.Internal;
using NorveTor.Public;

namespace App
{
    public partial class FormFactory
    {
        
        public static Question BuildStartForm()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(618),
                Text = StringResources.a(110591),
                Hint = StringResources.a(31294),
                Kind = (RecordState)ConstantProvider.c(538),
                Note = StringResources.a(110548),
                Choices = new Choix[]
                {
                    new Choix
                    {
                        // The fields array is built from an initializer, so it holds exactly one
                        // ChoiceField; its limit goes in maxf, read through ConstantProvider.e,
                        // not through c as the integer max of BuildSyncForm is.
                        fields = new ChoiceField[] { (ChoiceField)ConstantProvider.c(2) },
                        maxf = ConstantProvider.e(18),
                        answerText = StringResources.a(31505),
                        labelPDF = StringResources.a(110107)
                    }
                }
            };
        }

        public static Question BuildSyncForm()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(543),
                Text = StringResources.a(109815),
                Kind = (RecordState)ConstantProvider.c(111),
                Note = StringResources.a(109768),
                Choices = new Choix[]
                {
                    new Choix
                    {
                        // The array is created by size, not by initializer, so each of its
                        // ConstantProvider.c(2) entries holds the default ChoiceField value until
                        // other code fills it.
                        max = ConstantProvider.c(10),
                        fields = new ChoiceField[ConstantProvider.c(2)],
                        answerText = StringResources.a(109749),
                        labelPDF = StringResources.a(109749)
                    }
                }
            };
        }

        /// <summary>
        /// Shared shape of the error and notice pages, which differ only in state and in text. It
        /// sets no Choices, and the caller passes the same name that is formatted into Subtitle, so
        /// subtitle and text refer to one installation.
        /// </summary>
        private static Question BuildReport(string name, EState state, string text)
        {
            return new Question
            {
                State = state,
                Kind = (RecordState)ConstantProvider.c(112),
                IsVisible = ConstantProvider.c(1) != 0,
                Text = text,
                Hint = StringResources.a(109080),
                Note = StringResources.a(108933),
                Subtitle = string.Format(StringResources.a(479), name)
            };
        }

        /// <summary>
        /// The name of the report's installation, as the other pages show it.
        /// </summary>
        private static string GetReportName(ProjectReport report)
        {
            // report must be non-null, since its State is read at once.
            return report.State.GetLabelText();
        }

        public static Question BuildErrorReport(ProjectReport report)
        {
            // The name is fetched once and used twice: once as the format argument of the page
            // text and once through BuildReport's subtitle.
            string name = GetReportName(report);
            return BuildReport(name, (EState)ConstantProvider.c(516), string.Format(StringResources.a(108973), name));
        }

        /// <summary>
        /// Same Kind, IsVisible and Note as BuildReport pages, but with fixed strings and no
        /// report, so no name goes into Subtitle.
        /// </summary>
        public static Question BuildWarningForm()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(517),
                Kind = (RecordState)ConstantProvider.c(112),
                IsVisible = ConstantProvider.c(1) != 0,
                Text = StringResources.a(108259),
                Hint = StringResources.a(108529),
                Note = StringResources.a(108933),
                Subtitle = StringResources.a(107747)
            };
        }

        public static Question BuildNoticeReport(ProjectReport report)
        {
            string name = GetReportName(report);
            // Differs from BuildErrorReport only in the state and the format string; both go
            // through GetReportName, so the name matches the other pages.
            return BuildReport(name, (EState)ConstantProvider.c(624), string.Format(StringResources.a(107690), name));
        }

        /// <summary>
        /// Shares Hint, Note and Subtitle with BuildWarningForm; only State and Text set the two
        /// pages apart.
        /// </summary>
        public static Question BuildInfoForm()
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(645),
                Kind = (RecordState)ConstantProvider.c(112),
                IsVisible = ConstantProvider.c(1) != 0,
                Text = StringResources.a(107928),
                Hint = StringResources.a(108529),
                Note = StringResources.a(108933),
                Subtitle = StringResources.a(107747)
            };
        }

        /// <summary>
        /// A conduit's accessories to pick (BuildChoicesFromConduit), under the value the caller read
        /// from the report and its trailing text. Without withAccessories only the fixed choices are
        /// offered.
        /// </summary>
        private static Question BuildConduitReport(EState state, RecordState kind, bool withAccessories, Conduit conduit, string value, string suffix)
        {
            // Text is a plain concatenation, so with an empty suffix it is the value alone; a null
            // value from the caller yields just the suffix, since C# treats a null operand of
            // string + as empty.
            return new Question
            {
                State = state,
                Kind = kind,
                Text = value + suffix,
                Choices = BuildChoicesFromConduit(withAccessories ? conduit : null)
            };
        }

        public static Question BuildDeviceReport(ProjectReport report)
        {
            // The accessory choices are offered only when HasFieldKind finds the given kind with
            // the given flag; the text is the report's field text for another kind, with no
            // suffix.
            return BuildConduitReport((EState)ConstantProvider.c(673), (RecordState)ConstantProvider.c(115), report.HasFieldKind((RecordState)ConstantProvider.c(316), (FieldFlags)ConstantProvider.c(2)), report.SecondaryConduit, report.GetFieldText((RecordState)ConstantProvider.c(58)), "");
        }

        public static Question BuildDeviceSummary(ProjectReport report)
        {
            // Takes the same arguments as BuildDeviceReport, so the report and summary of one
            // device share their inputs and differ only in the state.
            return BuildConduitReport((EState)ConstantProvider.c(641), (RecordState)ConstantProvider.c(115), report.HasFieldKind((RecordState)ConstantProvider.c(316), (FieldFlags)ConstantProvider.c(2)), report.SecondaryConduit, report.GetFieldText((RecordState)ConstantProvider.c(58)), "");
        }

        public static Question BuildDetailReport(ProjectReport report)
        {
            // Both report.State and report.Appliance are read directly, so a report without an
            // appliance throws here. The second format argument is the appliance's
            // PuissanceUtileNominale passed through Helpers.FormatParsedRounded with
            // ConstantProvider.c(2).
            return new Question
            {
                Kind = (RecordState)ConstantProvider.c(25),
                IsVisible = ConstantProvider.c(1) != 0,
                Text = string.Format(StringResources.a(105899), report.State.Hint, Helpers.FormatParsedRounded(report.Appliance.PuissanceUtileNominale, ConstantProvider.c(2))),
                Choices = new Choix[]
                {
                    new Choix
                    {
                        // answerText reuses resource 479, the entry BuildReport uses as its
                        // subtitle format string, and answerRequired marks this single choice as
                        // needing an answer.
                        title = StringResources.a(106345),
                        answerText = StringResources.a(479),
                        maxf = ConstantProvider.e(8),
                        fields = new ChoiceField[] { (ChoiceField)ConstantProvider.c(2) },
                        labelPDF = StringResources.a(106249),
                        answerRequired = ConstantProvider.c(1) != 0
                    }
                },
                Note = StringResources.a(106244),
                State = (EState)ConstantProvider.c(549),
                Hint = StringResources.a(106287)
            };
        }

        public static Question BuildServiceReport(ProjectReport report)
        {
            // Like the device pages, accessories depend on the same HasFieldKind test, but the
            // kind, the field read for the text and the appended StringResources suffix differ.
            return BuildConduitReport((EState)ConstantProvider.c(742), (RecordState)ConstantProvider.c(118), report.HasFieldKind((RecordState)ConstantProvider.c(316), (FieldFlags)ConstantProvider.c(2)), report.SecondaryConduit, report.GetFieldText((RecordState)ConstantProvider.c(250)), StringResources.a(105145));
        }

        public static Question BuildServiceSummary(ProjectReport report)
        {
            // Mirrors BuildServiceReport with its own state, keeping report and summary fed from
            // identical report data.
            return BuildConduitReport((EState)ConstantProvider.c(743), (RecordState)ConstantProvider.c(118), report.HasFieldKind((RecordState)ConstantProvider.c(316), (FieldFlags)ConstantProvider.c(2)), report.SecondaryConduit, report.GetFieldText((RecordState)ConstantProvider.c(250)), StringResources.a(105145));
        }

        /// <summary>
        /// The two choices are told apart by ChoiceId, built from flags 2 and 3. The text needs a
        /// non-null session, as it calls GetSummaryText and reads Hint.
        /// </summary>
        public static Question BuildRecordForm(Session session)
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(551),
                Layout = (ItemKind)ConstantProvider.c(3),
                Choices = new Choix[]
                {
                    new Choix
                    {
                        // This choice has no fields array, unlike the search pages' first choice,
                        // so it offers only its title and answer text.
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(67408),
                        answerText = StringResources.a(13081)
                    },
                    new Choix
                    {
                        ChoiceId = (FieldFlags)ConstantProvider.c(3),
                        title = StringResources.a(67412),
                        answerText = StringResources.a(8150)
                    }
                },
                Kind = (RecordState)ConstantProvider.c(376),
                Hint = StringResources.a(105135),
                Note = StringResources.a(105302),
                Text = string.Format(StringResources.a(105339), session.GetSummaryText(), session.Hint)
            };
        }

        /// <summary>
        /// Shares Kind, Layout, Note, Hint and its first choice with BuildApplianceForm. It differs
        /// in state, in its second format argument, which is session.Hint instead of appliance
        /// data, and in the second choice's strings.
        /// </summary>
        public static Question BuildSearchForm(Session session)
        {
            return new Question
            {
                State = (EState)ConstantProvider.c(553),
                Layout = (ItemKind)ConstantProvider.c(3),
                Kind = (RecordState)ConstantProvider.c(28),
                Hint = StringResources.a(104555),
                Note = StringResources.a(104511),
                Text = string.Format(StringResources.a(104501), session.GetDetailText(), session.Hint),
                Choices = new Choix[]
                {
                    new Choix
                    {
                        // The fields array is sized but left at default entries, and max is taken
                        // from ConstantProvider.c(725); the same choice appears unchanged in
                        // BuildApplianceForm.
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(104923),
                        answerText = StringResources.a(104926),
                        fields = new ChoiceField[ConstantProvider.c(2)],
                        max = ConstantProvider.c(725)
                    },
                    new Choix
                    {
                        ChoiceId = (FieldFlags)ConstantProvider.c(3),
                        title = StringResources.a(104913),
                        answerText = StringResources.a(104943)
                    }
                }
            };
        }

        /// <summary>
        /// Both session and appliance must be non-null: the text is built from
        /// session.GetDetailText() and appliance.SectionMiniAAC.
        /// </summary>
        public static Question BuildApplianceForm(Session session, AppareilBDD appliance)
        {
            return new Question
            {
                Kind = (RecordState)ConstantProvider.c(28),
                Layout = (ItemKind)ConstantProvider.c(3),
                State = (EState)ConstantProvider.c(554),
                Note = StringResources.a(104511),
                Hint = StringResources.a(104555),
                Text = string.Format(StringResources.a(104861), session.GetDetailText(), appliance.SectionMiniAAC),
                Choices = new Choix[]
                {
                    new Choix
                    {
                        // Matches the first choice of BuildSearchForm field for field, so changes
                        // to one should be weighed against the other.
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(104923),
                        answerText = StringResources.a(104926),
                        fields = new ChoiceField[ConstantProvider.c(2)],
                        max = ConstantProvider.c(725)
                    },
                    new Choix
                    {
                        ChoiceId = (FieldFlags)ConstantProvider.c(3),
                        title = StringResources.a(104715),
                        answerText = StringResources.a(104738)
                    }
                }
            };
        }

        /// <summary>
        /// The single choice here is the same shape used by BuildPhotoForm, BuildSignatureForm2 and
        /// BuildCompletionForm. Its answerText and labelPDF both come from resource 317, it has one
        /// field cast from ConstantProvider.c(4), and an answer is required.
        /// </summary>
        public static Question BuildConfirmForm2()
        {
            return new Question
            {
                Kind = (RecordState)ConstantProvider.c(377),
                State = (EState)ConstantProvider.c(584),
                Text = StringResources.a(104154),
                Note = StringResources.a(104076),
                IsVisible = ConstantProvider.c(1) != 0,
                Choices = new Choix[]
                {
                    new Choix
                    {
                        // answerText and labelPDF read the same resource, so the on-screen answer
                        // and its PDF label show the same text.
                        answerText = StringResources.a(317),
                        fields = new ChoiceField[] { (ChoiceField)ConstantProvider.c(4) },
                        answerRequired = ConstantProvider.c(1) != 0,
                        labelPDF = StringResources.a(317)
                    }
                }
            };
        }

        public static Question BuildPhotoForm()
        {
            // Apart from State, Kind, Text and Note, this page is built like BuildConfirmForm2,
            // including its one required choice.
            return new Question
            {
                State = (EState)ConstantProvider.c(585),
                Kind = (RecordState)ConstantProvider.c(121),
                Text = StringResources.a(104127),
                Note = StringResources.a(104045),
                IsVisible = ConstantProvider.c(1) != 0,
                Choices = new Choix[]
                {
                    new Choix
                    {
                        answerText = StringResources.a(317),
                        fields = new ChoiceField[] { (ChoiceField)ConstantProvider.c(4) },
                        answerRequired = ConstantProvider.c(1) != 0,
                        labelPDF = StringResources.a(317)
                    }
                }
            };
        }

        public static Question BuildSignatureForm2()
        {
            // Differs from BuildPhotoForm and BuildConfirmForm2 only in State, Kind, Text and
            // Note; the choice is the same required one-field answer.
            return new Question
            {
                State = (EState)ConstantProvider.c(556),
                Kind = (RecordState)ConstantProvider.c(122),
                Text = StringResources.a(103946),
                Note = StringResources.a(103966),
                IsVisible = ConstantProvider.c(1) != 0,
                Choices = new Choix[]
                {
                    new Choix
                    {
                        answerText = StringResources.a(317),
                        fields = new ChoiceField[] { (ChoiceField)ConstantProvider.c(4) },
                        answerRequired = ConstantProvider.c(1) != 0,
                        labelPDF = StringResources.a(317)
                    }
                }
            };
        }

        public static Question BuildCompletionForm()
        {
            // The only page in the one-field group that also sets a Hint; its choice is the same
            // required one-field answer as the pages above.
            return new Question
            {
                State = (EState)ConstantProvider.c(682),
                Kind = (RecordState)ConstantProvider.c(130),
                Text = StringResources.a(103647),
                Note = StringResources.a(104435),
                Hint = StringResources.a(104350),
                IsVisible = ConstantProvider.c(1) != 0,
                Choices = new Choix[]
                {
                    new Choix
                    {
                        answerText = StringResources.a(317),
                        fields = new ChoiceField[] { (ChoiceField)ConstantProvider.c(4) },
                        answerRequired = ConstantProvider.c(1) != 0,
                        labelPDF = StringResources.a(317)
                    }
                }
            };
        }

        public static Question BuildIntroForm()
        {
            // Keeps the group's one-field required choice, but adds a title and its own
            // answerText, while labelPDF stays on resource 317, so screen and PDF text can differ
            // here.
            return new Question
            {
                State = (EState)ConstantProvider.c(533),
                Kind = (RecordState)ConstantProvider.c(398),
                Text = StringResources.a(103837),
                Hint = StringResources.a(103502),
                Note = StringResources.a(103763),
                IsVisible = ConstantProvider.c(1) != 0,
                Choices = new Choix[]
                {
                    new Choix
                    {
                        // Only this choice of the group has a title, taken from resource 74281.
                        title = StringResources.a(74281),
                        answerText = StringResources.a(103507),
                        fields = new ChoiceField[] { (ChoiceField)ConstantProvider.c(4) },
                        answerRequired = ConstantProvider.c(1) != 0,
                        labelPDF = StringResources.a(317)
                    }
                }
            };
        }
    }
}
