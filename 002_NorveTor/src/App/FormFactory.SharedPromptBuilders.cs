/*
 * Builds the Question objects that describe the steps of a form. Each public Create method picks a
 * state, a record kind and text resources through ConstantProvider and StringResources, then hands
 * them to a private builder that fixes the layout and the choice list. Several builders only
 * forward to a shared one, so different steps can get questions of the same shape with their own
 * state, kind and wording. Builders differ in parameter order: some take the EState first and
 * others the RecordState first, so a call must follow the signature of the builder it uses. A few
 * builders read a ProjectReport or Session to fill in text or to decide which choices appear, and
 * each call returns a new Question.
 */
using System.Collections.Generic;
using NorveTor.Internal;

namespace App
{
    public partial class FormFactory
    {
        /// <summary>
        /// Builds a two-choice numbered list. Choice 1 embeds contact in its title and its answer,
        /// and choice 2 takes one typed field of kind 1 limited by the float maxf. The note
        /// argument is formatted into resource 29810 rather than stored as given, so callers pass
        /// only the variable part.
        /// </summary>
        private static Question BuildFormWithChoices(EState state, RecordState kind, string text, string contact, string note) => new Question
        {
            State = state,
            Kind = kind,
            Text = text,
            Hint = StringResources.Get(29868),
            Note = string.Format(StringResources.Get(29810), note),
            Layout = ItemKind.listenumerique,
            Choices = new Choix[2]
            {
                new Choix
                {
                    // Choice 1 has no fields, so choosing it asks for no input, and both of its
                    // strings come from string.Format with contact as argument 0.
                    ChoiceId = (FieldFlags)1,
                    title = string.Format(StringResources.Get(29794), contact),
                    answerText = string.Format(StringResources.Get(29696), contact)
                },
                new Choix
                {
                    ChoiceId = (FieldFlags)2,
                    title = StringResources.Get(29745),
                    fields = new ChoiceField[1] { (ChoiceField)1 },
                    maxf = ConstantProvider.GetFloat(19),
                    answerText = StringResources.Get(30175)
                }
            }
        };

        /// <summary>
        /// Reads the contact text from the report and places it in the shared two-choice form,
        /// using this step's own state, kind, text and note resources.
        /// </summary>
        public static Question BuildFromContext(ProjectReport report)
        {
            // The two RecordState values come from constants 284 and 285. The pair's text becomes
            // the contact placed in choice 1's title and answer.
            string contact = report.GetFieldPairText((RecordState)ConstantProvider.GetInt(284), (RecordState)ConstantProvider.GetInt(285));
            return BuildFormWithChoices((EState)ConstantProvider.GetInt(295), (RecordState)ConstantProvider.GetInt(269), StringResources.Get(30164), contact, StringResources.Get(31229));
        }

        /// <summary>
        /// A fixed yes/no-style list in which each choice's title and answer text use the same
        /// resource, so the stored answer is the label that was shown. Neither choice takes typed
        /// input.
        /// </summary>
        public static Question CreateBinaryPrompt() => new Question
        {
            State = (EState)ConstantProvider.GetInt(75),
            Kind = (RecordState)ConstantProvider.GetInt(268),
            Text = StringResources.Get(30094),
            Note = StringResources.Get(30125),
            Layout = ItemKind.listenumerique,
            Choices = new Choix[2]
            {
                new Choix { ChoiceId = (FieldFlags)1, title = StringResources.Get(30043), answerText = StringResources.Get(30043) },
                new Choix { ChoiceId = (FieldFlags)2, title = StringResources.Get(30038), answerText = StringResources.Get(30038) }
            }
        };

        /// <summary>
        /// A read-only question with one choice that has no ChoiceId. The name is formatted into
        /// resource 30079 for the text, while the note is stored as given.
        /// </summary>
        private static Question CreateEmptyChoicePrompt(EState state, RecordState kind, string name, string note) => new Question
        {
            State = state,
            Kind = kind,
            Text = string.Format(StringResources.Get(30079), name),
            Note = note,
            IsReadOnly = true,
            Choices = new Choix[1]
            {
                new Choix
                {
                    // Holds one element left at the default value 0, unlike the explicit
                    // (ChoiceField)1 and (ChoiceField)2 used by the other builders.
                    fields = new ChoiceField[1],
                    answerText = StringResources.Get(15315)
                }
            }
        };

