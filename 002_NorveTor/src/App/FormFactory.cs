/*
 * Builds fully populated Question objects for a form, one static method per question. Each method
 * fills State, Kind, an optional Layout, Text, an optional Hint, Note, and a fixed set of Choix
 * entries. The enum values come from ConstantProvider and the display strings from
 * StringResources. Several public methods are thin wrappers that pass fixed arguments to a private
 * builder (CreateQuestion, CreateTitledQuestion, CreateMultiChoiceQuestion, CreateListQuestion).
 * Two methods take a Session or ProjectReport and format text read from it into titles or the
 * question text. The object initializers create a new Question and Choices array on every call,
 * and the shown builders read no fields, so their call order does not matter.
 */
using System.Collections.Generic;
using NorveTor.Internal;

namespace App
{
    public partial class FormFactory
    {
        /// <summary>
        /// Builds two choices whose titles each embed the session caption through string.Format.
        /// The session must not be null, since GetCaptionText is called on it while the choices are
        /// built. GetCaptionText is called once per choice rather than once per question.
        /// </summary>
        public static Question CreateTwoChoiceQuestion(Session session) =>
            new Question
            {
                State = (EState)ConstantProvider.c(68),
                Kind = (RecordState)ConstantProvider.c(234),
                Layout = (ItemKind)ConstantProvider.c(3),
                Text = StringResources.a(746),
                Note = StringResources.a(1506),
                Choices = new[]{
                    new Choix{
                        // This entry and the next reuse the id, title template and answer
                        // resources of the first and third entries of CreateFourChoiceQuestion, so
                        // changing the wording in one form without the other makes the two forms
                        // differ.
                        ChoiceId = (FieldFlags)ConstantProvider.c(7),
                        title = string.Format(StringResources.a(1433), session.GetCaptionText()),
                        answerText = StringResources.a(1354)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(11),
                        title = string.Format(StringResources.a(1396), session.GetCaptionText()),
                        answerText = StringResources.a(710)
                    }
                }
            };
        /// <summary>
        /// Shares Kind, Text and Note with CreateTwoChoiceQuestion but uses a different State and
        /// Layout. It adds two more choices, so GetCaptionText is called three times.
        /// </summary>
        public static Question CreateFourChoiceQuestion(Session session) =>
            new Question
            {
                State = (EState)ConstantProvider.c(17),
                Kind = (RecordState)ConstantProvider.c(234),
                Layout = (ItemKind)ConstantProvider.c(0),
                Text = StringResources.a(746),
                Note = StringResources.a(1506),
                Choices = new[]{
                    new Choix{
                        // The choice ids come from ConstantProvider arguments 7, 8, 11 and 14 in
                        // that order. The last entry's title is a plain resource with no caption
                        // formatted in, so it needs nothing from the session.
                        ChoiceId = (FieldFlags)ConstantProvider.c(7),
                        title = string.Format(StringResources.a(1433), session.GetCaptionText()),
                        answerText = StringResources.a(1354)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(8),
                        title = string.Format(StringResources.a(654), session.GetCaptionText()),
                        answerText = StringResources.a(611)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(11),
                        title = string.Format(StringResources.a(1396), session.GetCaptionText()),
                        answerText = StringResources.a(710)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(14),
                        title = StringResources.a(535),
                        answerText = StringResources.a(863)
                    }
                }
            };
        /// <summary>
        /// Needs no context, because all three choices take fixed resources. Their ids come from
        /// consecutive ConstantProvider arguments 2, 3 and 4.
        /// </summary>
        public static Question CreateThreeChoiceQuestion() =>
            new Question
            {
                State = (EState)ConstantProvider.c(29),
                Kind = (RecordState)ConstantProvider.c(217),
                Layout = (ItemKind)ConstantProvider.c(0),
                Text = StringResources.a(212),
                Note = StringResources.a(143),
                Choices = new[]{
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(891),
                        answerText = StringResources.a(878)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(3),
                        title = StringResources.a(870),
                        answerText = StringResources.a(779)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(4),
                        title = StringResources.a(769),
                        answerText = StringResources.a(800)
                    }
                }
            };
        /// <summary>
        /// Delegates to BuildConfirmation with one state and four strings. The last two arguments
        /// are the same resource index, so both positions receive the same text.
        /// </summary>
        public static Question CreateDefaultQuestion() =>
            BuildConfirmation((EState)ConstantProvider.c(284), StringResources.a(183), StringResources.a(99), StringResources.a(22), StringResources.a(22));
        /// <summary>
        /// Builds a single free-entry choice. It sets fields, max and labelPDF but no ChoiceId,
        /// title or Layout, so those keep whatever value Question and Choix give them on
        /// construction.
        /// </summary>
        public static Question CreateFieldQuestion() =>
            new Question
            {
                State = (EState)ConstantProvider.c(285),
                Kind = (RecordState)ConstantProvider.c(498),
                Text = StringResources.a(496),
                Note = StringResources.a(41),
                Choices = new[]{
                    new Choix{
                        // new ChoiceField[1] is a one-element array whose element is ChoiceField's
                        // default value, not a value from ConstantProvider.
                        fields = new ChoiceField[1],
                        max = ConstantProvider.c(251),
                        answerText = StringResources.a(479),
                        labelPDF = StringResources.a(470)
                    }
                }
            };
        /// <summary>
        /// Like CreateFieldQuestion, this builds a single-choice entry, but this one carries a
        /// ChoiceId and both a lower and an upper bound.
        /// </summary>
        public static Question CreateRangeQuestion() =>
            new Question
            {
                State = (EState)ConstantProvider.c(269),
                Kind = (RecordState)ConstantProvider.c(68),
                Text = StringResources.a(347),
                Note = StringResources.a(416),
                Choices = new[]{
                    new Choix{
                        // min and max both come from ConstantProvider, and nothing here compares
                        // them. The pair must therefore be kept consistent by hand whenever either
                        // argument changes.
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        fields = new ChoiceField[1],
                        min = ConstantProvider.c(215),
                        max = ConstantProvider.c(116),
                        answerText = StringResources.a(4524)
                    }
                }
            };
        /// <summary>
        /// A two-choice question that also sets Hint, which the two- and four-choice session
        /// questions leave unset.
        /// </summary>
        public static Question CreateInfoQuestion() =>
            new Question
            {
                State = (EState)ConstantProvider.c(438),
                Kind = (RecordState)ConstantProvider.c(29),
                Layout = (ItemKind)ConstantProvider.c(3),
                Text = StringResources.a(32504),
                Hint = StringResources.a(32406),
                Note = StringResources.a(32726),
                Choices = new[]{
                    new Choix{
                        // The second choice's title and answer resources are used by no other
                        // question in this class.
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(292),
                        answerText = StringResources.a(13081)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(3),
                        title = StringResources.a(32469),
                        answerText = StringResources.a(8150)
                    }
                }
            };
        /// <summary>
        /// The bounds go into minf and maxf and come from ConstantProvider.e rather than c, unlike
        /// the other bounded questions. The answer resource is the same one CreateRangeQuestion
        /// uses.
        /// </summary>
        public static Question CreateMinMaxQuestion() =>
            new Question
            {
                State = (EState)ConstantProvider.c(271),
                Kind = (RecordState)ConstantProvider.c(604),
                Text = StringResources.a(31961),
                Hint = StringResources.a(32751),
                Note = StringResources.a(32765),
                Choices = new[]{
                    new Choix{
                        // The single field element is cast from a ConstantProvider value, whereas
                        // new ChoiceField[1] elsewhere holds the default.
                        fields = new [] {(ChoiceField)ConstantProvider.c(2)},
                        minf = ConstantProvider.e(17),
                        maxf = ConstantProvider.e(12),
                        answerText = StringResources.a(4524)
                    }
                }
            };
        /// <summary>
        /// Each of the two choices also carries a labelPDF string next to its title and answer
        /// text.
        /// </summary>
        public static Question CreateLabelledQuestion() =>
            new Question
            {
                State = (EState)ConstantProvider.c(76),
                Kind = (RecordState)ConstantProvider.c(289),
                Layout = (ItemKind)ConstantProvider.c(3),
                Text = StringResources.a(31895),
                Hint = StringResources.a(31811),
                Note = StringResources.a(31744),
                Choices = new[]{
                    new Choix{
                        // This answer text resource is also passed as the hint argument by
                        // CreateDefaultListQuestion.
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(31790),
                        answerText = StringResources.a(16373),
                        labelPDF = StringResources.a(32192)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(3),
                        title = StringResources.a(32132),
                        answerText = StringResources.a(15446),
                        labelPDF = StringResources.a(32166)
                    }
                }
            };
        /// <summary>
        /// Only the state, kind, text and note vary here. Layout, Hint and the four choices are
        /// fixed inside CreateQuestion.
        /// </summary>
        public static Question CreateSimpleQuestion() =>
            CreateQuestion((EState)ConstantProvider.c(77), (RecordState)ConstantProvider.c(294), StringResources.a(32031), StringResources.a(32049));
        /// <summary>
        /// Shared builder behind CreateSimpleQuestion. Every question built through it gets the
        /// same Layout, Hint and four choices, so edits here change all of them.
        /// </summary>
        private static Question CreateQuestion(EState state, RecordState kind, string text, string note) =>
            new Question
            {
                State = state,
                Kind = kind,
                Layout = (ItemKind)ConstantProvider.c(0),
                Text = text,
                Hint = StringResources.a(32035),
                Note = note,
                Choices = new[]{
                    new Choix{
                        // The choice ids use ConstantProvider arguments 2, 3, 5 and 7, the same
                        // first four ids as CreateMultiChoiceQuestion, but with separate title and
                        // answer resources.
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(31417),
                        answerText = StringResources.a(31413)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(3),
                        title = StringResources.a(31407),
                        answerText = StringResources.a(31304)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(5),
                        title = StringResources.a(31297),
                        answerText = StringResources.a(31329)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(7),
                        title = StringResources.a(31263),
                        answerText = StringResources.a(31236)
                    }
                }
            };
        /// <summary>
        /// Delegates to BuildWarningQuestion, passing empty literals for three of its string
        /// arguments and a resource for the last one.
        /// </summary>
        public static Question CreateDefaultTextQuestion() =>
            BuildWarningQuestion((EState)ConstantProvider.c(293), (RecordState)ConstantProvider.c(613), "", "", "", StringResources.a(30975));
        /// <summary>
        /// Reads two texts from the report, then formats them into the question text as arguments 0
        /// and 1 of the template, so swapping first and second swaps where they appear. The report
        /// must not be null, because GetFieldText is called on it before anything is built.
        /// </summary>
        public static Question CreateContextualQuestion(ProjectReport report)
        {
            string first = report.GetFieldText((RecordState)ConstantProvider.c(68));
            string second = report.GetFieldText((RecordState)ConstantProvider.c(518));
            // A null result from either GetFieldText call is formatted by string.Format as an
            // empty string rather than throwing.
            return new Question
            {
                State = (EState)ConstantProvider.c(299),
                Kind = (RecordState)ConstantProvider.c(13),
                Layout = (ItemKind)ConstantProvider.c(3),
                Text = string.Format(StringResources.a(30897), first, second),
                Note = StringResources.a(30736),
                Choices = new[]{
                    new Choix{
                        // The first choice uses one resource for both title and answer text, while
                        // the second uses two different ones.
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(30797),
                        answerText = StringResources.a(30797)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(3),
                        title = StringResources.a(30789),
                        answerText = StringResources.a(30820)
                    }
                }
            };
        }
        /// <summary>
        /// Single-choice builder behind CreateDefaultTitledQuestion. The note argument is not
        /// stored as-is but formatted into a template before it becomes Note.
        /// </summary>
        private static Question CreateTitledQuestion(EState state, RecordState kind, string text, string note) =>
            new Question
            {
                State = state,
                Kind = kind,
                Text = text,
                Note = string.Format(StringResources.a(30778), note),
                Choices = new[]{
                    new Choix{
                        // Builds one default-valued field, with min from ConstantProvider argument
                        // 1 and max from argument 215.
                        fields = new ChoiceField[1],
                        min = ConstantProvider.c(1),
                        max = ConstantProvider.c(215),
                        answerText = StringResources.a(317)
                    }
                }
            };
        /// <summary>
        /// Passes a resource as the note, which CreateTitledQuestion then wraps in its note
        /// template.
        /// </summary>
        public static Question CreateDefaultTitledQuestion() =>
            CreateTitledQuestion((EState)ConstantProvider.c(296), (RecordState)ConstantProvider.c(614), StringResources.a(30772), StringResources.a(31229));
        /// <summary>
        /// Builds seven choices, each using a single resource for both title and answerText, so the
        /// two are equal for every entry.
        /// </summary>
        private static Question CreateMultiChoiceQuestion(EState state, RecordState kind, string text, string note) =>
            new Question
            {
                State = state,
                Kind = kind,
                Text = text,
                Note = note,
                Choices = new[]{
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(2),
                        title = StringResources.a(31223),
                        answerText = StringResources.a(31223)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(3),
                        title = StringResources.a(31208),
                        answerText = StringResources.a(31208)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(5),
                        title = StringResources.a(31213),
                        answerText = StringResources.a(31213)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(7),
                        title = StringResources.a(31206),
                        answerText = StringResources.a(31206)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(8),
                        title = StringResources.a(31131),
                        answerText = StringResources.a(31131)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(11),
                        title = StringResources.a(31132),
                        answerText = StringResources.a(31132)
                    },
                    new Choix{
                        ChoiceId = (FieldFlags)ConstantProvider.c(13),
                        title = StringResources.a(31121),
                        answerText = StringResources.a(31121)
                    }
                }
            };
        /// <summary>
        /// Wrapper over CreateMultiChoiceQuestion that chooses only the state, kind, text and note.
        /// </summary>
        public static Question CreateDefaultMultiChoiceQuestion() =>
            CreateMultiChoiceQuestion((EState)ConstantProvider.c(87), (RecordState)ConstantProvider.c(284), StringResources.a(31114), StringResources.a(31164));
        /// <summary>
        /// Builds a variable-length choice list of four fixed choices, each with an Info string.
        /// When withExtraChoice is true, an extra choice is placed first. For example, false gives
        /// four choices with ids from arguments 2, 3, 5 and 7. True gives five choices, with the
        /// argument-8 choice at index 0 and the others shifted up by one.
        /// </summary>
        private static Question CreateListQuestion(EState state, RecordState kind, string text, string hint, string note, bool withExtraChoice)
        {
            // A List is used so the optional choice can be added conditionally before the list is
            // turned into the Choices array.
            List<Choix> choices = new List<Choix>();
            // The extra choice must be added before the fixed ones, because insertion order
            // becomes the order of the resulting Choices array.
            if (withExtraChoice)
            {
                // The extra choice has no Info. Its answer text reuses the resource that
                // CreateQuestion uses for its first choice's answer.
                choices.Add(new Choix{
                    ChoiceId = (FieldFlags)ConstantProvider.c(8),
                    title = StringResources.a(31139),
                    answerText = StringResources.a(31413)
                });
            }
            choices.Add(new Choix{
                ChoiceId = (FieldFlags)ConstantProvider.c(2),
                title = StringResources.a(31049),
                answerText = StringResources.a(31103),
                Info = StringResources.a(31083)
            });
            choices.Add(new Choix{
                ChoiceId = (FieldFlags)ConstantProvider.c(3),
                title = StringResources.a(30215),
                answerText = StringResources.a(30250),
                Info = StringResources.a(30247)
            });
            choices.Add(new Choix{
                ChoiceId = (FieldFlags)ConstantProvider.c(5),
                title = StringResources.a(30637),
                answerText = StringResources.a(30544),
                Info = StringResources.a(30541)
            });
            // This choice uses the same resource for title and answer text, unlike the three
            // before it.
            choices.Add(new Choix{
                ChoiceId = (FieldFlags)ConstantProvider.c(7),
                title = StringResources.a(30437),
                answerText = StringResources.a(30437),
                Info = StringResources.a(30344)
            });
            // Hint and Note are both wrapped in format templates, so the hint and note arguments
            // appear inside fixed text rather than on their own. A null argument there is
            // formatted as an empty string.
            return new Question
            {
                State = state,
                Kind = kind,
                Text = text,
                Hint = string.Format(StringResources.a(30522), hint),
                Note = string.Format(StringResources.a(29939), note),
                Choices = choices.ToArray()
            };
        }
        /// <summary>
        /// Passes false, so the default list has no extra choice and exactly four entries. Its hint
        /// argument is the resource CreateLabelledQuestion uses as its first choice's answer text.
        /// </summary>
        public static Question CreateDefaultListQuestion() =>
            CreateListQuestion((EState)ConstantProvider.c(18), (RecordState)ConstantProvider.c(285), StringResources.a(29922), StringResources.a(16373), StringResources.a(29877), false);
    }
}
