/*
 * Builds the Question objects that describe a sequence of form pages, each tagged with an EState
 * and, depending on the page, a RecordState kind, a prompt, a hint, a note, a layout and an array
 * of Choix answers. Texts come from StringResources and are often formatted with labels read from
 * the current Session or from the ProjectReport's state and fields. Ids and bounds come from
 * ConstantProvider. Most public creators are thin wrappers that pass a fixed state or fixed
 * strings to a shared private builder, and the builder's branches on that state decide which
 * choices appear. BuildChoices turns numeric option strings into choices, optionally moving an
 * option to the front based on a stored value. The builders keep no state between calls;
 * FillApplianceEntry reads the app-wide clientState report and writes default entry text into a
 * QuestionView.
 */
using System.Collections.Generic;
using NorveTor.Internal;

namespace App
{
    public partial class FormFactory {
        /// <summary>
        ///   <para>Returns a form template prefilled with its fixed choices.</para>
        /// </summary>
        /// <param name="session">
        ///   <para>Current session</para>
        /// </param>
        /// <param name="state">
        ///   <para>State of the form</para>
        /// </param>
        private static Question BuildPage(Session session, EState state) {
            // Choice ids c(3), c(5) and c(7) are always present, and only the last takes a
            // numeric entry.
            var choixes = new List<Choix>();
            // Choices are appended in display order, so the order of these Add calls is the order
            // the page shows them, unless the default-page branch below inserts one ahead of them.
            choixes.Add(new Choix() {
                ChoiceId = (FieldFlags)ConstantProvider.c(3),
                title = StringResources.a(63757),
                answerText = StringResources.a(63212)
            });
            choixes.Add(new Choix() {
                ChoiceId = (FieldFlags)ConstantProvider.c(5),
                title = StringResources.a(63122),
                answerText = StringResources.a(63044)
            });
            // The third choice is built step by step because it alone carries entry fields: one
            // field of kind c(2), an upper bound maxf from e(12), and an Info text in addition to
            // title and answer text.
            var choix = new Choix();
            choix.ChoiceId = (FieldFlags)ConstantProvider.c(7);
            choix.title = StringResources.a(63083);
            choix.fields = new ChoiceField[1] { (ChoiceField)ConstantProvider.c(2) };
            choix.maxf = ConstantProvider.e(12);
            choix.answerText = StringResources.a(33745);
            choix.Info = StringResources.a(63017);
            choixes.Add(choix);
            // list and choixes refer to the same List instance, so the Insert below changes the
            // very list that is later turned into the Choices array.
            List<Choix> list = choixes;
            // Only state c(206) (the default page) gets the extra choice c(2). Inserting at index 0
            // keeps it first, ahead of the fixed choices.
            if (state == (EState)ConstantProvider.c(206)) {
                // The title of the inserted choice is formatted with the session's label, so it
                // reads differently per session, while its answer text stays fixed.
                list.Insert(0, new Choix() {
                    ChoiceId = (FieldFlags)ConstantProvider.c(2),
                    title = string.Format(StringResources.a(62570), session.GetLabelText()),
                    answerText = StringResources.a(62518)
                });
            }
            // The prompt is formatted with the same session label as the inserted choice. ToArray
            // takes a snapshot, so later changes to the local list would not reach the returned
            // Question.
            return new Question() {
                State = state,
                Kind = (RecordState)ConstantProvider.c(270),
                Text = string.Format(StringResources.a(62497), session.GetLabelText()),
                Note = StringResources.a(62894),
                Layout = (ItemKind)ConstantProvider.c(0),
                Choices = list.ToArray()
            };
        }

        /// <summary>
        /// Passes state c(206), the one state for which BuildPage inserts the extra leading choice.
        /// </summary>
        public static Question BuildDefaultPage(Session session) {
            return BuildPage(session, (EState)ConstantProvider.c(206));
        }

        /// <summary>
        /// Passes state c(213), so BuildPage returns only the three fixed choices, without the
        /// leading session-labelled one.
        /// </summary>
        public static Question BuildAlternatePage(Session session) {
            return BuildPage(session, (EState)ConstantProvider.c(213));
        }