        /// <summary>
        /// Forwards a fixed state, kind, name and note to the read-only single-choice builder.
        /// </summary>
        public static Question CreateDefaultForm2() =>
            CreateEmptyChoicePrompt((EState)ConstantProvider.GetInt(314), (RecordState)ConstantProvider.GetInt(438), StringResources.Get(29405), StringResources.Get(29432));

        /// <summary>
        /// Passes the state from constant 93, the same value BuildListPrompt compares against, so
        /// this call always receives the four-choice version of the list.
        /// </summary>
        public static Question CreateDefaultListPrompt() =>
            BuildListPrompt((RecordState)ConstantProvider.GetInt(271), (EState)ConstantProvider.GetInt(93), StringResources.Get(29409), StringResources.Get(29269));

        /// <summary>
        /// Takes kind before state. It always builds choices with ids 1 and 2, and for the state
        /// from constant 93 it wraps them with two extra choices. That gives the order [GetInt(7),
        /// 1, 2, GetInt(5)]; any other state gives [1, 2].
        /// </summary>
        private static Question BuildListPrompt(RecordState kind, EState state, string text, string note)
        {
            // A list is used instead of a fixed array because the count depends on the state and
            // one choice is inserted at the front.
            List<Choix> choices = new List<Choix>();
            // Choice 1 takes one default-valued field bounded by the integer max from constant
            // 601, not by maxf.
            choices.Add(new Choix
            {
                ChoiceId = (FieldFlags)1,
                title = StringResources.Get(29584),
                fields = new ChoiceField[1],
                max = ConstantProvider.GetInt(601),
                answerText = StringResources.Get(15315)
            });
            // Choice 2 carries no fields, so it is picked without typed input.
            choices.Add(new Choix
            {
                ChoiceId = (FieldFlags)2,
                title = StringResources.Get(29297),
                answerText = StringResources.Get(29207)
            });
            // Compares the enum value cast from constant 93. Every other state keeps only the two
            // base choices.
            if (state == (EState)ConstantProvider.GetInt(93))
            {
                // Insert(0) places this choice before id 1, so the list order is not sorted by id.
                // Its id comes from constant 7 rather than a literal.
                choices.Insert(0, new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.GetInt(7),
                    title = StringResources.Get(29196),
                    Info = StringResources.Get(29658),
                    answerText = StringResources.Get(29665)
                });
                // Appended after id 2 with its id from constant 5. The two extra choices are the
                // only ones here that carry Info text.
                choices.Add(new Choix
                {
                    ChoiceId = (FieldFlags)ConstantProvider.GetInt(5),
                    title = StringResources.Get(29602),
                    Info = StringResources.Get(29561),
                    answerText = StringResources.Get(28884)
                });
            }
            // ToArray copies the list into the Choices array in its final order.
            return new Question
            {
                State = state,
                Kind = kind,
                Text = text,
                Note = note,
                Layout = ItemKind.listenumerique,
                Choices = choices.ToArray()
            };
        }

        /// <summary>
        /// Passes kind first, then state, matching BuildSizedPrompt's signature.
        /// </summary>
        public static Question CreateSizedPrompt() =>
            BuildSizedPrompt((RecordState)ConstantProvider.GetInt(76), (EState)ConstantProvider.GetInt(313));

        /// <summary>
        /// The only builder here that fixes the multipleChoix layout for every call, and its two
        /// choices are the only fixed ones that set labelPDF.
        /// </summary>
        private static Question BuildSizedPrompt(RecordState kind, EState state) => new Question
        {
            State = state,
            Kind = kind,
            Text = StringResources.Get(28828),
            Hint = StringResources.Get(28870),
            Note = StringResources.Get(28736),
            Layout = ItemKind.multipleChoix,
            Choices = new Choix[2]
            {
                new Choix
                {
                    // Choice 1 takes two fields of kind 1 that share one maxf limit from float
                    // constant 12. Choice 2 takes one default-valued field bounded by the integer
                    // max from constant 427, and its labelPDF repeats its answer resource 4285.
                    ChoiceId = (FieldFlags)1,
                    title = StringResources.Get(28857),
                    fields = new ChoiceField[2] { (ChoiceField)1, (ChoiceField)1 },
                    maxf = ConstantProvider.GetFloat(12),
                    answerText = StringResources.Get(28842),
                    labelPDF = StringResources.Get(28839)
                },
                new Choix
                {
                    ChoiceId = (FieldFlags)2,
                    title = StringResources.Get(28744),
                    fields = new ChoiceField[1],
                    max = ConstantProvider.GetInt(427),
                    answerText = StringResources.Get(4285),
                    labelPDF = StringResources.Get(4285)
                }
            }
        };

