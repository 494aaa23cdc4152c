/*
 * Builds the question objects of a form and maps each question's State to the text shown for it.
 * Static factories return Question instances preset with a State from ConstantProvider.c and a
 * Text from StringResources.a. Choix carries the per-answer limits, input slots and labels, with
 * defaults set in its constructor. GetText is the entry point for display text: it picks one of
 * four private lookups by the step's order, and most of them switch on State relative to
 * ConstantProvider.c(43), giving an empty string for any state they do not list. FindChoice and
 * UpdateLabels walk Choices with a start index and stride taken from ConstantProvider, so both
 * depend on those values matching the array layout.
 */
using System;
using System.ComponentModel;
using System.Threading;
namespace App
{
    public partial class FormFactory
    {
        /// <summary>
        /// Static and writable, and read by every Choix constructor, so changing it affects only
        /// choices built afterwards; choices that already exist keep the minf they were given.
        /// </summary>
        public static float DefaultScoreMin = ConstantProvider.e(39);
        public static float DefaultMinimum = ConstantProvider.e(40);
        /// <summary>
        /// Builds the one factory question that has a choice: a single Choix with one input slot
        /// set, plus visibility, mandatory flag, hint and note. The other factories below set only
        /// State and Text.
        /// </summary>
        public static FormFactory.Question CreateBlankQuestion() {
            FormFactory.Question result = new FormFactory.Question();
            // The int from ConstantProvider is cast straight to the enum; C# does not check that
            // the value names a member, so an out-of-range constant still compiles and runs.
            result.State = (NorveTor.Internal.EState)ConstantProvider.c(890);
            result.Text = StringResources.a(152921);
            result.Kind = (RecordState)ConstantProvider.c(891);
            // The array length and the slot index both come from ConstantProvider; the slots not
            // written keep the enum default 0, which ChoiceField does not name.
            FormFactory.ChoiceField[] fields = new FormFactory.ChoiceField[ConstantProvider.c(2)];
            // Casting ConstantProvider.c(4) to ChoiceField gives Puissance only if it returns 4;
            // any other int is kept as an unnamed ChoiceField value.
            fields[ConstantProvider.c(1)] = (FormFactory.ChoiceField)ConstantProvider.c(4);
            FormFactory.Choix[] choices = new FormFactory.Choix[ConstantProvider.c(2)];
            // The object initializer runs after the Choix constructor, so the answerRequired set
            // here replaces the constructor's default, while min, max, minf, maxf and
            // allowMultiple keep the constructor's values and ChoiceId stays at its default.
            choices[ConstantProvider.c(1)] = new FormFactory.Choix
            {
                answerText = StringResources.a(317),
                labelPDF = StringResources.a(317),
                fields = fields,
                answerRequired = ConstantProvider.c(1) != 0
            };
            // Assigns the choice array built above; it has ConstantProvider.c(2) slots, and only
            // the slot at c(1) holds a Choix.
            result.Choices = choices;
            // Both flags are ints from ConstantProvider turned into bools by comparing with zero,
            // so they are true exactly when the constant is non-zero.
            result.IsVisible = ConstantProvider.c(1) != 0;
            // This overwrites the value of IsMandatory, which Question leaves at its default
            // false.
            result.IsMandatory = ConstantProvider.c(2) != 0;
            // Hint and Note come from StringResources; GetText never reads these fields, since its
            // GetHint branch builds its own string from State.
            result.Hint = StringResources.a(153057);
            result.Note = StringResources.a(153076);
            return result;
        }
        /// <summary>
        /// Sets only State and Text; Choices stays null, so FindChoice on the result returns null
        /// while UpdateLabels would throw when it reads the array's length.
        /// </summary>
        public static FormFactory.Question CreateIntroQuestion() {
            return new FormFactory.Question
            {
                State = (NorveTor.Internal.EState)ConstantProvider.c(892),
                Text = StringResources.a(152946)
            };
        }
        /// <summary>
        /// Same shape as CreateIntroQuestion, with the state from ConstantProvider.c(893) and its
        /// own resource text.
        /// </summary>
        public static FormFactory.Question CreateConsentQuestion() {
            return new FormFactory.Question
            {
                State = (NorveTor.Internal.EState)ConstantProvider.c(893),
                Text = StringResources.a(152868)
            };
        }
        /// <summary>
        /// Same shape as CreateIntroQuestion, with the state from ConstantProvider.c(894); only
        /// State and Text are set.
        /// </summary>
        public static FormFactory.Question CreateContactQuestion() {
            return new FormFactory.Question
            {
                State = (NorveTor.Internal.EState)ConstantProvider.c(894),
                Text = StringResources.a(152215)
            };
        }
        /// <summary>
        /// Same shape as CreateIntroQuestion, with the state from ConstantProvider.c(895); Choices,
        /// Hint and Note stay null.
        /// </summary>
        public static FormFactory.Question CreatePaymentQuestion() {
            return new FormFactory.Question
            {
                State = (NorveTor.Internal.EState)ConstantProvider.c(895),
                Text = StringResources.a(152179)
            };
        }
        /// <summary>
        /// Same shape as CreateIntroQuestion, with the state from ConstantProvider.c(896) and its
        /// own resource text.
        /// </summary>
        public static FormFactory.Question CreateReviewQuestion() {
            return new FormFactory.Question
            {
                State = (NorveTor.Internal.EState)ConstantProvider.c(896),
                Text = StringResources.a(152100)
            };
        }
        /// <summary>
        /// Same shape as CreateIntroQuestion, with the state from ConstantProvider.c(897) and its
        /// own resource text.
        /// </summary>
        public static FormFactory.Question CreateSummaryQuestion() {
            return new FormFactory.Question
            {
                State = (NorveTor.Internal.EState)ConstantProvider.c(897),
                Text = StringResources.a(152497)
            };
        }
        /// <summary>
        /// Same shape as CreateIntroQuestion, with the state from ConstantProvider.c(898) and its
        /// own resource text.
        /// </summary>
        public static FormFactory.Question CreateFeedbackQuestion() {
            return new FormFactory.Question
            {
                State = (NorveTor.Internal.EState)ConstantProvider.c(898),
                Text = StringResources.a(152324)
            };
        }
        /// <summary>
        /// Same shape as CreateIntroQuestion, with the state from ConstantProvider.c(899) and its
        /// own resource text.
        /// </summary>
        public static FormFactory.Question CreateExitQuestion() {
            return new FormFactory.Question
            {
                State = (NorveTor.Internal.EState)ConstantProvider.c(899),
                Text = StringResources.a(151703)
            };
        }
        /// <summary>
        /// Same shape as CreateIntroQuestion, with the state from ConstantProvider.c(900) and its
        /// own resource text.
        /// </summary>
        public static FormFactory.Question CreateThanksQuestion() {
            return new FormFactory.Question
            {
                State = (NorveTor.Internal.EState)ConstantProvider.c(900),
                Text = StringResources.a(151576)
            };
        }
        /// <summary>
        /// The question of a page state that has no builder of its own (QuestionView.Create): the
        /// state alone, so the page shows the state's messages (GetText) and records nothing.
        /// </summary>
        public static FormFactory.Question CreateStatePage(NorveTor.Internal.EState state) {
            return new FormFactory.Question
            {
                State = state
            };
        }
        /// <summary>
        /// How a question lays out its choices (QuestionView.BuildLayout), by the values the
        /// builders take from ConstantProvider: c(1) a picker (the default), c(2) switches of which
        /// several may be on, c(3) and c(5) switches of which one may be on, c(5) being also the
        /// catalogue list of MarqueListPage for the questions without choices, and c(0) a list,
        /// shown on DiagnosticQuestionPage (RecapPage reopens c(174) there).
        /// </summary>
        public enum ItemKind
        {
            /// <summary>
            /// The values are explicit and 3 is skipped, so casting 3 to ItemKind gives a value
            /// with no member name.
            /// </summary>
            multipleChoix = 0,
            listetext = 1,
            listenumerique = 2,
            listeimg = 4,
            listElementTravaux = 5
        }
        /// <summary>
        /// The kind of one input of a choice (QuestionView.CreateInput and ReadChoiceFields): 0 a
        /// whole number and c(2) a decimal, both on the numeric keyboard, then three kinds of text;
        /// c(0) marks an unused slot, which getNbFields leaves out.
        /// </summary>
        public enum ChoiceField
        {
            /// <summary>
            /// There are no members for 0 or 1, so default(ChoiceField), the value in every array
            /// slot not written, has no name.
            /// </summary>
            Volt = 2,
            Maps = 3,
            Puissance = 4
        }
        /// <summary>
        /// The check a question asks for, c(1) to c(4). Builders set it; nothing reads it.
        /// </summary>
        public enum ValidationRule
        {
        }
        /// <summary>
        /// One answer of a question: its key for lookup, numeric limits as ints and floats, the
        /// input kinds it asks for, its texts, and a change event. The constructor sets the limits
        /// and flags; callers fill in the rest.
        /// </summary>
        public class Choix
        {
            /// <summary>
            /// The key FindChoice compares against. Nothing here keeps it unique, and when two
            /// choices share an id, the one FindChoice reaches first is returned.
            /// </summary>
            public FieldFlags ChoiceId;

