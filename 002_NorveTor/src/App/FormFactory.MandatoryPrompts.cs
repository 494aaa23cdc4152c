/*
 * Builds the question pages of a form, each as a new Question object. Every field comes from a
 * numbered lookup: ConstantProvider supplies state, kind, layout and choice ids, and
 * StringResources supplies the texts, some of which are filled in with StringTable config values
 * through string.Format. Most public methods either fill in a Question directly or pass a
 * state/kind pair to one of six private builders, which hold the shared texts and choices. No
 * method keeps state of its own or depends on call order, and each call returns a new object, so a
 * caller can change its result without touching other questions.
 */
using System;
using NorveTor.Internal;

namespace App
{
    /// <summary>
    /// Construit les pages de questions affichées à l'utilisateur.
    /// </summary>
    public partial class FormFactory
    {
        /// <summary>
        /// Builds a two-choice question with a layout. The hint's first placeholder is filled with
        /// ConfigText1 and its second with ConfigText12. The two choices take their ids from
        /// lookups 2 and 3; BuildAltChoicePrompt repeats the same pair, so a change to one choice
        /// list does not reach the other.
        /// </summary>
        public static Question BuildDetailedChoicePrompt()
        {
            return new Question()
            {
                State = (EState)ConstantProvider.Get(593),
                Kind = (RecordState)ConstantProvider.Get(702),
                Layout = (ItemKind)ConstantProvider.Get(3),
                Text = StringResources.Get(135032),
                Hint = string.Format(StringResources.Get(134385), StringTable.ConfigText1, StringTable.ConfigText12),
                Note = StringResources.Get(134647),
                Choices = new Choix[]
                {
                    new Choix() { ChoiceId = (FieldFlags)ConstantProvider.Get(2), title = StringResources.Get(5335), answerText = StringResources.Get(13081) },
                    new Choix() { ChoiceId = (FieldFlags)ConstantProvider.Get(3), title = StringResources.Get(74784), answerText = StringResources.Get(8150) }
                }
            };
        }

        /// <summary>
        /// Same shape as BuildDetailedChoicePrompt with different state, kind and text lookups.
        /// Lookup 702 feeds Kind there and State here; the value is cast to two different enum
        /// types.
        /// </summary>
        public static Question BuildAltChoicePrompt()
        {
            return new Question()
            {
                State = (EState)ConstantProvider.Get(702),
                Kind = (RecordState)ConstantProvider.Get(586),
                Layout = (ItemKind)ConstantProvider.Get(3),
                Text = StringResources.Get(134094),
                Hint = string.Format(StringResources.Get(134002), StringTable.ConfigText1, StringTable.ConfigText12),
                Note = StringResources.Get(134104),
                Choices = new Choix[]
                {
                    new Choix() { ChoiceId = (FieldFlags)ConstantProvider.Get(2), title = StringResources.Get(5335), answerText = StringResources.Get(13081) },
                    new Choix() { ChoiceId = (FieldFlags)ConstantProvider.Get(3), title = StringResources.Get(74784), answerText = StringResources.Get(8150) }
                }
            };
        }

        /// <summary>
        /// Sets only State and Text; Kind, Layout, Hint, Note and Choices keep whatever defaults
        /// Question gives them. The other one-line prompts below follow this pattern.
        /// </summary>
        public static Question CreateStateOnlyPrompt()
        {
            return new Question() { State = (EState)ConstantProvider.Get(696), Text = StringResources.Get(133155) };
        }

        public static Question CreateFormattedPrompt()
        {
            // string.Format throws FormatException if the resource text uses a placeholder index
            // above the number of arguments given. Here only {0} is available, and ConfigText10
            // fills it.
            return new Question() { State = (EState)ConstantProvider.Get(686), Text = string.Format(StringResources.Get(132672), StringTable.ConfigText10) };
        }

        public static Question CreateSimpleTextPrompt()
        {
            return new Question() { State = (EState)ConstantProvider.Get(698), Text = StringResources.Get(132932) };
        }