        /// <summary>
        /// Same shape as CreateBinaryPrompt, with its own state, kind and resources; the title and
        /// answer of each choice are again identical.
        /// </summary>
        public static Question CreateTwoChoiceDefault() => new Question
        {
            State = (EState)ConstantProvider.GetInt(708),
            Kind = (RecordState)ConstantProvider.GetInt(77),
            Text = StringResources.Get(28686),
            Note = StringResources.Get(28716),
            Layout = ItemKind.listenumerique,
            Choices = new Choix[2]
            {
                new Choix { ChoiceId = (FieldFlags)1, title = StringResources.Get(28788), answerText = StringResources.Get(28788) },
                new Choix { ChoiceId = (FieldFlags)2, title = StringResources.Get(28773), answerText = StringResources.Get(28773) }
            }
        };

        /// <summary>
        /// Same layout as BuildFormWithChoices without the contact formatting. Choice 1 needs no
        /// input, and choice 2 takes one default-valued field bounded by the integer max from
        /// constant 75. Text and note are stored as given.
        /// </summary>
        private static Question BuildValuePrompt(EState state, RecordState kind, string text, string note) => new Question
        {
            State = state,
            Kind = kind,
            Text = text,
            Hint = StringResources.Get(29058),
            Note = note,
            Layout = ItemKind.listenumerique,
            Choices = new Choix[2]
            {
                new Choix
                {
                    // Choice 1 has no fields, so its fixed answer resource is the whole answer.
                    ChoiceId = (FieldFlags)1,
                    title = StringResources.Get(29148),
                    answerText = StringResources.Get(29080)
                },
                new Choix
                {
                    ChoiceId = (FieldFlags)2,
                    title = StringResources.Get(29085),
                    fields = new ChoiceField[1],
                    max = ConstantProvider.GetInt(75),
                    answerText = StringResources.Get(11728)
                }
            }
        };

        /// <summary>
        /// Forwards this step's state, kind, text and note to BuildValuePrompt.
        /// </summary>
        public static Question CreateValuePrompt() =>
            BuildValuePrompt((EState)ConstantProvider.GetInt(74), (RecordState)ConstantProvider.GetInt(293), StringResources.Get(28947), StringResources.Get(28373));

        /// <summary>
        /// A step that only informs: its text, a hint and a note, no choices and no record.
        /// </summary>
        private static Question BuildNoticePrompt(EState state, string text, string hint, string note) => new Question
        {
            State = state,
            Text = text,
            Hint = hint,
            Note = note
        };

        /// <summary>
        /// The note is read into a local and then passed unchanged. Hint resource 28474 is shared
        /// with CreateUnlabeledPrompt.
        /// </summary>
        public static Question CreateCodePrompt()
        {
            string note = StringResources.Get(28350);
            return BuildNoticePrompt((EState)ConstantProvider.GetInt(69), StringResources.Get(28493), StringResources.Get(28474), note);
        }

        /// <summary>
        /// Passes null as the note, so this step's Note is null rather than an empty string.
        /// </summary>
        public static Question CreateNullCodePrompt() =>
            BuildNoticePrompt((EState)ConstantProvider.GetInt(607), StringResources.Get(28459), StringResources.Get(27715), null);

        /// <summary>
        /// Also leaves Note null, and reuses the hint resource of CreateCodePrompt with different
        /// text.
        /// </summary>
        public static Question CreateUnlabeledPrompt() =>
            BuildNoticePrompt((EState)ConstantProvider.GetInt(71), StringResources.Get(27757), StringResources.Get(28474), null);