        /// <summary>
        /// Returns a fresh list on each call, so callers such as BuildChoices can insert into it
        /// without affecting later calls. The order here is the default display order.
        /// </summary>
        public static List<string> GetDefaultOptions() {
            return new List<string>() {
                StringResources.a(16229),
                StringResources.a(4775),
                StringResources.a(15480),
                StringResources.a(15465)
            };
        }

        /// <summary>
        /// When selected is null, the default options are used in their given order. Otherwise
        /// selected is parsed as an integer threshold, so an empty or non-numeric string makes
        /// int.Parse throw a FormatException.
        /// </summary>
        public static Choix[] BuildChoices(string selected = null) {
            List<string> source = GetDefaultOptions();
            if (selected != null) {
                // Unlike the two-argument overload, which parses only the first word, both the
                // threshold and every option are parsed whole here, so each default option string
                // must be a plain integer.
                int threshold = int.Parse(selected);
                using (List<string>.Enumerator enumerator = source.GetEnumerator()) {
                    while (enumerator.MoveNext()) {
                        var current = enumerator.Current;
                        // The first option whose value is at least the threshold is chosen;
                        // options are scanned in list order, not sorted. For example, if the
                        // options were 80, 100 and 125 and selected were 90, the scan would stop
                        // at 100.
                        if (int.Parse(current) >= threshold) {
                            // The chosen option is inserted at index 0 only if it is not already
                            // first. Insert does not remove its original entry, so the list then
                            // holds it twice: with the example options the result would be 100,
                            // 80, 100, 125. If no option reaches the threshold, the order is
                            // unchanged.
                            if (!current.Equals(source[0]))
                                source.Insert(0, current);
                            // Breaking right after the Insert matters: the list has just been
                            // modified, and calling MoveNext again on its enumerator would throw
                            // InvalidOperationException. The loop also stops here when the match
                            // was already first.
                            break;
                        }
                    }
                }
            }
            // The reordered list is handed to the overload below with the a(4285) format as label,
            // so each answer text is that format applied to the option's number.
            return BuildChoices(source, StringResources.a(4285));
        }

        /// <summary>
        /// One choice per value, in the given order, shown as the value. Its id is the whole number
        /// the value starts with (a diameter, a code), which the report keeps as the answer's text
        /// (CopyIdNumber); the label, when given, formats that number as the answer text.
        /// </summary>
        public static Choix[] BuildChoices(IList<string> values, string label) {
            // An empty values list gives an empty array. A value whose first space-separated word
            // is not an integer makes int.Parse throw, and no choices are returned.
            var choices = new List<Choix>();
            foreach (string value in values) {
                // Only the text before the first space is parsed, so a value such as "125 mm"
                // yields id 125 while its full text stays the title. Two values starting with the
                // same number get the same ChoiceId.
                int id = int.Parse(value.Split(' ')[0]);
                choices.Add(new Choix() {
                    ChoiceId = (FieldFlags)id,
                    title = value,
                    answerText = label == null ? value : string.Format(label, id)
                });
            }
            return choices.ToArray();
        }

        /// <summary>
        /// The choices are reordered from the value stored under field c(58) of the report. A report
        /// with no value there yields the default order.
        /// </summary>
        public static Question BuildSelectionPage(ProjectReport report) {
            // GetFieldText of field c(58) is passed straight through as the selected threshold, so
            // its text must be null or an integer string, as BuildChoices(string) requires.
            return new Question() {
                State = (EState)ConstantProvider.c(275),
                Kind = (RecordState)ConstantProvider.c(206),
                Text = StringResources.a(62813),
                Hint = StringResources.a(5088),
                Note = StringResources.a(62736),
                Choices = BuildChoices(report.GetFieldText((RecordState)ConstantProvider.c(58)))
            };
        }

