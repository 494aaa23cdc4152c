/*
 * Builds the Question objects for a set of form steps, mostly from fixed resource strings and
 * constants. A Question carries its text, note, hint, layout, kind and state, plus an array of
 * Choix entries that hold ids, titles, answer texts, field lists and, for some, minf/maxf bounds.
 * Public methods either fill a Question directly or pass their own state, kind and wording to a
 * shared builder, so one layout is reused with different text. A few builders read a ProjectReport
 * to fill wording or pick bounds. BuildOptionalQuestion wires ShowChoiceMessage as the OnSelect
 * handler, which writes a default message into the entry when a choice is picked.
 */
using NorveTor.Internal;
using P42.Utils;
using Xamarin.Forms;

namespace App {
    public partial class FormFactory {
        /// <summary>
        /// Fills a fixed-size Choix array slot by slot rather than with an initializer, so the
        /// array's length comes from one constant and the filled positions from others; any slot
        /// the three assignments do not reach stays null, and code reading Choices has to allow for
        /// that.
        /// </summary>
        public static Question CreateStandardQuestion() {
            Choix[] array = new Choix[ConstantProvider.c(4)];
            array[ConstantProvider.c(1)] = new Choix {
                ChoiceId = (FieldFlags)ConstantProvider.c(2),
                title = StringResources.a(40910),
                answerText = StringResources.a(40892)
            };
            array[ConstantProvider.c(2)] = new Choix {
                ChoiceId = (FieldFlags)ConstantProvider.c(3),
                title = StringResources.a(40794),
                answerText = StringResources.a(40157)
            };
            array[ConstantProvider.c(3)] = new Choix {
                ChoiceId = (FieldFlags)ConstantProvider.c(5),
                title = StringResources.a(40179),
                answerText = StringResources.a(40005)
            };
            // Text and Note are set from the same resource string, so both show the same wording.
            return new Question {
                Text = StringResources.a(40921),
                Layout = (ItemKind)ConstantProvider.c(0),
                Kind = (RecordState)ConstantProvider.c(325),
                State = (EState)ConstantProvider.c(248),
                Note = StringResources.a(40921),
                Choices = array
            };
        }

        /// <summary>
        /// Shared by the default and named status questions: the label is put into both the text
        /// and the note through format strings, and the single choice keeps the same e(26)/e(27)
        /// bounds whichever state is passed in.
        /// </summary>
        private static Question CreateStatusQuestion(EState state, string label) {
            return new Question {
                Text = string.Format(StringResources.a(39955), label),
                Hint = StringResources.a(40444),
                Kind = (RecordState)ConstantProvider.c(322),
                State = state,
                Choices = new Choix[] {
                    new Choix {
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        answerText = StringResources.a(40390),
                        minf = ConstantProvider.e(26),
                        maxf = ConstantProvider.e(27),
                        fields = new ChoiceField[] {
                            (ChoiceField)ConstantProvider.c(2)
                        }
                    }
                },
                Note = string.Format(StringResources.a(39608), label)
            };
        }

        /// <summary>
        /// Uses the shared status builder with its own state and label; CreateNamedStatusQuestion
        /// differs only in these two arguments.
        /// </summary>
        public static Question CreateDefaultStatusQuestion() {
            return FormFactory.CreateStatusQuestion((EState)ConstantProvider.c(318), StringResources.a(39516));
        }

        /// <summary>
        /// Builds the same one-choice shape as CreateDetailedQuestion but with its own hint, state
        /// and note, and always with the e(17)/e(28) bounds.
        /// </summary>
        public static Question CreateSimpleQuestion2() {
            return new Question {
                Text = StringResources.a(39547),
                Hint = StringResources.a(43301),
                Kind = (RecordState)ConstantProvider.c(326),
                State = (EState)ConstantProvider.c(278),
                Note = StringResources.a(39504),
                Choices = new Choix[] {
                    new Choix {
                        fields = new ChoiceField[] {
                            (ChoiceField)ConstantProvider.c(2)
                        },
                        minf = ConstantProvider.e(17),
                        maxf = ConstantProvider.e(28),
                        answerText = StringResources.a(4524)
                    }
                }
            };
        }