        /// <summary>
        /// The generator's characteristics (ProjectReport.FillProjectEntries hands the answers'
        /// first text to the calculation). Each step takes one decimal; those whose value may be
        /// unknown offer the value (id 1) or "unknown" (id 2), or the reverse where the report
        /// reads id 2 as the value. noteSuffix names the generator in the note.
        /// </summary>
        private static Question BuildStatusPrompt(EState state, RecordState kind, string noteSuffix) => new Question
        {
            State = state,
            Kind = kind,
            Note = noteSuffix,
            Choices = new Choix[1] { new Choix { fields = new ChoiceField[1] { (ChoiceField)1 }, answerText = StringResources.Get(31505) } }
        };

        /// <summary>
        /// Id 1 takes one field of kind 1 with answer resource 31505, and id 2 takes no input.
        /// BuildTargetPrompt offers the same two entries with their ids swapped.
        /// </summary>
        private static Question BuildDetailedStatusPrompt(EState state, RecordState kind, string text, string noteSuffix) => new Question
        {
            State = state,
            Kind = kind,
            Text = text,
            Note = noteSuffix,
            Layout = ItemKind.listenumerique,
            Choices = new Choix[2]
            {
                new Choix { ChoiceId = (FieldFlags)1, title = StringResources.Get(29745), fields = new ChoiceField[1] { (ChoiceField)1 }, answerText = StringResources.Get(31505) },
                new Choix { ChoiceId = (FieldFlags)2, title = StringResources.Get(70523), answerText = StringResources.Get(81710) }
            }
        };

        /// <summary>
        /// Forwards unchanged, so its questions have no Text, Hint or Layout set, exactly like
        /// BuildStatusPrompt's.
        /// </summary>
        private static Question BuildErrorPrompt(EState state, RecordState kind, string noteSuffix) =>
            BuildStatusPrompt(state, kind, noteSuffix);

        /// <summary>
        /// Forwards unchanged to BuildDetailedStatusPrompt.
        /// </summary>
        private static Question BuildInfoPrompt(EState state, RecordState kind, string text, string noteSuffix) =>
            BuildDetailedStatusPrompt(state, kind, text, noteSuffix);

        /// <summary>
        /// Text is subject + text. C# string concatenation treats null as empty, so a call with
        /// subject "" and text null yields "", and one with subject "A" and text "" yields "A".
        /// Like BuildStatusPrompt, it has one unnumbered choice taking a field of kind 1.
        /// </summary>
        private static Question BuildReportQuestion(EState state, RecordState kind, string subject, string text, string noteSuffix, string hint) => new Question
        {
            State = state,
            Kind = kind,
            Text = subject + text,
            Hint = hint,
            Note = noteSuffix,
            Choices = new Choix[1] { new Choix { fields = new ChoiceField[1] { (ChoiceField)1 }, answerText = StringResources.Get(31505) } }
        };

        /// <summary>
        /// Same as BuildReportQuestion with no hint.
        /// </summary>
        private static Question BuildRangePrompt(EState state, RecordState kind, string subject, string text, string noteSuffix) =>
            BuildReportQuestion(state, kind, subject, text, noteSuffix, null);

        /// <summary>
        /// The report reads id 2 as the typed value; id 1 leaves the calculation's default.
        /// </summary>
        private static Question BuildTargetPrompt(ProjectReport report, EState state, RecordState kind, string noteSuffix, string hint) => new Question
        {
            State = state,
            Kind = kind,
            Hint = hint,
            Note = noteSuffix,
            Layout = ItemKind.listenumerique,
            Choices = new Choix[2]
            {
                new Choix { ChoiceId = (FieldFlags)1, title = StringResources.Get(70523), answerText = StringResources.Get(81710) },
                new Choix { ChoiceId = (FieldFlags)2, title = StringResources.Get(29745), fields = new ChoiceField[1] { (ChoiceField)1 }, answerText = StringResources.Get(31505) }
            }
        };

        /// <summary>
        /// The steps read this record as a choice, id 1 or id 2 (InstallStateMachine).
        /// </summary>
        private static Question BuildRespondentQuestion(ProjectReport report, EState state, RecordState kind, string noteSuffix, string hint) => new Question
        {
            State = state,
            Kind = kind,
            Hint = hint,
            Note = noteSuffix,
            Layout = ItemKind.listenumerique,
            Choices = new Choix[2]
            {
                new Choix { ChoiceId = (FieldFlags)1, title = StringResources.Get(13081), answerText = StringResources.Get(13081) },
                new Choix { ChoiceId = (FieldFlags)2, title = StringResources.Get(8150), answerText = StringResources.Get(8150) }
            }
        };