        /// <summary>
        /// Shared by CreateDefaultStatePrompt and CreateNamedStatePrompt. The argument order fixes
        /// the placeholders: name fills {0}, ConfigText11 {1}, ConfigText10 {2} and ConfigText1
        /// {3}, so reordering them changes the rendered text.
        /// </summary>
        private static Question CreateStatePrompt(EState state, string name)
        {
            return new Question()
            {
                State = state,
                Text = string.Format(StringResources.Get(132283), name, StringTable.ConfigText11, StringTable.ConfigText10, StringTable.ConfigText1)
            };
        }

        public static Question CreateDefaultStatePrompt()
        {
            // Sends its own name text into CreateStatePrompt's {0} slot; the config values are
            // added inside the builder.
            return CreateStatePrompt((EState)ConstantProvider.Get(695), StringResources.Get(132481));
        }

        public static Question CreateFormattedStatePrompt()
        {
            return new Question() { State = (EState)ConstantProvider.Get(700), Text = string.Format(StringResources.Get(132513), StringTable.ConfigText1) };
        }

        public static Question CreateNamedStatePrompt()
        {
            return CreateStatePrompt((EState)ConstantProvider.Get(692), StringResources.Get(131823));
        }

        public static Question CreateStateWithDetailsPrompt()
        {
            // Formats the text with two config values; the hint is a plain resource and is not
            // formatted.
            return new Question()
            {
                State = (EState)ConstantProvider.Get(685),
                Text = string.Format(StringResources.Get(131815), StringTable.ConfigText11, StringTable.ConfigText10),
                Hint = StringResources.Get(131625)
            };
        }

        public static Question CreateTextStatePrompt()
        {
            return new Question() { State = (EState)ConstantProvider.Get(693), Text = StringResources.Get(131970) };
        }

        public static Question CreateLinkedPrompt()
        {
            // The only question in this class that sets Validation, using the value of lookup 2
            // cast to ValidationRule.
            return new Question()
            {
                State = (EState)ConstantProvider.Get(689),
                Text = string.Format(StringResources.Get(131294), StringTable.ConfigText1),
                Hint = StringResources.Get(131135),
                Validation = (ValidationRule)ConstantProvider.Get(2)
            };
        }

        public static Question CreateGreetingPrompt()
        {
            return new Question() { State = (EState)ConstantProvider.Get(754), Text = string.Format(StringResources.Get(139195), StringTable.ConfigText5) };
        }

        public static Question BuildOptionsPrompt()
        {
            // Has no Layout, and each choice uses the same resource key for both title and
            // answerText, unlike the other two-choice prompts, which use separate keys.
            return new Question()
            {
                State = (EState)ConstantProvider.Get(711),
                Kind = (RecordState)ConstantProvider.Get(200),
                Text = StringResources.Get(131420),
                Note = StringResources.Get(163777),
                Choices = new Choix[]
                {
                    new Choix() { ChoiceId = (FieldFlags)ConstantProvider.Get(2), title = StringResources.Get(91910), answerText = StringResources.Get(91910) },
                    new Choix() { ChoiceId = (FieldFlags)ConstantProvider.Get(3), title = StringResources.Get(91966), answerText = StringResources.Get(91966) }
                }
            };
        }

        public static Question CreateHeadlinePrompt()
        {
            return new Question() { State = (EState)ConstantProvider.Get(755), Text = StringResources.Get(163819) };
        }

        public static Question CreateDualFormatPrompt()
        {
            return new Question() { State = (EState)ConstantProvider.Get(756), Text = string.Format(StringResources.Get(162919), StringTable.ConfigText6, StringTable.ConfigText5) };
        }

        public static Question CreateGroupFormattedPrompt()
        {
            return new Question() { State = (EState)ConstantProvider.Get(757), Text = string.Format(StringResources.Get(162503), StringTable.ConfigText5) };
        }

        public static Question CreatePlainPrompt()
        {
            return new Question() { State = (EState)ConstantProvider.Get(758), Text = StringResources.Get(162329) };
        }

        public static Question CreateStatusPrompt()
        {
            return new Question() { State = (EState)ConstantProvider.Get(759), Text = StringResources.Get(161868) };
        }

        public static Question CreateLocalFormattedPrompt()
        {
            // Reading ConfigText5 into a local gives the same text as the inline form used by
            // CreateGroupFormattedPrompt; only the resource key and state differ.
            string value = StringTable.ConfigText5;
            string text = string.Format(StringResources.Get(162302), value);
            return new Question() { State = (EState)ConstantProvider.Get(694), Text = text };
        }