        /// <summary>
        /// Both this method and CreateAlternateAnswerQuestion forward to BuildResultStep with the
        /// same resource a(26761) and the same kind; only the state and the two leading strings
        /// differ between them.
        /// </summary>
        public static Question CreateAnswerQuestion(ProjectReport report) {
            return FormFactory.BuildResultStep(report, (EState)ConstantProvider.c(328), StringResources.a(41277), StringResources.a(40659), StringResources.a(26761), (RecordState)ConstantProvider.c(330));
        }

        public static Question CreateAlternateAnswerQuestion(ProjectReport report) {
            return FormFactory.BuildResultStep(report, (EState)ConstantProvider.c(329), StringResources.a(40694), StringResources.a(40580), StringResources.a(26761), (RecordState)ConstantProvider.c(330));
        }

        /// <summary>
        /// Shares Text, Kind and Note with CreateTextQuestion but differs in Layout, State and
        /// choices; here each of the two choices uses one resource for both its title and its
        /// answer text.
        /// </summary>
        public static Question CreateYesNoQuestion2() {
            return new Question {
                Text = StringResources.a(39444),
                Layout = (ItemKind)ConstantProvider.c(3),
                Kind = (RecordState)ConstantProvider.c(463),
                State = (EState)ConstantProvider.c(104),
                Note = StringResources.a(39458),
                Choices = new Choix[] {
                    new Choix {
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(39903),
                        answerText = StringResources.a(39903)
                    },
                    new Choix {
                        ChoiceId = (FieldFlags)ConstantProvider.c(3),
                        title = StringResources.a(39893),
                        answerText = StringResources.a(39893)
                    }
                }
            };
        }

        /// <summary>
        /// The first choice shows title a(39872) but stores answer text a(39903), the same answer
        /// text as the first choice of CreateYesNoQuestion2; the other two choices reuse one string
        /// for title and answer.
        /// </summary>
        public static Question CreateTextQuestion() {
            return new Question {
                Text = StringResources.a(39444),
                Layout = (ItemKind)ConstantProvider.c(0),
                Kind = (RecordState)ConstantProvider.c(463),
                State = (EState)ConstantProvider.c(712),
                Note = StringResources.a(39458),
                Choices = new Choix[] {
                    new Choix {
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(39872),
                        answerText = StringResources.a(39903)
                    },
                    new Choix {
                        ChoiceId = (FieldFlags)ConstantProvider.c(5),
                        title = StringResources.a(39935),
                        answerText = StringResources.a(39935)
                    },
                    new Choix {
                        ChoiceId = (FieldFlags)ConstantProvider.c(7),
                        title = StringResources.a(39917),
                        answerText = StringResources.a(39917)
                    }
                }
            };
        }

        /// <summary>
        /// Shared by the labeled, answer-detail and summary questions. The single choice always
        /// gets minf e(17); maxf is e(28) only when the state's int value equals c(350), otherwise
        /// e(25). Example: CreateSummaryQuestion2 passes (EState)c(350), so it takes the e(28)
        /// branch, while CreateAddressQuestion passes c(348) and takes whichever branch its int
        /// value selects against c(350).
        /// </summary>
        private static Question CreateDetailedQuestion(EState state, RecordState kind, string text, string note, string hint) {
            return new Question {
                Text = text,
                Hint = hint,
                Kind = kind,
                State = state,
                Note = note,
                Choices = new Choix[] {
                    new Choix {
                        fields = new ChoiceField[] {
                            (ChoiceField)ConstantProvider.c(2)
                        },
                        minf = ConstantProvider.e(17),
                        maxf = (((int)state == ConstantProvider.c(350)) ? ConstantProvider.e(28) : ConstantProvider.e(25)),
                        answerText = StringResources.a(4524)
                    }
                }
            };
        }

        /// <summary>
        /// Fixes the kind to c(326) and the hint to a(39832), so the three callers below supply
        /// only a state, a text and a note.
        /// </summary>
        private static Question CreateLabeledQuestion(EState state, string text, string note) {
            return FormFactory.CreateDetailedQuestion(state, (RecordState)ConstantProvider.c(326), text, note, StringResources.a(39832));
        }