        /// <summary>
        /// Forwards with a null report and a null hint, so questions built this way have no Hint.
        /// </summary>
        private static Question BuildSubjectQuestion(Session session, EState state, RecordState kind, string noteSuffix) =>
            BuildRespondentQuestion(null, state, kind, noteSuffix, null);

        /// <summary>
        /// Gives the same shape as BuildStatusPrompt, with no text.
        /// </summary>
        private static Question BuildNamedQuestion(EState state, RecordState kind, string noteSuffix) =>
            BuildStatusPrompt(state, kind, noteSuffix);

        /// <summary>
        /// Passes null text, so Text stays null, unlike CreateBlankPrompt's empty string.
        /// </summary>
        private static Question BuildLinkedQuestion(EState state, RecordState kind, string noteSuffix) =>
            BuildDetailedStatusPrompt(state, kind, null, noteSuffix);

        /// <summary>
        /// The text parameter becomes the subject and the second part is null, so Text equals text,
        /// or "" when text is null.
        /// </summary>
        private static Question BuildFieldQuestion(EState state, RecordState kind, string text, string noteSuffix) =>
            BuildReportQuestion(state, kind, text, null, noteSuffix, null);

        /// <summary>
        /// Id 1 takes the value; the report reads id 2 as "the same as the nominal value".
        /// </summary>
        private static Question BuildNoteQuestion(EState state, RecordState kind, string text, string noteSuffix) =>
            BuildDetailedStatusPrompt(state, kind, text, noteSuffix);

        /// <summary>
        /// Same builder and note resource as CreateShortPrompt and CreateCompactPrompt; only the
        /// state and kind differ.
        /// </summary>
        public static Question CreateHeaderPrompt() =>
            BuildStatusPrompt((EState)ConstantProvider.GetInt(94), (RecordState)ConstantProvider.GetInt(18), StringResources.Get(28084));

        /// <summary>
        /// Passes "" as text, so Text is an empty string rather than null.
        /// </summary>
        public static Question CreateBlankPrompt() =>
            BuildDetailedStatusPrompt((EState)ConstantProvider.GetInt(95), (RecordState)ConstantProvider.GetInt(295), "", StringResources.Get(28076));

        public static Question CreateShortPrompt() =>
            BuildErrorPrompt((EState)ConstantProvider.GetInt(228), (RecordState)ConstantProvider.GetInt(75), StringResources.Get(28084));

        /// <summary>
        /// The text comes from the report for constant 16, the same value used as this question's
        /// state, so the description is looked up for this step itself.
        /// </summary>
        public static Question CreateContextPrompt(ProjectReport report) =>
            BuildInfoPrompt((EState)ConstantProvider.GetInt(16), (RecordState)ConstantProvider.GetInt(314), report.GetDescriptionAlt((EState)ConstantProvider.GetInt(16)), StringResources.Get(28076));

        /// <summary>
        /// The formatted string is passed in the hint position, so it becomes the question's Hint,
        /// while resource 28084 becomes its Note.
        /// </summary>
        public static Question CreateReportPrompt(ProjectReport report)
        {
            // Argument 0 is the report state's detail text and argument 1 is
            // StringTable.ConfigText1.
            string note = string.Format(StringResources.Get(9613), report.State.GetDetailText(), StringTable.ConfigText1);
            // The subject is "", so Text is just the report's description for constant 229.
            return BuildReportQuestion((EState)ConstantProvider.GetInt(229), (RecordState)ConstantProvider.GetInt(93), "", report.GetDescriptionAlt((EState)ConstantProvider.GetInt(229)), StringResources.Get(28084), note);
        }

        /// <summary>
        /// With an empty second part, Text is resource 28069 alone and Hint is null.
        /// </summary>
        public static Question CreateSummaryPrompt() =>
            BuildRangePrompt((EState)ConstantProvider.GetInt(230), (RecordState)ConstantProvider.GetInt(313), StringResources.Get(28069), "", StringResources.Get(28076));