        public static Question CreateFormattedNotice()
        {
            return new Question() { State = (EState)ConstantProvider.Get(760), Text = string.Format(StringResources.Get(162220), StringTable.ConfigText5) };
        }

        public static Question CreateNoticePrompt()
        {
            return new Question() { State = (EState)ConstantProvider.Get(761), Text = StringResources.Get(161290) };
        }

        public static Question CreateAlertPrompt()
        {
            return new Question() { State = (EState)ConstantProvider.Get(762), Text = StringResources.Get(161565) };
        }

        public static Question CreateHeadedFormatPrompt()
        {
            return new Question() { State = (EState)ConstantProvider.Get(763), Text = string.Format(StringResources.Get(160944), StringTable.ConfigText6, StringTable.ConfigText5) };
        }

        public static Question BuildFullChoicePrompt()
        {
            // The only public two-choice prompt marked IsMandatory. Its answer texts reuse keys
            // 13081 and 8150 from the first two prompts, but its titles come from other keys.
            return new Question()
            {
                State = (EState)ConstantProvider.Get(764),
                Kind = (RecordState)ConstantProvider.Get(353),
                Layout = (ItemKind)ConstantProvider.Get(3),
                Text = StringResources.Get(160438),
                Hint = StringResources.Get(161148),
                Note = StringResources.Get(160307),
                IsMandatory = true,
                Choices = new Choix[]
                {
                    new Choix() { ChoiceId = (FieldFlags)ConstantProvider.Get(2), title = StringResources.Get(67408), answerText = StringResources.Get(13081) },
                    new Choix() { ChoiceId = (FieldFlags)ConstantProvider.Get(3), title = StringResources.Get(67412), answerText = StringResources.Get(8150) }
                }
            };
        }

        /// <summary>
        /// Builds the hint in up to four pieces, in this order: the subject formatted into a
        /// resource, an optional segment chosen by state, a fixed segment, and the formatted extra
        /// when one is given. Text, Note and the single choice do not depend on the arguments.
        /// </summary>
        private static Question BuildDetailedMessage(EState state, RecordState kind, string subject, string extra = null)
        {
            string hint = string.Format(StringResources.Get(160728), subject);
            // Compares the state's integer value with the values returned for keys 765 and 766,
            // not with the keys themselves. CreateDetailedMessageB and D pass those same lookups,
            // so they always get this segment. Default, C and E get it only if their lookups
            // return one of the same values.
            if ((int)state == ConstantProvider.Get(765) || (int)state == ConstantProvider.Get(766))
            {
                hint += StringResources.Get(159374);
            }
            hint += StringResources.Get(159276);
            // A null or empty extra adds nothing, so the hint ends with the fixed segment.
            // CreateDetailedMessageC and D pass null.
            if (!string.IsNullOrEmpty(extra))
            {
                hint += string.Format(StringResources.Get(159622), extra);
            }

            return new Question()
            {
                State = state,
                Kind = kind,
                Text = StringResources.Get(159536),
                Hint = hint,
                Note = StringResources.Get(159490),
                IsMandatory = true,
                Choices = new Choix[]
                {
                    new Choix()
                    {
                        // The single choice has one field and a PDF label but no ChoiceId or
                        // title. This differs from the two-choice prompts, which set ids and
                        // titles instead of fields.
                        fields = new ChoiceField[] { (ChoiceField)ConstantProvider.Get(2) },
                        answerText = StringResources.Get(11097),
                        labelPDF = StringResources.Get(158918)
                    }
                }
            };
        }

        public static Question CreateDetailedMessageDefault()
        {
            // Passes key 158908 as the subject; B and E pass the same key as the extra instead, so
            // that text appears in a different position in their hints.
            return BuildDetailedMessage((EState)ConstantProvider.Get(744), (RecordState)ConstantProvider.Get(628), StringResources.Get(158908), StringResources.Get(158902));
        }