            /// <summary>
            /// The int bounds min and max and the float bounds minf and maxf are kept separately,
            /// so a caller reads whichever pair matches the input kind; the constructor sets all
            /// four.
            /// </summary>
            public int min;

            public int max;

            public float minf;

            public float maxf;

            /// <summary>
            /// Null after the constructor; getNbFields reads its Length, so fields must be set
            /// before that call.
            /// </summary>
            public FormFactory.ChoiceField[] fields;

            public string placeHolder;

            public string answerText;

            /// <summary>
            /// UpdateLabels fills this from title only while it is null, so a label set here or by
            /// a builder is never overwritten.
            /// </summary>
            public string labelPDF;

            /// <summary>
            /// A callback that takes the entry control; this class only stores it, and callers
            /// decide when to run it.
            /// </summary>
            public Action<NorveTor.Xaml.MyEntry> selectionAction;

            public string buttonImage;

            public bool allowMultiple;

            public bool answerRequired;

            public bool isNegativeValue;

            /// <summary>
            /// The backing delegate of PropertyChanged. The constructor seeds it with an empty
            /// handler, so it starts non-null and can be invoked without a null check.
            /// </summary>
            private PropertyChangedEventHandler propertyChanged;

            public string title {
                get;set;
            }
            public string Info {
                get;set;
            }
            /// <summary>
            /// Maps emptiness to 1 for a null or empty Info and 0 otherwise, then compares that
            /// with ConstantProvider.c(1), so which case counts as visible follows from that
            /// constant.
            /// </summary>
            public bool InfoVisible => (string.IsNullOrEmpty(Info) ? 1 : 0) == ConstantProvider.c(1);
            /// <summary>
            /// Hand-written event accessors that change the delegate without a lock: each reads the
            /// current delegate, builds the new combined or reduced one, and swaps it in only if no
            /// other thread changed the field in between.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged {
                add { PropertyChangedEventHandler current = propertyChanged; PropertyChangedEventHandler previous;
                    do {
                        previous = current;
                        PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(previous, value);
                        // CompareExchange returns the field's value from before the attempt. When
                        // that equals previous the swap happened and the loop ends; otherwise
                        // current holds the newer delegate and the combine is redone on top of it,
                        // so no concurrent subscription is lost.
                        current = Interlocked.CompareExchange(ref propertyChanged, combined, previous);
                    } while ((object)current != previous);
                }
                remove { PropertyChangedEventHandler current = propertyChanged; PropertyChangedEventHandler previous;
                    do {
                        previous = current;
                        // Delegate.Remove returns its first argument unchanged when the handler is
                        // not attached, so removing an unknown handler still ends after one
                        // successful exchange and leaves the list as it was.
                        PropertyChangedEventHandler reduced = (PropertyChangedEventHandler)Delegate.Remove(previous, value);
                        current = Interlocked.CompareExchange(ref propertyChanged, reduced, previous);
                    } while ((object)current != previous);
                }
            }
            /// <summary>
            /// Defaults for every new choice: both bound pairs, and the two flags from
            /// ConstantProvider compared with zero. Object initializers at the call site run after
            /// this and can override any of them.
            /// </summary>
            public Choix() {
                this.min = ConstantProvider.c(2);
                this.max = ConstantProvider.c(901);
                // Copies the static default at construction time; the choice keeps this number
                // even if DefaultScoreMin changes later.
                this.minf = FormFactory.DefaultScoreMin;
                this.maxf = ConstantProvider.e(41);
                this.allowMultiple = ConstantProvider.c(2) != 0;
                this.answerRequired = ConstantProvider.c(2) != 0;
                // A no-op handler that stays in the invocation list, so raising the event always
                // has at least this one target.
                PropertyChangedEventHandler handler = new PropertyChangedEventHandler((object sender, PropertyChangedEventArgs e) => {});
                propertyChanged = handler;
            }
            /// <summary>
            /// Counts the input slots in use: it starts from the full array length and subtracts
            /// for each visited slot marked as unused. It throws when fields is null.
            /// </summary>
            public int getNbFields() {
                int count = fields.Length;
                FormFactory.ChoiceField[] array = fields;
                // The start index and stride both come from ConstantProvider; only the slots this
                // loop reaches are checked, and any other slot counts as used.
                for (int i = ConstantProvider.c(1); i < array.Length; i += ConstantProvider.c(2))
                {
                    // The enum is compared as an int against ConstantProvider.c(0), so a slot left
                    // at its default 0 counts as unused only if that constant is 0.
                    if ((int)array[i] == ConstantProvider.c(0))
                    {
                        // Subtracts ConstantProvider.c(2) per unused slot, the same constant used
                        // as the stride, so the count falls by one stride step for each empty slot
                        // found.
                        count -= ConstantProvider.c(2);
                    }
                }
                return count;
            }
        }
        /// <summary>
        /// A form question: its State drives all the text lookups below, Kind and Layout drive how
        /// it is shown, Choices holds its answers, and two handler fields let the page react to a
        /// selection and to submission.
        /// </summary>
        public class Question : IEquatable<FormFactory.Question>
        {
            /// <summary>
            /// Called with the page and the answer chosen; the answer is passed by value, so the
            /// handler cannot replace it.
            /// </summary>
            public delegate void NavigationHandler(QuestionView view, QuestionView.Answer answer);