        public static Question CreateContactQuestion2() {
            return FormFactory.CreateLabeledQuestion((EState)ConstantProvider.c(324), StringResources.a(39797), StringResources.a(39721));
        }

        public static Question CreateAddressQuestion() {
            return FormFactory.CreateLabeledQuestion((EState)ConstantProvider.c(348), StringResources.a(39126), StringResources.a(39041));
        }

        public static Question CreatePhoneQuestion() {
            return FormFactory.CreateLabeledQuestion((EState)ConstantProvider.c(370), StringResources.a(39087), StringResources.a(39011));
        }

        /// <summary>
        /// Needs a non-null report, since GetFieldText is called on it straight away. A missing
        /// field text becomes an empty string before formatting, so the text reads with an empty
        /// slot where the report value would go; the note is a(39398) with the label appended
        /// directly, without a format string.
        /// </summary>
        private static Question CreateAnswerDetailQuestion(ProjectReport report, EState state, string label) {
            string text = report.GetFieldText((RecordState)ConstantProvider.c(135)) ?? "";
            string text2 = string.Format(StringResources.a(38920), text, label);
            return FormFactory.CreateDetailedQuestion(state, (RecordState)ConstantProvider.c(248), text2, StringResources.a(39398) + label, StringResources.a(39832));
        }

        /// <summary>
        /// Both this method and CreateFollowUpQuestion go through the answer-detail builder,
        /// differing only in state and label.
        /// </summary>
        public static Question CreateReplyQuestion(ProjectReport report) {
            return FormFactory.CreateAnswerDetailQuestion(report, (EState)ConstantProvider.c(335), StringResources.a(26302));
        }

        public static Question CreateFollowUpQuestion(ProjectReport report) {
            return FormFactory.CreateAnswerDetailQuestion(report, (EState)ConstantProvider.c(333), StringResources.a(39304));
        }

        /// <summary>
        /// Passes state c(350), which is the value CreateDetailedQuestion compares against, so this
        /// question gets maxf e(28) instead of e(25).
        /// </summary>
        public static Question CreateSummaryQuestion2() {
            return FormFactory.CreateDetailedQuestion((EState)ConstantProvider.c(350), (RecordState)ConstantProvider.c(248), StringResources.a(39311), StringResources.a(39274), StringResources.a(39186));
        }

        /// <summary>
        /// Delegates to CreateRangeForm with its own state, kind and two strings;
        /// CreateSignatureQuestion calls the same builder with other values.
        /// </summary>
        public static Question CreateFooterQuestion() {
            return FormFactory.CreateRangeForm((EState)ConstantProvider.c(349), (RecordState)ConstantProvider.c(104), StringResources.a(38546), StringResources.a(38580));
        }

        /// <summary>
        /// Shares Kind c(340) and the choice title a(38482) with the comment, validated and note
        /// questions; here the choice also carries Info text and the e(29)/e(30) bounds.
        /// </summary>
        public static Question CreateRatingQuestion2() {
            return new Question {
                Text = StringResources.a(38439),
                Kind = (RecordState)ConstantProvider.c(340),
                State = (EState)ConstantProvider.c(367),
                Note = StringResources.a(38454),
                Choices = new Choix[] {
                    new Choix {
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(38482),
                        Info = StringResources.a(19350),
                        minf = ConstantProvider.e(29),
                        maxf = ConstantProvider.e(30),
                        fields = new ChoiceField[] {
                            (ChoiceField)ConstantProvider.c(2)
                        },
                        answerText = StringResources.a(4524)
                    }
                }
            };
        }

        /// <summary>
        /// Unlike the rating question, the choice sets no minf/maxf here and carries a labelPDF
        /// string instead.
        /// </summary>
        public static Question CreateCommentQuestion() {
            return new Question {
                Text = StringResources.a(38897),
                Kind = (RecordState)ConstantProvider.c(340),
                State = (EState)ConstantProvider.c(356),
                Note = StringResources.a(38786),
                Choices = new Choix[] {
                    new Choix {
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(38482),
                        fields = new ChoiceField[] {
                            (ChoiceField)ConstantProvider.c(2)
                        },
                        answerText = StringResources.a(4524),
                        labelPDF = StringResources.a(18638)
                    }
                }
            };
        }