        /// <summary>
        /// Every text here is fixed. The Default and B to E wrappers differ only in the state and
        /// kind they pass, so editing a text here changes all five questions.
        /// </summary>
        private static Question BuildActionPrompt(EState state, RecordState kind)
        {
            return new Question()
            {
                State = state,
                Kind = kind,
                Text = StringResources.Get(158881),
                Hint = StringResources.Get(159127),
                Note = StringResources.Get(159214),
                IsMandatory = true,
                Choices = new Choix[]
                {
                    new Choix()
                    {
                        // The answer text key 11097 is shared with BuildDetailedMessage and
                        // BuildChoicePromptOne; the PDF label key is specific to this builder.
                        fields = new ChoiceField[] { (ChoiceField)ConstantProvider.Get(2) },
                        answerText = StringResources.Get(11097),
                        labelPDF = StringResources.Get(158754)
                    }
                }
            };
        }

        public static Question CreateActionPromptDefault()
        {
            return BuildActionPrompt((EState)ConstantProvider.Get(745), (RecordState)ConstantProvider.Get(626));
        }

        /// <summary>
        /// Used only by CreateChoicePromptDefault and CreateChoicePromptB; it has no C, D or E
        /// wrapper.
        /// </summary>
        private static Question BuildChoicePromptOne(EState state, RecordState kind)
        {
            return new Question()
            {
                State = state,
                Kind = kind,
                Text = StringResources.Get(157840),
                Hint = StringResources.Get(157878),
                Note = StringResources.Get(157930),
                IsMandatory = true,
                Choices = new Choix[]
                {
                    new Choix()
                    {
                        fields = new ChoiceField[] { (ChoiceField)ConstantProvider.Get(2) },
                        answerText = StringResources.Get(11097),
                        labelPDF = StringResources.Get(158511)
                    }
                }
            };
        }

        public static Question CreateChoicePromptDefault()
        {
            return BuildChoicePromptOne((EState)ConstantProvider.Get(767), (RecordState)ConstantProvider.Get(588));
        }

        /// <summary>
        /// Its answer text key 157431 is shared with BuildPrefixedPrompt, so those two questions
        /// show the same answer while keeping different PDF labels.
        /// </summary>
        private static Question BuildSelectionPrompt(EState state, RecordState kind)
        {
            return new Question()
            {
                State = state,
                Kind = kind,
                Text = StringResources.Get(156935),
                Hint = StringResources.Get(157366),
                Note = StringResources.Get(157376),
                IsMandatory = true,
                Choices = new Choix[]
                {
                    new Choix()
                    {
                        fields = new ChoiceField[] { (ChoiceField)ConstantProvider.Get(2) },
                        answerText = StringResources.Get(157431),
                        labelPDF = StringResources.Get(157422)
                    }
                }
            };
        }

        public static Question CreateSelectionPromptDefault()
        {
            return BuildSelectionPrompt((EState)ConstantProvider.Get(768), (RecordState)ConstantProvider.Get(589));
        }

        /// <summary>
        /// Ensures the reference starts with the prefix resource before it is put into the hint.
        /// With prefix P, "123" becomes "P123", and "P123" stays unchanged rather than becoming
        /// "PP123". An empty reference ends up as the prefix alone. A null reference throws at
        /// StartsWith, so callers must pass a string.
        /// </summary>
        private static Question BuildPrefixedPrompt(EState state, RecordState kind, string reference)
        {
            // The comparison uses the current culture, so whether a given reference counts as
            // already prefixed can depend on the culture of the running thread.
            if (!reference.StartsWith(StringResources.Get(156376), StringComparison.CurrentCulture))
            {
                reference = string.Concat(StringResources.Get(156376), reference);
            }

            return new Question()
            {
                State = state,
                Kind = kind,
                Text = StringResources.Get(156355),
                Hint = string.Format(StringResources.Get(156318), reference),
                Note = StringResources.Get(156382),
                IsMandatory = true,
                Choices = new Choix[]
                {
                    new Choix()
                    {
                        fields = new ChoiceField[] { (ChoiceField)ConstantProvider.Get(2) },
                        answerText = StringResources.Get(157431),
                        labelPDF = StringResources.Get(156077)
                    }
                }
            };
        }