        /// <summary>
        /// The report is passed through. Hint is resource 28004, and ids 1 and 2 are arranged as in
        /// BuildTargetPrompt.
        /// </summary>
        public static Question CreateDetailPrompt(ProjectReport report) =>
            BuildTargetPrompt(report, (EState)ConstantProvider.GetInt(96), (RecordState)ConstantProvider.GetInt(708), StringResources.Get(28076), StringResources.Get(28004));

        /// <summary>
        /// Shares kind constant 74 with CreateRequestPrompt but differs in state and in carrying
        /// hint 27933.
        /// </summary>
        public static Question CreateWidePrompt(ProjectReport report) =>
            BuildRespondentQuestion(report, (EState)ConstantProvider.GetInt(97), (RecordState)ConstantProvider.GetInt(74), StringResources.Get(28084), StringResources.Get(27933));

        /// <summary>
        /// Same kind as CreateWidePrompt. Because BuildSubjectQuestion drops the hint, this
        /// question's Hint is null.
        /// </summary>
        public static Question CreateRequestPrompt(Session session) =>
            BuildSubjectQuestion(session, (EState)ConstantProvider.GetInt(98), (RecordState)ConstantProvider.GetInt(74), StringResources.Get(28084));

        /// <summary>
        /// Produces BuildStatusPrompt's shape with state 99 and kind 607.
        /// </summary>
        public static Question CreateCompactPrompt() =>
            BuildNamedQuestion((EState)ConstantProvider.GetInt(99), (RecordState)ConstantProvider.GetInt(607), StringResources.Get(28084));

        /// <summary>
        /// Two-choice detailed shape with null text.
        /// </summary>
        public static Question CreateTitledPrompt() =>
            BuildLinkedQuestion((EState)ConstantProvider.GetInt(42), (RecordState)ConstantProvider.GetInt(71), StringResources.Get(28076));

        /// <summary>
        /// Empty subject and null text give Text "".
        /// </summary>
        public static Question CreateFieldPrompt() =>
            BuildFieldQuestion((EState)ConstantProvider.GetInt(236), (RecordState)ConstantProvider.GetInt(94), "", StringResources.Get(28076));

        /// <summary>
        /// Two-choice detailed shape with an empty text string.
        /// </summary>
        public static Question CreateGroupPrompt() =>
            BuildNoteQuestion((EState)ConstantProvider.GetInt(237), (RecordState)ConstantProvider.GetInt(95), "", StringResources.Get(28076));

        /// <summary>
        /// As in CreateReportPrompt, the formatted local goes into the hint position and resource
        /// 27507 becomes the Note.
        /// </summary>
        public static Question CreateLinkedPrompt(ProjectReport report)
        {
            // Formats only the report state's detail text into resource 27905.
            string note = string.Format(StringResources.Get(27905), report.State.GetDetailText());
            // Subject resource 5965 plus "" makes the whole Text.
            return BuildReportQuestion((EState)ConstantProvider.GetInt(238), (RecordState)ConstantProvider.GetInt(228), StringResources.Get(5965), "", StringResources.Get(27507), note);
        }

        /// <summary>
        /// Text is the concatenation of resources 27502 and 6175, with no separator added.
        /// </summary>
        public static Question CreateNotePrompt() =>
            BuildRangePrompt((EState)ConstantProvider.GetInt(239), (RecordState)ConstantProvider.GetInt(16), StringResources.Get(27502), StringResources.Get(6175), StringResources.Get(6756));

        /// <summary>
        /// Builds no choices and takes its layout from constant 5. Text is produced with
        /// string.Format, while Note is the resource followed directly by name.
        /// </summary>
        private static Question BuildNamedPrompt(RecordState kind, EState state, string name) => new Question
        {
            State = state,
            Kind = kind,
            Text = string.Format(StringResources.Get(27432), name),
            Note = StringResources.Get(26840) + name,
            Layout = (ItemKind)ConstantProvider.GetInt(5)
        };