            /// <summary>
            /// The answer is passed by ref, so a handler can replace the caller's Answer, while the
            /// report and the state are given for context.
            /// </summary>
            public delegate void ResultHandler(ProjectReport report, ref QuestionView.Answer answer, NorveTor.Internal.EState state);

            /// <summary>
            /// The key of every text lookup in this class and the only field Equals compares.
            /// </summary>
            public NorveTor.Internal.EState State;

            public RecordState Kind;

            public string Text;

            public string Hint;

            public string Subtitle;

            public FormFactory.Choix[] Choices;

            public string Note;

            /// <summary>
            /// Backing field of Index; the property adds no checks, so any int, including a
            /// negative one, is stored as given.
            /// </summary>
            private int index;

            public FormFactory.ItemKind Layout;

            /// <summary>
            /// Set by a field initializer that runs before the constructor body; an object
            /// initializer such as the one in CreateBlankQuestion runs later and overrides it.
            /// </summary>
            public bool IsVisible = ConstantProvider.c(2) != 0;

            public bool IsReadOnly;

            public bool IsMandatory;

            public FormFactory.ValidationRule Validation;

            /// <summary>
            /// OnSelect and OnSubmit are null unless a caller assigns them, so code that invokes
            /// them must check first.
            /// </summary>
            public FormFactory.Question.NavigationHandler OnSelect;