        /// <summary>
        /// Builds the question first and then sets the bounds of the choice from the report, so a
        /// non-null report is required.
        /// </summary>
        public static Question CreateValidatedQuestion(ProjectReport report) {
            Question question = new Question {
                State = (EState)ConstantProvider.c(346),
                Kind = (RecordState)ConstantProvider.c(340),
                Text = StringResources.a(37951),
                Hint = StringResources.a(38819),
                Note = StringResources.a(37909),
                Choices = new Choix[] {
                    new Choix {
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(38482),
                        fields = new ChoiceField[] {
                            (ChoiceField)ConstantProvider.c(2)
                        },
                        answerText = StringResources.a(4524),
                        labelPDF = StringResources.a(38839)
                    }
                }
            };

            // The field kind read from the report decides the bounds: if it matches one of the two
            // flags placed in the kinds array, the choice gets minf e(31) and maxf e(30);
            // otherwise only minf is set, to DefaultMinimum, and maxf keeps whatever value the
            // Choix already had.
            FieldFlags kind = report.GetFieldKind((RecordState)ConstantProvider.c(210));
            // Sized by one constant with two slots filled; the slots not assigned keep the enum's
            // default value and are still passed to IsOneOf as part of the list.
            FieldFlags[] kinds = new FieldFlags[ConstantProvider.c(4)];
            kinds[ConstantProvider.c(1)] = (FieldFlags)ConstantProvider.c(2);
            kinds[ConstantProvider.c(2)] = (FieldFlags)ConstantProvider.c(3);
            if (StateExtensions.IsOneOf<FieldFlags>(kind, kinds)) {
                question.Choices[ConstantProvider.c(1)].minf = ConstantProvider.e(31);
                question.Choices[ConstantProvider.c(1)].maxf = ConstantProvider.e(30);
            } else {
                question.Choices[ConstantProvider.c(1)].minf = FormFactory.DefaultMinimum;
            }
            return question;
        }

        /// <summary>
        /// Every caller gets the same text, hint, note and e(20)/e(32) bounds; only state and kind
        /// come from the arguments.
        /// </summary>
        private static Question CreateNoteQuestion(EState state, RecordState kind) {
            return new Question {
                Text = StringResources.a(38371),
                Hint = StringResources.a(38312),
                Kind = kind,
                State = state,
                Note = StringResources.a(38347),
                Choices = new Choix[] {
                    new Choix {
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(38482),
                        fields = new ChoiceField[] {
                            (ChoiceField)ConstantProvider.c(2)
                        },
                        answerText = StringResources.a(4524),
                        minf = ConstantProvider.e(20),
                        maxf = ConstantProvider.e(32),
                        labelPDF = StringResources.a(38388)
                    }
                }
            };
        }

        public static Question CreateDefaultNoteQuestion() {
            return FormFactory.CreateNoteQuestion((EState)ConstantProvider.c(279), (RecordState)ConstantProvider.c(340));
        }

        /// <summary>
        /// Passes null for the report, so BuildOptionalQuestion leaves the Hint null;
        /// CreateLinkedQuestion passes a report and gets a hint.
        /// </summary>
        public static Question CreateOptionalQuestion() {
            return FormFactory.BuildOptionalQuestion((EState)ConstantProvider.c(368), (RecordState)ConstantProvider.c(322), StringResources.a(37420), StringResources.a(37838), null);
        }

        /// <summary>
        /// Uses the status builder with label a(39304), the same label resource
        /// CreateFollowUpQuestion passes to the answer-detail builder.
        /// </summary>
        public static Question CreateNamedStatusQuestion() {
            return FormFactory.CreateStatusQuestion((EState)ConstantProvider.c(371), StringResources.a(39304));
        }

        /// <summary>
        /// The report must be non-null here for a hint to be filled; its State supplies the hint
        /// text through GetDetailText.
        /// </summary>
        public static Question CreateLinkedQuestion(ProjectReport report) {
            return FormFactory.BuildOptionalQuestion((EState)ConstantProvider.c(347), (RecordState)ConstantProvider.c(322), StringResources.a(37828), StringResources.a(40703), report);
        }