        /// <summary>
        /// BuildNamedPrompt's counterpart with the same kind and note and different text. It has
        /// one unnumbered choice taking a field of kind 2 and leaves Layout unset.
        /// </summary>
        private static Question BuildNamedChoicePrompt(RecordState kind, EState state, string name) => new Question
        {
            State = state,
            Kind = kind,
            Text = string.Format(StringResources.Get(26832), name),
            Note = StringResources.Get(26840) + name,
            Choices = new Choix[1]
            {
                new Choix
                {
                    // Field kind 2 here, where most other typed choices use kind 1.
                    fields = new ChoiceField[1] { (ChoiceField)2 },
                    answerText = StringResources.Get(317)
                }
            }
        };

        /// <summary>
        /// Shares kind 229 and name 26818 with CreateNamedChoicePrompt, and the two differ only in
        /// state (101 against 316).
        /// </summary>
        public static Question CreateNamedPrompt() =>
            BuildNamedPrompt((RecordState)ConstantProvider.GetInt(229), (EState)ConstantProvider.GetInt(101), StringResources.Get(26818));

        /// <summary>
        /// Same kind and name as CreateNamedPrompt, in the typed form.
        /// </summary>
        public static Question CreateNamedChoicePrompt() =>
            BuildNamedChoicePrompt((RecordState)ConstantProvider.GetInt(229), (EState)ConstantProvider.GetInt(316), StringResources.Get(26818));

        /// <summary>
        /// Mirrors BuildNamedPrompt with resources 26871 and 26852: no choices and the layout from
        /// constant 5.
        /// </summary>
        private static Question BuildLabeledPrompt(RecordState kind, EState state, string label) => new Question
        {
            State = state,
            Kind = kind,
            Text = string.Format(StringResources.Get(26871), label),
            Note = StringResources.Get(26852) + label,
            Layout = (ItemKind)ConstantProvider.GetInt(5)
        };

        /// <summary>
        /// The labeled step's typed counterpart, as BuildNamedChoicePrompt is BuildNamedPrompt's:
        /// same kind, label and note, one unnumbered choice taking a text field.
        /// </summary>
        private static Question BuildLabeledChoicePrompt(RecordState kind, EState state, string label) => new Question
        {
            State = state,
            Kind = kind,
            Text = string.Format(StringResources.Get(26871), label),
            Note = StringResources.Get(26852) + label,
            Choices = new Choix[1]
            {
                new Choix
                {
                    // Field kind 2, as in BuildNamedChoicePrompt.
                    fields = new ChoiceField[1] { (ChoiceField)2 },
                    answerText = StringResources.Get(317)
                }
            }
        };

        /// <summary>
        /// Kind 230 with state 102, paired with CreateLabeledListPrompt on state 103.
        /// </summary>
        public static Question CreateLabeledPrompt() =>
            BuildLabeledPrompt((RecordState)ConstantProvider.GetInt(230), (EState)ConstantProvider.GetInt(102), StringResources.Get(26761));

        /// <summary>
        /// Typed counterpart of CreateLabeledPrompt on the same kind and label.
        /// </summary>
        public static Question CreateLabeledListPrompt() =>
            BuildLabeledChoicePrompt((RecordState)ConstantProvider.GetInt(230), (EState)ConstantProvider.GetInt(103), StringResources.Get(26761));

        /// <summary>
        /// The choices and layout depend on a report field. If field 194 equals resource 15446, the
        /// question offers ids [1, 2] in a numbered list. Otherwise it offers only [2] under
        /// multipleChoix, with extra text appended. The kind is always constant 96 whatever the
        /// state.
        /// </summary>
        private static Question BuildResultPrompt(EState state, ProjectReport report, string label)
        {
            List<Choix> choices = new List<Choix>();
            // Ordinal string equality; any other text counts as not answered.
            bool answered = report.GetFieldText((RecordState)ConstantProvider.GetInt(194)) == StringResources.Get(15446);
            // Replace removes every occurrence of resource 26764. The shortened label is used in
            // the text, hint, note and Info, while labelPDF keeps the full label.
            string shortLabel = label.Replace(StringResources.Get(26764), "");
            string text = string.Format(StringResources.Get(26808), shortLabel);
            if (answered)
            {
                choices.Add(new Choix
                {
                    ChoiceId = (FieldFlags)1,
                    title = StringResources.Get(26789),
                    Info = StringResources.Get(26634) + shortLabel,
                    answerText = StringResources.Get(27072)
                });
            }
            else
            {
                // Appended only when choice 1 is left out, so the text differs between the two
                // branches.
                text += StringResources.Get(27127);
            }
            // Choice 2 is added in both branches and takes one field of kind 1.
            choices.Add(new Choix
            {
                ChoiceId = (FieldFlags)2,
                title = StringResources.Get(27107),
                fields = new ChoiceField[1] { (ChoiceField)1 },
                answerText = StringResources.Get(31505),
                labelPDF = string.Format(StringResources.Get(27035), label)
            });
            // For example, answered gives two choices with listenumerique; not answered gives the
            // single choice 2 with multipleChoix.
            return new Question
            {
                State = state,
                Kind = (RecordState)ConstantProvider.GetInt(96),
                Text = text,
                Hint = string.Format(StringResources.Get(27041), shortLabel),
                Note = StringResources.Get(26253) + shortLabel,
                Choices = choices.ToArray(),
                Layout = answered ? ItemKind.listenumerique : ItemKind.multipleChoix
            };
        }