        /// <summary>
        /// Forwards reference unchanged; the prefixing and its null behaviour belong to
        /// BuildPrefixedPrompt.
        /// </summary>
        public static Question CreatePrefixedPrompt(string reference)
        {
            return BuildPrefixedPrompt((EState)ConstantProvider.Get(769), (RecordState)ConstantProvider.Get(590), reference);
        }

        public static Question CreateDetailedMessageB()
        {
            // State lookup 765 is one of the two that turn on the optional hint segment, and an
            // extra is given, so this hint has all four pieces.
            return BuildDetailedMessage((EState)ConstantProvider.Get(765), (RecordState)ConstantProvider.Get(639), StringResources.Get(156015), StringResources.Get(158908));
        }

        public static Question CreateActionPromptB()
        {
            return BuildActionPrompt((EState)ConstantProvider.Get(770), (RecordState)ConstantProvider.Get(668));
        }

        public static Question CreateChoicePromptB()
        {
            return BuildChoicePromptOne((EState)ConstantProvider.Get(771), (RecordState)ConstantProvider.Get(691));
        }

        public static Question CreateSelectionPromptB()
        {
            return BuildSelectionPrompt((EState)ConstantProvider.Get(772), (RecordState)ConstantProvider.Get(704));
        }

        public static Question CreatePrefixedPromptB(string reference)
        {
            return BuildPrefixedPrompt((EState)ConstantProvider.Get(773), (RecordState)ConstantProvider.Get(774), reference);
        }

        public static Question CreateDetailedMessageC()
        {
            // The extra is null, so the hint stops after the fixed segment. The optional segment
            // depends on whether lookup 775 matches one of the two values tested in
            // BuildDetailedMessage.
            return BuildDetailedMessage((EState)ConstantProvider.Get(775), (RecordState)ConstantProvider.Get(776), StringResources.Get(156015), null);
        }

        public static Question CreateActionPromptC()
        {
            return BuildActionPrompt((EState)ConstantProvider.Get(777), (RecordState)ConstantProvider.Get(778));
        }

        public static Question CreateSelectionPromptC()
        {
            return BuildSelectionPrompt((EState)ConstantProvider.Get(779), (RecordState)ConstantProvider.Get(780));
        }

        public static Question CreatePrefixedPromptC(string reference)
        {
            return BuildPrefixedPrompt((EState)ConstantProvider.Get(781), (RecordState)ConstantProvider.Get(782), reference);
        }

        public static Question CreateDetailedMessageD()
        {
            // State lookup 766 turns on the optional segment; with no extra, the hint has three
            // pieces.
            return BuildDetailedMessage((EState)ConstantProvider.Get(766), (RecordState)ConstantProvider.Get(783), StringResources.Get(156015), null);
        }

        public static Question CreateActionPromptD()
        {
            return BuildActionPrompt((EState)ConstantProvider.Get(784), (RecordState)ConstantProvider.Get(785));
        }

        public static Question CreateSelectionPromptD()
        {
            return BuildSelectionPrompt((EState)ConstantProvider.Get(786), (RecordState)ConstantProvider.Get(787));
        }

        public static Question CreatePrefixedPromptD(string reference)
        {
            return BuildPrefixedPrompt((EState)ConstantProvider.Get(788), (RecordState)ConstantProvider.Get(789), reference);
        }

        public static Question CreateDetailedMessageE()
        {
            // Passes the same subject and extra keys as CreateDetailedMessageB, but a different
            // state lookup. That lookup decides whether the optional segment appears.
            return BuildDetailedMessage((EState)ConstantProvider.Get(790), (RecordState)ConstantProvider.Get(791), StringResources.Get(156015), StringResources.Get(158908));
        }

        public static Question CreateActionPromptE()
        {
            return BuildActionPrompt((EState)ConstantProvider.Get(792), (RecordState)ConstantProvider.Get(793));
        }

        public static Question CreateSelectionPromptE()
        {
            return BuildSelectionPrompt((EState)ConstantProvider.Get(794), (RecordState)ConstantProvider.Get(795));
        }

        public static Question CreatePrefixedPromptE(string reference)
        {
            // Last prefixed wrapper. Like the B, C and D ones, it passes reference through
            // unchanged.
            return BuildPrefixedPrompt((EState)ConstantProvider.Get(796), (RecordState)ConstantProvider.Get(705), reference);
        }
    }
}