        /// <summary>
        /// Delegates to CreateRangeStep with state c(342) and kind c(213), passing empty strings
        /// for both text arguments.
        /// </summary>
        public static Question CreateNoticePage2() {
            return CreateRangeStep((EState)ConstantProvider.c(342), (RecordState)ConstantProvider.c(213), string.Empty, string.Empty);
        }

        /// <summary>
        /// Delegates to CreateFieldStep with state c(343) and kind c(275), again passing empty
        /// strings for both text arguments.
        /// </summary>
        public static Question CreateWarningPage2() {
            return CreateFieldStep((EState)ConstantProvider.c(343), (RecordState)ConstantProvider.c(275), string.Empty, string.Empty);
        }

        /// <summary>
        /// Delegates to CreateInfoStep with state c(345) and kind c(342), again passing empty
        /// strings for both text arguments.
        /// </summary>
        public static Question CreateInfoPage2() {
            return CreateInfoStep((EState)ConstantProvider.c(345), (RecordState)ConstantProvider.c(342), string.Empty, string.Empty);
        }

        /// <summary>
        /// IsReadOnly is set on this page alone among those built in this file. Its three choices
        /// each carry title, Info and answer text, with ids c(2), c(3) and c(5).
        /// </summary>
        public static Question CreateOptionsPage() {
            Question form = new Question();
            form.State = (EState)ConstantProvider.c(331);
            form.Kind = (RecordState)ConstantProvider.c(343);
            form.Text = StringResources.a(62044);
            form.Hint = StringResources.a(62779);
            form.Note = StringResources.a(62735);
            form.Layout = (ItemKind)ConstantProvider.c(0);
            form.IsReadOnly = true;
            Choix[] choixArray = new Choix[3];
            Choix choix1 = new Choix();
            choix1.ChoiceId = (FieldFlags)ConstantProvider.c(2);
            choix1.title = StringResources.a(62076);
            choix1.Info = StringResources.a(61972);
            choix1.answerText = StringResources.a(62389);
            choixArray[0] = choix1;
            Choix choix2 = new Choix();
            choix2.ChoiceId = (FieldFlags)ConstantProvider.c(3);
            choix2.title = StringResources.a(62368);
            choix2.Info = StringResources.a(62329);
            choix2.answerText = StringResources.a(61687);
            choixArray[1] = choix2;
            Choix choix3 = new Choix();
            choix3.ChoiceId = (FieldFlags)ConstantProvider.c(5);
            choix3.title = StringResources.a(61676);
            choix3.Info = StringResources.a(61626);
            choix3.answerText = StringResources.a(61915);
            choixArray[2] = choix3;
            form.Choices = choixArray;
            return form;
        }

        /// <summary>
        /// A text-only page: no Kind, layout or choices are set, and the report state's detail text
        /// is formatted into the message.
        /// </summary>
        public static Question CreateErrorPage(ProjectReport report) {
            return new Question() {
                State = (EState)ConstantProvider.c(214),
                Text = string.Format(StringResources.a(61905), report.State.GetDetailText())
            };
        }

        /// <summary>
        /// The value is formatted as the third format argument with string.Format's default float
        /// formatting for the current culture. The first two arguments let the four public wrappers
        /// reuse one message template.
        /// </summary>
        private static Question BuildMeasurePage(EState state, string first, string second, float value) {
            return new Question() {
                State = state,
                Text = string.Format(StringResources.a(61815), first, second, value)
            };
        }

        /// <summary>
        /// The four measure pages form a grid of two first strings (a(61135), a(61153)) by two
        /// second strings (a(61124), a(61174)). Width takes the first of each, Height keeps the
        /// first string and swaps the second, Depth swaps the first, and Limit swaps both.
        /// </summary>
        public static Question CreateWidthPage(float value) {
            return BuildMeasurePage((EState)ConstantProvider.c(223), StringResources.a(61135), StringResources.a(61124), value);
        }

        public static Question CreateHeightPage(float value) {
            return BuildMeasurePage((EState)ConstantProvider.c(227), StringResources.a(61135), StringResources.a(61174), value);
        }

        public static Question CreateDepthPage(float value) {
            return BuildMeasurePage((EState)ConstantProvider.c(231), StringResources.a(61153), StringResources.a(61124), value);
        }