        /// <summary>
        /// Called through OnSelect. It looks up the choice at view.selectedIndex in
        /// view.questionData and compares its ChoiceId with two constants. Example: picking the
        /// choice whose id is c(3) skips the first branch and writes a(15418) into entry c(2); an
        /// id matching neither constant leaves the entry unchanged.
        /// </summary>
        private static void ShowChoiceMessage(QuestionView view, QuestionView.Answer answer) {
            FieldFlags choiceId = view.questionData.Choices[view.selectedIndex].ChoiceId;
            if ((int)choiceId == ConstantProvider.c(2)) {
                // Returns right after writing so the second comparison is not made; both branches
                // target the same entry index, c(2).
                view.SetEntryText(ConstantProvider.c(2), StringResources.a(37874));
                return;
            }
            if ((int)choiceId == ConstantProvider.c(3)) {
                view.SetEntryText(ConstantProvider.c(2), StringResources.a(15418));
            }
        }

        /// <summary>
        /// Two choices, each with a text to type, picked from a list; picking one writes its
        /// default message into the entry (ShowChoiceMessage). A report, when given, is named in
        /// the hint.
        /// </summary>
        private static Question BuildOptionalQuestion(EState state, RecordState kind, string text, string note, ProjectReport report) {
            // Hint is computed from the report only when one is given, so a null report yields a
            // null hint instead of an exception.
            return new Question {
                State = state,
                Kind = kind,
                Text = text,
                Note = note,
                Hint = report == null ? null : report.State.GetDetailText(),
                OnSelect = new Question.NavigationHandler(FormFactory.ShowChoiceMessage),
                Choices = new Choix[] {
                    new Choix {
                        // The choice ids c(2) and c(3) match the two ids that ShowChoiceMessage
                        // tests, so each of the two choices has its own default message; both
                        // choices share the Volt field and answer text a(317) and differ only in
                        // id and title.
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(13081),
                        fields = new ChoiceField[] { ChoiceField.Volt },
                        answerText = StringResources.a(317)
                    },
                    new Choix {
                        ChoiceId = (FieldFlags)ConstantProvider.c(3),
                        title = StringResources.a(8150),
                        fields = new ChoiceField[] { ChoiceField.Volt },
                        answerText = StringResources.a(317)
                    }
                }
            };
        }

        /// <summary>
        /// A yes or no check on the state's record (BuildValidationPage) whose wording is the state's
        /// message (Question.GetText).
        /// </summary>
        private static Question BuildCheckQuestion(EState state, RecordState kind) {
            // Passes null for the three optional arguments of BuildValidationPage, so only the
            // state and kind shape the page.
            return FormFactory.BuildValidationPage(state, kind, null, null, null);
        }

        public static Question CreateCheckQuestion() {
            // Uses the check builder with kind c(322), the same kind the optional, linked and
            // status questions use.
            return FormFactory.BuildCheckQuestion((EState)ConstantProvider.c(280), (RecordState)ConstantProvider.c(322));
        }

        public static Question CreateSignatureQuestion() {
            // Same builder as CreateFooterQuestion, with state c(198), kind c(356) and its own two
            // strings.
            return FormFactory.CreateRangeForm((EState)ConstantProvider.c(198), (RecordState)ConstantProvider.c(356), StringResources.a(36355), StringResources.a(36399));
        }

        /// <summary>
        /// The only choice sets no ChoiceId, title or bounds; it carries just the field list and
        /// answer text a(4524) that several other single-choice questions here also use.
        /// </summary>
        public static Question CreateDateQuestion() {
            return new Question {
                Text = StringResources.a(36803),
                Kind = (RecordState)ConstantProvider.c(346),
                State = (EState)ConstantProvider.c(344),
                Note = StringResources.a(36830),
                Choices = new Choix[] {
                    new Choix {
                        fields = new ChoiceField[] {
                            (ChoiceField)ConstantProvider.c(2)
                        },
                        answerText = StringResources.a(4524)
                    }
                }
            };
        }
    }
}