        /// <summary>
        /// Same builder as CreateContextResult, with state 195 and label 26302.
        /// </summary>
        public static Question CreateResultPrompt(ProjectReport report) =>
            BuildResultPrompt((EState)ConstantProvider.GetInt(195), report, StringResources.Get(26302));

        /// <summary>
        /// Informational step whose hint formats the session's label text into resource 26220.
        /// </summary>
        public static Question CreateRequestNotice(Session session) =>
            BuildNoticePrompt((EState)ConstantProvider.GetInt(358), StringResources.Get(26301), string.Format(StringResources.Get(26220), session.GetLabelText()), StringResources.Get(25789));

        /// <summary>
        /// Reuses BuildResultPrompt with state 19 and label 25692, so it also depends on report
        /// field 194.
        /// </summary>
        public static Question CreateContextResult(ProjectReport report) =>
            BuildResultPrompt((EState)ConstantProvider.GetInt(19), report, StringResources.Get(25692));

        /// <summary>
        /// BuildTextPrompt's counterpart, as BuildNamedPrompt is BuildNamedChoicePrompt's: the same
        /// kind and wording, with no choices and the catalogue layout instead of a typed value.
        /// </summary>
        private static Question BuildLookupPrompt(EState state, string name) => new Question
        {
            State = state,
            Kind = (RecordState)ConstantProvider.GetInt(42),
            Text = string.Format(StringResources.Get(26041), name),
            Note = string.Format(StringResources.Get(25972), name),
            Layout = (ItemKind)ConstantProvider.GetInt(5)
        };

        /// <summary>
        /// Name resource 26761, which the labeled prompts and CreateTextPrompt also use.
        /// </summary>
        public static Question CreateLookupPrompt() =>
            BuildLookupPrompt((EState)ConstantProvider.GetInt(105), StringResources.Get(26761));

        /// <summary>
        /// Kind is fixed at constant 42 for every call, and the text and note use the same formats
        /// as BuildLookupPrompt. It has one unnumbered choice taking a field of kind 1, bounded
        /// below by DefaultMinimum and above by float constant 12, the same upper constant as
        /// BuildSizedPrompt's first choice.
        /// </summary>
        private static Question BuildTextPrompt(EState state, string name) => new Question
        {
            State = state,
            Kind = (RecordState)ConstantProvider.GetInt(42),
            Text = string.Format(StringResources.Get(26041), name),
            Hint = string.Format(StringResources.Get(25884), name),
            Note = string.Format(StringResources.Get(25972), name),
            Choices = new Choix[1]
            {
                new Choix
                {
                    // Both minf and maxf are set, so the value has a range rather than only an
                    // upper limit.
                    fields = new ChoiceField[1] { (ChoiceField)1 },
                    minf = DefaultMinimum,
                    maxf = ConstantProvider.GetFloat(12),
                    answerText = StringResources.Get(31505)
                }
            }
        };

        /// <summary>
        /// Typed counterpart of CreateLookupPrompt on the same kind and name, with state 359.
        /// </summary>
        public static Question CreateTextPrompt() =>
            BuildTextPrompt((EState)ConstantProvider.GetInt(359), StringResources.Get(26761));
    }
}