        public static Question CreateLimitPage(float value) {
            return BuildMeasurePage((EState)ConstantProvider.c(235), StringResources.a(61153), StringResources.a(61174), value);
        }

        /// <summary>
        /// The text is built from ThirdText of the answer stored under record c(9). A null ThirdText
        /// adds nothing to the concatenated text.
        /// </summary>
        public static Question CreatePathPage(ProjectReport report) {
            // Only ThirdText of the stored answer is read. Because it is appended with +, no
            // braces in it are interpreted as format placeholders.
            string d = report.GetState((RecordState)ConstantProvider.c(9)).ThirdText;
            return new Question() {
                State = (EState)ConstantProvider.c(283),
                Text = StringResources.a(61086) + d
            };
        }

        /// <summary>
        /// Fields c(57) and c(250) fill the first and second format slots, in that order.
        /// </summary>
        public static Question CreatePairPage(ProjectReport report) {
            // Both texts are read before the page is built and go into string.Format as plain
            // arguments, so a null field formats as an empty slot.
            string str1 = report.GetFieldText((RecordState)ConstantProvider.c(57));
            string str2 = report.GetFieldText((RecordState)ConstantProvider.c(250));
            return new Question() {
                State = (EState)ConstantProvider.c(382),
                Text = string.Format(StringResources.a(61001), str1, str2)
            };
        }

        public static Question CreateSinglePage(ProjectReport report) {
            // Reads the same field c(250) that fills the second slot of CreatePairPage, but alone
            // and under a different message and state.
            string str = report.GetFieldText((RecordState)ConstantProvider.c(250));
            return new Question() {
                State = (EState)ConstantProvider.c(386),
                Text = string.Format(StringResources.a(61331), str)
            };
        }

        /// <summary>
        /// The pages from here through CreateAboutPage carry only a state and a text, with no kind,
        /// layout or choices. Each uses its own fixed state id.
        /// </summary>
        public static Question CreateAbortPage() {
            return new Question() {
                State = (EState)ConstantProvider.c(288),
                Text = StringResources.a(61255)
            };
        }

        public static Question CreateCompletePage() {
            return new Question() {
                State = (EState)ConstantProvider.c(714),
                Text = StringResources.a(60515)
            };
        }

        public static Question CreateRestartPage() {
            return new Question() {
                State = (EState)ConstantProvider.c(715),
                Text = StringResources.a(60144)
            };
        }

        /// <summary>
        /// Formats the session's label into the message, the same way CreateSkipPage and
        /// CreateReadyPage do.
        /// </summary>
        public static Question CreateFailurePage(Session session) {
            return new Question() {
                State = (EState)ConstantProvider.c(716),
                Text = string.Format(StringResources.a(60308), session.GetLabelText())
            };
        }

        public static Question CreateRetryPage2() {
            return new Question() {
                State = (EState)ConstantProvider.c(717),
                Text = StringResources.a(59780)
            };
        }

        public static Question CreateSkipPage(Session session) {
            return new Question() {
                State = (EState)ConstantProvider.c(718),
                Text = string.Format(StringResources.a(58991), session.GetLabelText())
            };
        }

        public static Question CreateConfirmPage2() {
            return new Question() {
                State = (EState)ConstantProvider.c(357),
                Text = StringResources.a(58371)
            };
        }

        public static Question CreateTimeoutPage() {
            return new Question() {
                State = (EState)ConstantProvider.c(719),
                Text = StringResources.a(58027)
            };
        }

        public static Question CreateOfflinePage() {
            return new Question() {
                State = (EState)ConstantProvider.c(720),
                Text = StringResources.a(57944)
            };
        }

        /// <summary>
        /// The second argument is the session's action text obtained with false; both session texts
        /// fill the message format in that order.
        /// </summary>
        public static Question CreateCountPage(Session session) {
            return new Question() {
                State = (EState)ConstantProvider.c(721),
                Text = string.Format(StringResources.a(58121), session.GetLabelText(), session.GetActionText(false))
            };
        }