            public FormFactory.Question.ResultHandler OnSubmit;

            public int Index {
                get {
                    return this.index;
                }
                set {
                    this.index = value;
                }
            }
            /// <summary>
            /// Returns the first choice, in loop order, whose ChoiceId equals id, or null when none
            /// matches. A null Choices also gives null here, unlike UpdateLabels, which would
            /// throw.
            /// </summary>
            public FormFactory.Choix FindChoice(FieldFlags id) {
                FormFactory.Choix[] array = this.Choices;
                // This guard lets questions from the single-text factories, which never set
                // Choices, be searched without an exception.
                if (array == null)
                {
                    return null;
                }
                // Same start index and stride as getNbFields, both from ConstantProvider, so
                // choices at indexes the loop skips are never found.
                for (int i = ConstantProvider.c(1); i < array.Length; i += ConstantProvider.c(2))
                {
                    FormFactory.Choix choix = array[i];
                    // The FieldFlags values are compared with ==, so an exact match of the whole
                    // value is needed.
                    if (choix.ChoiceId == id)
                    {
                        // The first match ends the search; a second choice with the same id is
                        // never reached.
                        return choix;
                    }
                }
                return null;
            }
            /// <summary>
            /// Gives each visited choice a labelPDF built from its title when it has none, leaving
            /// existing labels alone. Choices must not be null, because its Length is read with no
            /// guard.
            /// </summary>
            public void UpdateLabels(bool applyTransform = false) {
                FormFactory.Choix[] array = this.Choices;
                // Visits the same indexes as FindChoice, so a choice this loop skips keeps a null
                // label.
                for (int i = ConstantProvider.c(1); i < array.Length; i += ConstantProvider.c(2))
                {
                    FormFactory.Choix choix = array[i];
                    // Only a null label is rebuilt; an empty string counts as set and is kept, so
                    // calling this twice changes nothing the second time.
                    if (choix.labelPDF == null)
                    {
                        // The optional transform wraps the generated text before the final
                        // StripMarkup step. The order matters because StripMarkup always runs last on
                        // whatever text comes out.
                        string text = applyTransform ? Helpers.LowercaseFirst(choix.title) : choix.title;
                        choix.labelPDF = Helpers.StripMarkup(text);
                    }
                }
            }
            /// <summary>
            /// Picks the text for a step: it subtracts ConstantProvider.c(5) from step.GetOrder()
            /// and uses the difference. For example, an order of c(5)+2 gives 2 and runs
            /// GetHelpMessage with step.Session; an order of c(5)+3 or anything outside 0, 1, 2 and
            /// 4 falls through to an empty string.
            /// </summary>
            public string GetText(QuestionStep step, StateTracker tracker = null) {
                // step is dereferenced at once, so a null step throws before any lookup.
                switch (step.GetOrder() - ConstantProvider.c(5))
                {
                    case 0:
                        return GetStateMessage(step.Session, tracker);
                    case 1:
                        return GetDefaultMessage();
                    case 2:
                        return GetHelpMessage(step.Session);
                    case 4:
                        return GetHint(step.Session);
                }
                // The empty string is the "no text" answer for unknown offsets, and the private
                // lookups use the same value for states they do not list.
                return "";
            }
            /// <summary>
            /// Maps State to one of several resource strings by its offset from
            /// ConstantProvider.c(43); a few offset groups share one string. For example, a state
            /// whose int value is c(43)+108 gives offset 108 and the resource at 152015.
            /// </summary>
            private string GetStateMessage(ProjectReport report, StateTracker tracker) {
                NorveTor.Internal.EState eState = this.State;
                // The same offset base is used by GetHelpMessage and GetHint, so a given state has
                // the same offset in all three lookups.
                switch ((int)eState - ConstantProvider.c(43))
                {
                    case 109:
                    case 110:
                    case 111:
                    case 112:
                    case 113:
                    case 114:
                        // Offsets 109 to 114 share this resource, which is also what GetHint
                        // returns for offset 0.
                        return StringResources.a(152022);
                    case 108:
                        return StringResources.a(152015);
                    case 5:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 46:
                    case 76:
                    case 77:
                    case 78:
                    case 79:
                    case 80:
                    case 81:
                    case 82:
                    case 83:
                    case 84:
                    case 85:
                    case 86:
                    case 87:
                    case 88:
                    case 89:
                    case 90:
                    case 701:
                    case 702:
                    case 703:
                    case 704:
                        // The only branch here that reads report: it formats the label text and
                        // the hint of report.State into the template. The other branches never
                        // dereference report, so a null report fails only for these offsets.
                        return string.Format(StringResources.a(152004), report.State.GetLabelText(), report.State.Hint);
                    case 38:
                    case 755:
                    case 758:
                    case 759:
                        // A group of four offsets, including ones far apart such as 38 and 759,
                        // all map to one resource string.
                        return StringResources.a(152041);
                    case 91:
                    case 92:
                    case 93:
                    case 94:
                    case 95:
                    case 96:
                    case 97:
                    case 98:
                    case 99:
                    case 191:
                    case 197:
                    case 220:
                    case 280:
                    case 281:
                    case 282:
                    case 283:
                    case 288:
                    case 290:
                    case 352:
                    case 353:
                    case 354:
                    case 355:
                    case 356:
                    case 357:
                    case 359:
                    case 360:
                    case 361:
                    case 399:
                    case 404:
                    case 405:
                    case 406:
                    case 407:
                    case 408:
                    case 409:
                    case 410:
                    case 411:
                    case 495:
                    case 496:
                    case 497:
                    case 498:
                    case 499:
                    case 500:
                    case 501:
                    case 502:
                    case 503:
                    case 504:
                    case 505:
                    case 506:
                    case 507:
                    case 508:
                    case 509:
                    case 510:
                    case 511:
                    case 512:
                    case 513:
                    case 514:
                    case 515:
                    case 516:
                    case 517:
                    case 518:
                    case 519:
                    case 520:
                    case 521:
                    case 522:
                    case 523:
                    case 524:
                    case 525:
                    case 526:
                    case 527:
                    case 528:
                    case 529:
                    case 530:
                    case 531:
                    case 532:
                    case 533:
                    case 534:
                    case 535:
                    case 536:
                    case 537:
                    case 538:
                    case 539:
                    case 540:
                    case 541:
                    case 542:
                    case 543:
                    case 544:
                    case 545:
                    case 546:
                    case 547:
                    case 548:
                    case 549:
                    case 550:
                    case 551:
                    case 552:
                    case 553:
                    case 554:
                    case 557:
                    case 558:
                    case 562:
                    case 563:
                    case 566:
                    case 574:
                    case 575:
                    case 578:
                    case 585:
                    case 742:
                    case 745:
                    case 746:
                    case 747:
                    case 748:
                    case 749:
                        // This resource string is also used by GetHelpMessage, but the two lookups
                        // list different offsets for it, so a state can get it from one lookup and
                        // not from the other.
                        return StringResources.a(151952);
                    case 0:
                    case 1:
                    case 39:
                    case 40:
                    case 42:
                    case 43:
                    case 44:
                    case 45:
                    case 47:
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                    case 56:
                    case 57:
                    case 58:
                    case 59:
                    case 60:
                    case 61:
                    case 62:
                    case 63:
                    case 64:
                    case 65:
                    case 66:
                    case 67:
                    case 68:
                    case 69:
                    case 70:
                    case 71:
                    case 72:
                    case 73:
                    case 74:
                    case 75:
                    case 132:
                    case 412:
                    case 413:
                    case 414:
                    case 415:
                    case 416:
                    case 417:
                    case 418:
                    case 419:
                    case 420:
                    case 421:
                    case 422:
                    case 423:
                    case 424:
                    case 425:
                    case 426:
                    case 427:
                    case 428:
                    case 429:
                    case 430:
                    case 431:
                    case 432:
                    case 433:
                    case 434:
                    case 435:
                    case 436:
                    case 437:
                    case 438:
                    case 439:
                    case 440:
                    case 441:
                    case 442:
                    case 443:
                    case 444:
                    case 445:
                    case 446:
                    case 447:
                    case 448:
                    case 449:
                    case 450:
                    case 451:
                    case 452:
                    case 453:
                    case 466:
                    case 565:
                    case 567:
                    case 568:
                    case 569:
                    case 570:
                    case 571:
                    case 572:
                    case 573:
                    case 576:
                    case 577:
                    case 579:
                    case 580:
                    case 581:
                    case 582:
                    case 583:
                    case 584:
                    case 736:
                    case 740:
                    case 756:
                        // Offsets 0 and 1 belong to this group, so the state equal to
                        // ConstantProvider.c(43) and the one just above it get this text as their
                        // state message.
                        return StringResources.a(151941);
                    case 100:
                    case 101:
                    case 103:
                    case 105:
                    case 106:
                    case 107:
                    case 240:
                    case 241:
                    case 242:
                    case 244:
                    case 245:
                    case 246:
                    case 247:
                    case 248:
                    case 249:
                    case 250:
                    case 251:
                    case 254:
                    case 255:
                    case 256:
                    case 257:
                    case 454:
                    case 455:
                    case 456:
                    case 457:
                    case 458:
                    case 459:
                    case 460:
                    case 461:
                    case 462:
                    case 463:
                    case 464:
                    case 465:
                    case 467:
                    case 468:
                    case 469:
                    case 470:
                    case 471:
                    case 472:
                    case 473:
                    case 474:
                    case 475:
                    case 476:
                    case 477:
                    case 478:
                    case 479:
                    case 480:
                    case 481:
                    case 482:
                    case 483:
                    case 484:
                    case 485:
                    case 486:
                    case 487:
                    case 488:
                    case 489:
                    case 490:
                    case 491:
                    case 492:
                    case 493:
                    case 494:
                    case 556:
                    case 559:
                    case 560:
                    case 561:
                    case 564:
                    case 693:
                    case 737:
                    case 738:
                    case 741:
                    case 750:
                        // Another large group sharing one string; moving an offset between groups
                        // changes only which resource is shown.
                        return StringResources.a(151975);
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 403:
                        // Offsets 34 to 37 and 403 also appear together in GetHelpMessage, where
                        // they get a different resource.
                        return StringResources.a(151875);
                    case 555:
                    case 614:
                    case 615:
                    case 616:
                    case 617:
                    case 618:
                    case 619:
                    case 620:
                    case 621:
                    case 622:
                    case 623:
                    case 624:
                    case 625:
                    case 626:
                    case 627:
                    case 628:
                    case 629:
                    case 630:
                    case 631:
                    case 632:
                    case 633:
                    case 634:
                    case 635:
                    case 666:
                    case 667:
                    case 668:
                    case 669:
                    case 670:
                    case 671:
                    case 672:
                    case 683:
                    case 685:
                    case 686:
                    case 687:
                    case 688:
                    case 689:
                    case 690:
                    case 691:
                    case 692:
                    case 752:
                        // This group and the next cover most offsets from 614 to 682; 673 to 682
                        // and 636 to 665 go to the next resource.
                        return StringResources.a(151926);
                    case 636:
                    case 637:
                    case 638:
                    case 639:
                    case 640:
                    case 641:
                    case 642:
                    case 643:
                    case 644:
                    case 645:
                    case 646:
                    case 647:
                    case 648:
                    case 649:
                    case 650:
                    case 651:
                    case 652:
                    case 653:
                    case 654:
                    case 655:
                    case 656:
                    case 657:
                    case 658:
                    case 659:
                    case 660:
                    case 661:
                    case 662:
                    case 663:
                    case 664:
                    case 665:
                    case 673:
                    case 674:
                    case 675:
                    case 676:
                    case 677:
                    case 678:
                    case 679:
                    case 680:
                    case 681:
                    case 682:
                        // The last listed group; any offset not named in the cases above ends at
                        // the empty string below.
                        return StringResources.a(151833);
                }
                // Unlisted states, including any value below ConstantProvider.c(43) because its
                // offset is negative, give no text.
                return "";
            }
            /// <summary>
            /// Uses range and equality tests on the raw state value instead of a switch. States
            /// above ConstantProvider.c(268) and those at or below it are checked against different
            /// sets of constants, and anything unmatched gives an empty string.
            /// </summary>
            private string GetDefaultMessage() {
                int state = (int)this.State;
                // The boundary state c(268) itself goes to the lower branch, where it is one of
                // the values matched.
                if (state > ConstantProvider.c(268))
                {
                    // The uint cast turns a two-sided range test into one comparison: a state
                    // below c(171) gives a negative difference, which becomes a huge unsigned
                    // value. For example, a state one below c(171) gives -1, which as uint is
                    // 4294967295 and fails the test.
                    if ((uint)(state - ConstantProvider.c(171)) <= (uint)ConstantProvider.c(4) || state == ConstantProvider.c(174))
                    {
                        return StringResources.a(152022);
                    }
                    // An equality test on the raw state value rather than on an offset from c(43),
                    // unlike the switches of the other lookups.
                    if (state == ConstantProvider.c(48))
                    {
                        return StringResources.a(56272);
                    }
                    return "";
                }
                // Matches c(268) exactly or any state from c(43) to c(43)+c(7), using the same
                // unsigned trick; a state below c(43) wraps around and fails.
                if (state == ConstantProvider.c(268) || (uint)(state - ConstantProvider.c(43)) <= (uint)ConstantProvider.c(7))
                {
                    return StringResources.a(56272);
                }
                // States at or below c(268) outside the matched set give no text.
                return "";
            }
            /// <summary>
            /// Second switch on the offset from ConstantProvider.c(43), with its own groups and
            /// strings. Only the format cases read report, through GetDetailText of its State.
            /// </summary>
            private string GetHelpMessage(ProjectReport report) {
                NorveTor.Internal.EState eState = this.State;
                // Same base as GetStateMessage, so an offset means the same state here; for
                // example, offset 5 gets the formatted label here in GetStateMessage but the
                // 151813 resource in this method.
                switch ((int)eState - ConstantProvider.c(43))
                {
                    case 5:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 46:
                    case 76:
                    case 77:
                    case 78:
                    case 79:
                    case 80:
                    case 81:
                    case 82:
                    case 83:
                    case 84:
                    case 85:
                    case 86:
                    case 87:
                    case 88:
                    case 89:
                    case 90:
                    case 108:
                    case 109:
                    case 110:
                    case 111:
                    case 112:
                    case 113:
                    case 114:
                    case 118:
                    case 119:
                    case 120:
                    case 121:
                    case 122:
                    case 123:
                    case 141:
                    case 142:
                    case 154:
                    case 156:
                    case 157:
                    case 158:
                    case 159:
                    case 160:
                    case 161:
                    case 162:
                    case 163:
                    case 164:
                    case 165:
                    case 185:
                    case 186:
                    case 187:
                    case 188:
                    case 224:
                    case 308:
                    case 309:
                    case 337:
                    case 338:
                    case 339:
                    case 340:
                    case 398:
                    case 603:
                    case 694:
                    case 695:
                    case 696:
                    case 701:
                    case 702:
                    case 703:
                    case 704:
                    case 743:
                    case 744:
                        // A large group sharing one help string; offsets 108 to 114 are here as
                        // well, though GetStateMessage splits them into two strings.
                        return StringResources.a(151813);
                    case 0:
                    case 115:
                    case 116:
                    case 117:
                    case 166:
                    case 499:
                    case 500:
                    case 754:
                        // Offset 0, the state equal to c(43), gets this help text, while GetHint
                        // gives that state a different string.
                        return StringResources.a(151840);
                    case 124:
                    case 125:
                    case 126:
                    case 127:
                    case 128:
                    case 129:
                    case 130:
                    case 131:
                    case 133:
                    case 134:
                    case 135:
                    case 136:
                    case 137:
                    case 138:
                    case 139:
                    case 189:
                    case 190:
                    case 697:
                    case 698:
                        return StringResources.a(151251);
                    case 1:
                    case 41:
                    case 42:
                    case 43:
                    case 44:
                    case 45:
                    case 47:
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 54:
                    case 57:
                    case 61:
                    case 73:
                    case 74:
                    case 167:
                    case 168:
                    case 169:
                    case 170:
                    case 171:
                    case 172:
                    case 173:
                    case 174:
                    case 175:
                    case 176:
                    case 177:
                    case 178:
                    case 179:
                    case 180:
                    case 181:
                    case 182:
                    case 183:
                    case 184:
                    case 321:
                    case 326:
                    case 349:
                    case 565:
                    case 586:
                    case 587:
                    case 588:
                    case 589:
                    case 590:
                    case 591:
                    case 592:
                    case 593:
                    case 594:
                    case 595:
                    case 596:
                    case 599:
                    case 600:
                    case 601:
                        // This resource is also the one GetDefaultMessage returns, but the states
                        // that reach it here are listed separately and may not match the ones
                        // chosen there.
                        return StringResources.a(56272);
                    case 143:
                    case 144:
                    case 145:
                    case 146:
                    case 147:
                    case 148:
                    case 149:
                    case 150:
                    case 151:
                    case 152:
                    case 153:
                    case 155:
                    case 277:
                    case 278:
                    case 279:
                    case 609:
                    case 699:
                    case 700:
                        return StringResources.a(151246);
                    case 91:
                    case 92:
                    case 93:
                    case 94:
                    case 191:
                    case 192:
                    case 193:
                    case 194:
                    case 195:
                    case 196:
                    case 197:
                    case 198:
                    case 199:
                    case 220:
                    case 221:
                    case 222:
                    case 223:
                    case 225:
                    case 226:
                    case 227:
                    case 228:
                    case 229:
                    case 230:
                    case 231:
                    case 232:
                    case 233:
                    case 234:
                    case 235:
                    case 236:
                    case 237:
                    case 238:
                    case 239:
                    case 280:
                    case 281:
                    case 282:
                    case 283:
                    case 284:
                    case 285:
                    case 286:
                    case 287:
                    case 288:
                    case 289:
                    case 290:
                    case 291:
                    case 292:
                    case 293:
                    case 294:
                    case 295:
                    case 296:
                    case 297:
                    case 298:
                    case 299:
                    case 318:
                    case 319:
                    case 320:
                    case 327:
                    case 328:
                    case 329:
                    case 330:
                    case 350:
                    case 351:
                    case 352:
                    case 353:
                    case 354:
                    case 355:
                    case 356:
                    case 357:
                    case 358:
                    case 359:
                    case 360:
                    case 361:
                    case 362:
                    case 363:
                    case 364:
                    case 365:
                    case 366:
                    case 367:
                    case 368:
                    case 369:
                    case 370:
                    case 371:
                    case 372:
                    case 373:
                    case 374:
                    case 378:
                    case 379:
                    case 380:
                    case 381:
                    case 382:
                    case 383:
                    case 384:
                    case 385:
                    case 386:
                    case 387:
                    case 388:
                    case 389:
                    case 390:
                    case 399:
                    case 402:
                    case 519:
                    case 520:
                    case 602:
                    case 608:
                    case 610:
                    case 611:
                    case 612:
                    case 613:
                    case 705:
                        // Shares its resource with one group of GetStateMessage, through different
                        // offsets.
                        return StringResources.a(151952);
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 101:
                    case 103:
                    case 105:
                    case 106:
                    case 240:
                    case 241:
                    case 242:
                    case 243:
                    case 244:
                    case 245:
                    case 246:
                    case 247:
                    case 248:
                    case 249:
                    case 251:
                    case 252:
                    case 253:
                    case 254:
                    case 256:
                    case 257:
                    case 258:
                    case 259:
                    case 300:
                    case 301:
                    case 302:
                    case 303:
                    case 304:
                    case 305:
                    case 306:
                    case 307:
                    case 310:
                    case 311:
                    case 312:
                    case 313:
                    case 314:
                    case 315:
                    case 316:
                    case 317:
                    case 403:
                    case 455:
                    case 708:
                    case 709:
                    case 760:
                    case 761:
                        // Offsets 34 to 37 and 403 get this help text; GetStateMessage gives the
                        // same offsets another string.
                        return StringResources.a(151280);
                    case 275:
                    case 276:
                    case 331:
                    case 332:
                    case 333:
                    case 335:
                    case 336:
                    case 707:
                    case 713:
                    case 757:
                        // Formats report.State.GetDetailText() into the template, so these offsets
                        // need a non-null report whose State is set.
                        return string.Format(StringResources.a(151192), report.State.GetDetailText());
                    case 260:
                        // The only offset with this resource, which comes from a lower part of the
                        // resource table than the others here.
                        return StringResources.a(82391);
                    case 140:
                    case 261:
                    case 262:
                    case 263:
                    case 264:
                    case 265:
                    case 266:
                    case 267:
                    case 268:
                    case 269:
                    case 270:
                    case 271:
                    case 272:
                    case 273:
                    case 274:
                    case 323:
                    case 324:
                    case 325:
                    case 344:
                    case 345:
                    case 346:
                    case 347:
                    case 348:
                    case 597:
                    case 598:
                        // Also holds offset 140, set apart from the 261 to 274 run that makes up
                        // most of the group.
                        return StringResources.a(151191);
                    case 400:
                    case 401:
                    case 710:
                    case 711:
                        // Two small offsets and two high ones share this string.
                        return StringResources.a(151180);
                    case 712:
                        return StringResources.a(151219);
                    case 341:
                    case 342:
                    case 343:
                    case 706:
                    case 714:
                    case 731:
                        // The final group; unlisted offsets fall through to the empty string
                        // below.
                        return StringResources.a(151210);
                }
                return "";
            }
            /// <summary>
            /// Gives text only to the one state equal to ConstantProvider.c(43), offset 0 in the
            /// other lookups. report is taken for symmetry with the other lookups and is not
            /// dereferenced.
            /// </summary>
            private string GetHint(ProjectReport report) {
                NorveTor.Internal.EState eState = this.State;
                // Exact equality, so even the state just above c(43) gets the empty string.
                if ((int)eState != ConstantProvider.c(43))
                {
                    return "";
                }
                return StringResources.a(152022);
            }
            /// <summary>
            /// Two questions are equal exactly when their States match, so questions with different
            /// text, choices or handlers but the same State count as equal.
            /// </summary>
            public bool Equals(FormFactory.Question other) {
                if (other == null)
                {
                    // The result for null is ConstantProvider.c(1) != 0, which does not depend on
                    // this instance.
                    return ConstantProvider.c(1) != 0;
                }
                // Compares the enum values directly; no other field takes part.
                return this.State == other.State;
            }
            /// <summary>
            /// Field initializers such as the one for IsVisible run before this empty body, so a
            /// new Question already has those values.
            /// </summary>
            public Question() {}
        }
    }
}