        public static Question CreateReadyPage(Session session) {
            return new Question() {
                State = (EState)ConstantProvider.c(243),
                Text = string.Format(StringResources.a(57361), session.GetLabelText())
            };
        }

        public static Question CreateHelpPage() {
            return new Question() {
                State = (EState)ConstantProvider.c(722),
                Text = StringResources.a(57175)
            };
        }

        public static Question CreateAboutPage() {
            return new Question() {
                State = (EState)ConstantProvider.c(723),
                Text = StringResources.a(56761)
            };
        }

        /// <summary>
        /// All three choices build their texts from the report's current state, so the page has to
        /// be rebuilt if that state changes.
        /// </summary>
        public static Question CreateDetailsPage(ProjectReport report) {
            Question form = new Question();
            form.State = (EState)ConstantProvider.c(43);
            form.Kind = (RecordState)ConstantProvider.c(2);
            form.Text = StringResources.a(56258);
            form.Note = StringResources.a(56272);
            form.Layout = (ItemKind)ConstantProvider.c(0);
            Choix[] choixArray = new Choix[3];
            Choix choix1 = new Choix();
            // For choice c(2), title and labelPDF use the same format and arguments, so both read
            // the same. Its Info uses a separate format with the label text alone.
            choix1.ChoiceId = (FieldFlags)ConstantProvider.c(2);
            choix1.title = string.Format(StringResources.a(56302), report.State.GetLabelText(), report.State.Hint);
            choix1.answerText = StringResources.a(56235);
            choix1.Info = string.Format(StringResources.a(56157), report.State.GetLabelText());
            choix1.labelPDF = string.Format(StringResources.a(56302), report.State.GetLabelText(), report.State.Hint);
            choixArray[0] = choix1;
            Choix choix2 = new Choix();
            // Choice c(3) uses a different format for labelPDF (a(55758)) than for its title
            // (a(56082)), though both take the caption text and Hint.
            choix2.ChoiceId = (FieldFlags)ConstantProvider.c(3);
            choix2.title = string.Format(StringResources.a(56082), report.State.GetCaptionText(), report.State.Hint);
            choix2.answerText = StringResources.a(55528);
            choix2.Info = StringResources.a(55527);
            choix2.labelPDF = string.Format(StringResources.a(55758), report.State.GetCaptionText(), report.State.Hint);
            choixArray[1] = choix2;
            Choix choix3 = new Choix();
            // Choice c(5) repeats the title format as labelPDF, as choice c(2) does, while its
            // Info is built from the prompt and hint texts instead.
            choix3.ChoiceId = (FieldFlags)ConstantProvider.c(5);
            choix3.title = string.Format(StringResources.a(55707), report.State.GetCaptionText(), report.State.Hint);
            choix3.answerText = StringResources.a(55677);
            choix3.Info = string.Format(StringResources.a(55654), report.State.GetPromptText(), report.State.GetHintText());
            choix3.labelPDF = string.Format(StringResources.a(55707), report.State.GetCaptionText(), report.State.Hint);
            choixArray[2] = choix3;
            form.Choices = choixArray;
            return form;
        }

        /// <summary>
        /// state selects between two shapes of the same page; everything outside the branch (kind
        /// c(3), hint, note, formatted text) is shared by both.
        /// </summary>
        public static Question BuildDetailPage(ProjectReport report, EState state) {
            string suffix;
            ItemKind layout;
            List<Choix> source = new List<Choix>();
            // Only state c(44) gets answer choices and layout c(3). Every other state gets an empty
            // choice list, layout c(1) and an extra suffix on the prompt.
            if (state == (EState)ConstantProvider.c(44)) {
                suffix = string.Empty;
                layout = (ItemKind)ConstantProvider.c(3);
                // The first choice has one entry field, created as an array of length one holding
                // the enum's default value, bounded by the integer limits min c(215) and max
                // c(116).
                Choix choix = new Choix();
                choix.ChoiceId = (FieldFlags)ConstantProvider.c(2);
                choix.title = StringResources.a(28744);
                choix.fields = new ChoiceField[1];
                choix.min = ConstantProvider.c(215);
                choix.max = ConstantProvider.c(116);
                choix.answerText = StringResources.a(4524);
                source.Add(choix);
                source.Add(new Choix() {
                    ChoiceId = (FieldFlags)ConstantProvider.c(3),
                    title = StringResources.a(54907),
                    Info = StringResources.a(54885),
                    answerText = StringResources.a(55232)
                });
            } else {
                // The suffix is appended after string.Format runs, so any braces in it are never
                // read as placeholders.
                suffix = StringResources.a(55286);
                layout = (ItemKind)ConstantProvider.c(1);
            }
            return new Question() {
                State = state,
                Kind = (RecordState)ConstantProvider.c(3),
                Text = string.Format(StringResources.a(55279), report.State.GetDetailText(), report.State.Hint) + suffix,
                Hint = string.Format(StringResources.a(55229), report.State.GetDetailText()),
                Note = StringResources.a(54462),
                Layout = layout,
                Choices = source.ToArray()
            };
        }

        /// <summary>
        /// Passes state c(44), the branch of BuildDetailPage that supplies the two answer choices.
        /// </summary>
        public static Question CreateDefaultDetailPage(ProjectReport report) {
            return BuildDetailPage(report, (EState)ConstantProvider.c(44));
        }

        /// <summary>
        /// Presets entry 1 of the view for the currently selected choice. A previously saved answer
        /// with a matching id is preferred over the appliance default. Any selected id other than
        /// c(2) or c(3) leaves the entry untouched.
        /// </summary>
        private static void FillApplianceEntry(QuestionView view, QuestionView.Answer answer) {
            // The report comes from the app's shared clientState, not from the view, so the view's saved
            // state must come from that same report.
            ProjectReport report = MainApp.GetInstance().clientState;
            // The saved answer is looked up under the view's own kind. Its Id is compared below
            // with the literals 1 and 2, not with the ConstantProvider ids used for the selection.
            QuestionView.Answer current = report.GetState(view.GetKind());
            // selectedIndex must be a valid index into the view's Choices, or the array access
            // throws.
            FieldFlags selectedId = view.questionData.Choices[view.selectedIndex].ChoiceId;
            if (selectedId == (FieldFlags)ConstantProvider.c(2)) {
                if ((int)current.Id == 1)
                    view.SetEntryText(1, current.FirstText);
                else
                    view.SetEntryText(1, report.Appliance.DiametreBuse);
            } else if (selectedId == (FieldFlags)ConstantProvider.c(3)) {
                // Choice 2 reads its default from a different appliance field than choice 1. That way,
                // switching between the two choices does not carry over the other's value.
                if ((int)current.Id == 2)
                    view.SetEntryText(1, current.FirstText);
                else
                    view.SetEntryText(1, report.Appliance.DiametreBuse2);
            }
        }

        /// <summary>
        /// The page that names the report's installation, followed by the note passed in.
        /// </summary>
        private static Question BuildReportNote(ProjectReport report, EState state, string note) {
            // Only the first character of the label is capitalized, and the note is appended after
            // it with no separator, so any spacing must be part of the note string.
            return new Question() {
                State = state,
                Text = Helpers.CapitalizeFirst(report.State.GetLabelText()) + note
            };
        }

        /// <summary>
        /// CreateBlankPage and CreateNotePage share BuildReportNote and differ only in the state and the text passed in.
        /// </summary>
        public static Question CreateBlankPage(ProjectReport report) {
            // Passes an empty note, so the page text is just the capitalized label. CreateNotePage
            // adds a(53365) instead.
            return BuildReportNote(report, (EState)ConstantProvider.c(47), string.Empty);
        }

        /// <summary>
        /// This page is shared by CreateStandardPage2 (state c(8)) and CreateChecklistPage (state
        /// c(445)). Only the state differs, and the choices and ranges are identical.
        /// </summary>
        private static Question BuildStandardPage(EState state) {
            // Each choice is a new Choix instance assigned to the reused variable choix. The array
            // keeps its own reference to each one, so reassigning choix does not alter earlier
            // entries.
            var form = new Question();
            form.State = state;
            form.Kind = (RecordState)ConstantProvider.c(5);
            form.Text = StringResources.a(54586);
            form.Note = StringResources.a(54538);
            form.Layout = (ItemKind)ConstantProvider.c(1);
            Choix[] choixes = new Choix[3];
            // The first choice has one entry field bounded by c(215) and c(427). It shares its
            // title and lower bound with the first choice of BuildDetailPage, but not its upper
            // bound.
            Choix choix = new Choix();
            choix.ChoiceId = (FieldFlags)ConstantProvider.c(2);
            choix.title = StringResources.a(28744);
            choix.fields = new ChoiceField[1];
            choix.min = ConstantProvider.c(215);
            choix.max = ConstantProvider.c(427);
            choix.answerText = StringResources.a(4285);
            choixes[0] = choix;
            choix = new Choix();
            choix.ChoiceId = (FieldFlags)ConstantProvider.c(3);
            choix.title = StringResources.a(53964);
            choix.Info = StringResources.a(54015);
            // The second and third choices each take two entry fields, so their min and max bounds
            // apply to a pair of entries rather than one.
            choix.fields = new ChoiceField[2];
            choix.min = ConstantProvider.c(215);
            choix.max = ConstantProvider.c(601);
            choix.answerText = StringResources.a(53951);
            choixes[1] = choix;
            choix = new Choix();
            choix.ChoiceId = (FieldFlags)ConstantProvider.c(5);
            choix.title = StringResources.a(53928);
            choix.fields = new ChoiceField[2];
            // The third choice's lower bound c(2) differs from the c(215) used by the other two
            // choices.
            choix.min = ConstantProvider.c(2);
            choix.max = ConstantProvider.c(439);
            choix.answerText = StringResources.a(28842);
            choixes[2] = choix;
            form.Choices = choixes;
            return form;
        }

        /// <summary>
        /// Passes state c(8). CreateChecklistPage passes c(445) and gets identical choices.
        /// </summary>
        public static Question CreateStandardPage2() {
            return BuildStandardPage((EState)ConstantProvider.c(8));
        }

        /// <summary>
        /// This builds a single unnamed choice with one entry field, bounded by minf e(13) and maxf
        /// e(35).
        /// </summary>
        private static Question BuildIntroPage(EState state, RecordState kind, string text, string note, string hint) {
            // No Layout is set here and the single choice gets no ChoiceId, so both keep whatever
            // defaults Question and Choix give them.
            var form = new Question();
            form.State = state;
            form.Kind = kind;
            form.Text = text;
            form.Note = note;
            form.Hint = hint;
            Choix[] choixArray = new Choix[1];
            Choix choix = new Choix();
            choix.fields = new ChoiceField[1] { (ChoiceField)ConstantProvider.c(2) };
            // The bounds here are float-valued minf and maxf from e(), unlike the integer min and
            // max from c() used by the detail and standard pages.
            choix.minf = ConstantProvider.e(13);
            choix.maxf = ConstantProvider.e(35);
            choix.answerText = StringResources.a(53855);
            choixArray[0] = choix;
            form.Choices = choixArray;
            return form;
        }

        public static Question CreateIntroPage2() {
            // Passes state c(440), kind c(0), and prompt, note and hint strings in that parameter
            // order, so the hint string is the last argument.
            return BuildIntroPage((EState)ConstantProvider.c(440), (RecordState)ConstantProvider.c(0), StringResources.a(53846), StringResources.a(53886), StringResources.a(53869));
        }

        /// <summary>
        /// The title is built from a value nested through two calls, plus Hint on the same
        /// report state.
        /// </summary>
        public static Question CreateSummaryPage(ProjectReport report) {
            var form = new Question();
            form.State = (EState)ConstantProvider.c(100);
            form.Kind = (RecordState)ConstantProvider.c(12);
            // The label is capitalized before formatting, while Hint is inserted unchanged.
            form.Text = string.Format(StringResources.a(53430), Helpers.CapitalizeFirst(report.State.GetLabelText()), report.State.Hint);
            form.Note = StringResources.a(53436);
            form.Layout = (ItemKind)ConstantProvider.c(3);
            Choix[] choixes = new Choix[2];
            Choix choix = new Choix();
            choix.ChoiceId = (FieldFlags)ConstantProvider.c(2);
            choix.title = StringResources.a(54094);
            choix.Info = StringResources.a(54141);
            choix.answerText = StringResources.a(54027);
            choix.labelPDF = StringResources.a(54078);
            choixes[0] = choix;
            choix = new Choix();
            choix.ChoiceId = (FieldFlags)ConstantProvider.c(3);
            // The second choice uses one string for both its title and its answer text, sets no
            // Info, and gives labelPDF its own string.
            choix.title = StringResources.a(53497);
            choix.answerText = StringResources.a(53497);
            choix.labelPDF = StringResources.a(53484);
            choixes[1] = choix;
            form.Choices = choixes;
            return form;
        }

        public static Question CreateNotePage(ProjectReport report) {
            // Passes state c(52) and the a(53365) note, which BuildReportNote appends right after
            // the capitalized label.
            return BuildReportNote(report, (EState)ConstantProvider.c(52), StringResources.a(53365));
        }

        /// <summary>
        /// Identical to CreateStandardPage2 except for state c(445).
        /// </summary>
        public static Question CreateChecklistPage() {
            return BuildStandardPage((EState)ConstantProvider.c(445));
        }

        public static Question CreateFinishPage2() {
            return new Question() {
                State = (EState)ConstantProvider.c(724),
                Text = StringResources.a(53275)
            };
        }

        /// <summary>
        /// The state controls which choices appear. State c(622) (BuildEmptyForm) drops choice 1
        /// and state c(604) (CreateSuccessPage) drops choice 4, while choice 2 is always kept. A
        /// state equal to neither, as CreateDefaultForm's, gets all three choices.
        /// </summary>
        private static Question BuildDriftPage(EState state, string text, string hint = null) {
            // The choices are appended in fixed order, and the skipped ones leave no gap, so the
            // array holds two or three entries depending on state.
            var drifts = new List<Choix>();
            // etat is just a copy of state; the first test reads etat and the second reads state,
            // and both see the same value.
            var etat = state;
            if (etat != (EState)ConstantProvider.c(622)) {
                drifts.Add(new Choix() {
                    ChoiceId = (FieldFlags)ConstantProvider.c(2),
                    title = StringResources.a(52791),
                    answerText = StringResources.a(52791),
                    Info = StringResources.a(53211)
                });
            }
            drifts.Add(new Choix() {
                ChoiceId = (FieldFlags)ConstantProvider.c(3),
                title = StringResources.a(53023),
                answerText = StringResources.a(53023),
                Info = StringResources.a(53007)
            });
            if (state != (EState)ConstantProvider.c(604)) {
                drifts.Add(new Choix() {
                    ChoiceId = (FieldFlags)ConstantProvider.c(5),
                    title = StringResources.a(52472),
                    answerText = StringResources.a(52356),
                    Info = StringResources.a(52414)
                });
            }
            Question form = new Question() {
                State = state,
                Kind = (RecordState)ConstantProvider.c(274),
                Text = text,
                Hint = hint,
                Note = StringResources.a(52344),
                Layout = (ItemKind)ConstantProvider.c(0),
                Choices = drifts.ToArray()
            };
            // UpdateLabels(false) runs on the finished form, after the choice list, texts and note
            // have all been assigned.
            form.UpdateLabels(false);
            return form;
        }

        /// <summary>
        /// Passing null for hint leaves the page's Hint empty, the same as the parameter's default.
        /// </summary>
        public static Question CreateSuccessPage() {
            // State c(604) leaves only choices 1 and 2. The same string serves as both the prompt and
            // the note.
            return BuildDriftPage((EState)ConstantProvider.c(604), StringResources.a(52344), null);
        }
    }
}
