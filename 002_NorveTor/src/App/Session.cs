/*
 * Holds a record's label, hint and three flag values, and turns the current Mode and Options into
 * display texts and permissions. Mode is used as a single selected value. ParseMode sets it from a
 * key string, and the text getters compare it against c(7), c(8), c(11) and against offsets from
 * c(2) to pick a resource string, most of them through a loop that switches on a state number.
 * Options is used as a bit set. ApplyOptions fills it from a fuel string, and
 * BuildFlagDescription, CanSave, CanEdit, CanDelete and the Requires methods test its bits with
 * HasFlag. The text getters only reflect input after ParseMode or the Mode setter has run, and
 * Clone copies all five fields shallowly.
 */
namespace App
{
    public class Session
    {
        private string label;

        private string hint;

        /// <summary>
        /// Read as a bit set: every reader tests single bits with HasFlag, so several flags can be
        /// set at once. ApplyOptions replaces the whole value rather than adding a bit.
        /// </summary>
        private FieldFlags options;

        private FieldFlags defaultMode;

        /// <summary>
        /// Read as one selected value rather than a bit set: the text getters compare it with ==,
        /// &gt; and &lt;= and by offset from c(2), and ParseMode writes exactly one constant into
        /// it.
        /// </summary>
        private FieldFlags mode;

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        public string Hint
        {
            get { return hint; }
            set { hint = value; }
        }

        /// <summary>
        /// Setting this directly bypasses ApplyOptions, so any bit combination can be stored, and
        /// BuildFlagDescription then lists a piece for each flag it checks.
        /// </summary>
        public FieldFlags Options
        {
            get { return options; }
            set { options = value; }
        }

        public FieldFlags DefaultMode
        {
            get { return defaultMode; }
            set { defaultMode = value; }
        }

        public FieldFlags Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        /// <summary>
        /// Leaves every field at its default, which is null for the strings and zero for the flags,
        /// until the setters, ParseMode or ApplyOptions run.
        /// </summary>
        public Session()
        {
        }

        /// <summary>
        /// Maps Mode to a status resource string through a dispatch loop. Each pass XORs state with
        /// c(228), subtracts 90 and runs the matching case. A case either returns a text or stores
        /// a new state for the next pass, and any result outside 0 to 4 resets state to the seed
        /// c(2). The loop ends only through a return.
        /// </summary>
        public string GetStatusText()
        {
            // Mode is read once into current, so every pass of the loop works on the value present
            // when the call began.
            FieldFlags current = this.Mode;
            int state = ConstantProvider.c(2);
            while (true)
            {
                state ^= ConstantProvider.c(228);
                switch (state - 90)
                {
                    case 0:
                        // When this case runs, modes above c(7) are settled here: c(8) and c(11)
                        // get their own keys, and any other mode above c(7) gets a(149078), the
                        // same key used for offset 2 and for case 4.
                        if ((int)current > ConstantProvider.c(7))
                        {
                            if ((int)current == ConstantProvider.c(8))
                            {
                                return StringResources.a(22012);
                            }
                            if ((int)current == ConstantProvider.c(11))
                            {
                                return StringResources.a(21860);
                            }
                            return StringResources.a(149078);
                        }
                        state = 0;
                        break;
                    case 1:
                        // The offset from c(2) picks the text. For example, Mode equal to c(2) + 3
                        // gives offset 3 and returns a(21733). A mode with no matching offset
                        // leaves the inner switch and moves on to state c(12).
                        switch ((int)current - ConstantProvider.c(2))
                        {
                            case 0:
                                return StringResources.a(22144);
                            case 1:
                                return StringResources.a(22022);
                            case 3:
                                return StringResources.a(21733);
                            case 2:
                                return StringResources.a(149078);
                        }
                        state = ConstantProvider.c(12);
                        break;
                    case 2:
                        state = 7;
                        break;
                    case 3:
                        // The exact match on c(7) is kept apart from the range test in case 0,
                        // because > c(7) excludes c(7) itself.
                        if ((int)current == ConstantProvider.c(7))
                        {
                            return StringResources.a(21604);
                        }
                        state = 5;
                        break;
                    case 4:
                        // Returns the shared text without looking at Mode.
                        return StringResources.a(149078);
                    default:
                        // An unknown state restarts from the seed, so the next XOR runs against
                        // that same value again.
                        state = ConstantProvider.c(2);
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same dispatch shape as GetStatusText, with seed c(3), XOR value c(313) and base
        /// 78. Here a(107167) is the shared text, returned for offset 2, for other modes above c(7)
        /// and for case 4.
        /// </summary>
        public string GetHintText()
        {
            FieldFlags current = this.Mode;
            int state = ConstantProvider.c(3);
            while (true)
            {
                state ^= ConstantProvider.c(313);
                switch (state - 78)
                {
                    case 0:
                        switch ((int)current - ConstantProvider.c(2))
                        {
                            case 0:
                                return StringResources.a(149071);
                            case 1:
                                return StringResources.a(149061);
                            case 3:
                                return StringResources.a(149016);
                            case 2:
                                return StringResources.a(107167);
                            // A mode that matches no offset sets state 28 instead of returning,
                            // and the next XOR picks the following case.
                            default:
                                state = 28;
                                break;
                        }
                        break;
                    case 1:
                        if ((int)current == ConstantProvider.c(7))
                        {
                            return StringResources.a(149096);
                        }
                        state = 1;
                        break;
                    case 2:
                        state = 3;
                        break;
                    case 3:
                        // The range test has an explicit <= branch that sets state 29 and keeps
                        // looping, while modes above c(7) return at once.
                        if ((int)current <= ConstantProvider.c(7))
                        {
                            state = 29;
                            break;
                        }
                        if ((int)current == ConstantProvider.c(8))
                        {
                            return StringResources.a(149007);
                        }
                        if ((int)current == ConstantProvider.c(11))
                        {
                            return StringResources.a(149014);
                        }
                        return StringResources.a(107167);
                    case 4:
                        return StringResources.a(107167);
                    default:
                        state = ConstantProvider.c(3);
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the detail text with the same pattern, using seed c(12), XOR value c(71) and base
        /// 94. Here a(149391) is the shared text for offset 2, for unmatched modes above c(7) and
        /// for case 4.
        /// </summary>
        public string GetDetailText()
        {
            FieldFlags current = this.Mode;
            int state = ConstantProvider.c(12);
            while (true)
            {
                state ^= ConstantProvider.c(71);
                switch (state - 94)
                {
                    case 0:
                        if ((int)current > ConstantProvider.c(7))
                        {
                            if ((int)current == ConstantProvider.c(8))
                            {
                                return StringResources.a(149485);
                            }
                            if ((int)current == ConstantProvider.c(11))
                            {
                                return StringResources.a(149494);
                            }
                            return StringResources.a(149391);
                        }
                        state = 56;
                        break;
                    case 1:
                        if ((int)current == ConstantProvider.c(7))
                        {
                            return StringResources.a(149460);
                        }
                        state = 58;
                        break;
                    case 2:
                        // For example, Mode equal to c(2) gives offset 0 and returns a(149035).
                        // Unmatched offsets set state 7 and continue the loop.
                        switch ((int)current - ConstantProvider.c(2))
                        {
                            case 0:
                                return StringResources.a(149035);
                            case 1:
                                return StringResources.a(149025);
                            case 3:
                                return StringResources.a(149498);
                            case 2:
                                return StringResources.a(149391);
                            default:
                                state = 7;
                                break;
                        }
                        break;
                    case 3:
                        state = 57;
                        break;
                    case 4:
                        return StringResources.a(149391);
                    default:
                        state = ConstantProvider.c(12);
                        break;
                }
            }
        }

        /// <summary>
        /// Takes its seed and reset state from ControlFlowCodes.Get rather than ConstantProvider.c,
        /// and adds 93 to the state instead of subtracting. As a result, its cases match state
        /// values from -93 to -89 after the XOR, which is why the states set inside the cases are
        /// negative. Here a(149345) is the shared text.
        /// </summary>
        public string GetLabelText()
        {
            FieldFlags current = this.Mode;
            int state = ControlFlowCodes.Get(33);
            while (true)
            {
                state ^= ConstantProvider.c(71);
                switch (state + 93)
                {
                    case 0:
                        switch ((int)current - ConstantProvider.c(2))
                        {
                            case 0:
                                return StringResources.a(149433);
                            case 1:
                                return StringResources.a(149431);
                            case 3:
                                return StringResources.a(149333);
                            case 2:
                                return StringResources.a(149345);
                            default:
                                state = ControlFlowCodes.Get(32);
                                break;
                        }
                        break;
                    case 1:
                        state = -4;
                        break;
                    case 2:
                        if ((int)current == ConstantProvider.c(7))
                        {
                            return StringResources.a(149338);
                        }
                        state = -1;
                        break;
                    case 3:
                        // Modes at or below c(7) go to state -5 and loop again, while modes above
                        // c(7) are settled in this case.
                        if ((int)current <= ConstantProvider.c(7))
                        {
                            state = -5;
                            break;
                        }
                        if ((int)current == ConstantProvider.c(8))
                        {
                            return StringResources.a(149370);
                        }
                        if ((int)current == ConstantProvider.c(11))
                        {
                            return StringResources.a(149314);
                        }
                        return StringResources.a(149345);
                    case 4:
                        return StringResources.a(149345);
                    default:
                        state = ControlFlowCodes.Get(33);
                        break;
                }
            }
        }

        /// <summary>
        /// Each mode has a pair of texts, and useAlternate picks the first of the pair when true.
        /// For example, Mode equal to c(2) + 1 returns a(149300) when useAlternate is true and
        /// a(149249) otherwise. The pair a(148646) and a(91645) is the shared result for offset 2,
        /// for other modes above c(7) and for case 4. The loop uses seed c(216), XOR value c(93)
        /// and base 92.
        /// </summary>
        public string GetActionText(bool useAlternate)
        {
            FieldFlags current = this.Mode;
            int state = ConstantProvider.c(216);
            while (true)
            {
                state ^= ConstantProvider.c(93);
                switch (state - 92)
                {
                    case 0:
                        switch ((int)current - ConstantProvider.c(2))
                        {
                            case 0:
                                return useAlternate ? StringResources.a(149258) : StringResources.a(149276);
                            case 1:
                                return useAlternate ? StringResources.a(149300) : StringResources.a(149249);
                            case 2:
                                return useAlternate ? StringResources.a(148646) : StringResources.a(91645);
                            case 3:
                                return useAlternate ? StringResources.a(148720) : StringResources.a(148731);
                        }
                        // The inner switch has no default, so unmatched offsets drop out to this
                        // step and set state 15.
                        state = 15;
                        break;
                    case 1:
                        if ((int)current == ConstantProvider.c(7))
                        {
                            return useAlternate ? StringResources.a(148683) : StringResources.a(148696);
                        }
                        state = 50;
                        break;
                    case 2:
                        if ((int)current > ConstantProvider.c(7))
                        {
                            if ((int)current == ConstantProvider.c(8))
                            {
                                return useAlternate ? StringResources.a(148666) : StringResources.a(148639);
                            }
                            if ((int)current == ConstantProvider.c(11))
                            {
                                return useAlternate ? StringResources.a(148710) : StringResources.a(148718);
                            }
                            return useAlternate ? StringResources.a(148646) : StringResources.a(91645);
                        }
                        state = 14;
                        break;
                    case 3:
                        state = ConstantProvider.c(43);
                        break;
                    case 4:
                        return useAlternate ? StringResources.a(148646) : StringResources.a(91645);
                    default:
                        state = ConstantProvider.c(216);
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the caption text with seed c(216), XOR value c(16) and base 79. Here a(148534) is
        /// the shared text for offset 2, for unmatched modes above c(7) and for case 4.
        /// </summary>
        public string GetCaptionText()
        {
            FieldFlags current = this.Mode;
            int state = ConstantProvider.c(216);
            while (true)
            {
                state ^= ConstantProvider.c(16);
                switch (state - 79)
                {
                    case 0:
                        if ((int)current == ConstantProvider.c(7))
                        {
                            return StringResources.a(148607);
                        }
                        state = 15;
                        break;
                    case 1:
                        if ((int)current > ConstantProvider.c(7))
                        {
                            if ((int)current == ConstantProvider.c(8))
                            {
                                return StringResources.a(148500);
                            }
                            if ((int)current == ConstantProvider.c(11))
                            {
                                return StringResources.a(148505);
                            }
                            return StringResources.a(148534);
                        }
                        state = 13;
                        break;
                    case 2:
                        switch ((int)current - ConstantProvider.c(2))
                        {
                            case 0:
                                return StringResources.a(148562);
                            case 1:
                                return StringResources.a(148552);
                            case 3:
                                return StringResources.a(148589);
                            case 2:
                                return StringResources.a(148534);
                            default:
                                // The next state comes from c(442) rather than a literal, so the
                                // case reached on the next pass depends on that constant XOR
                                // c(16).
                                state = ConstantProvider.c(442);
                                break;
                        }
                        break;
                    case 3:
                        state = 14;
                        break;
                    case 4:
                        return StringResources.a(148534);
                    default:
                        state = ConstantProvider.c(216);
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the summary text with seed c(440), XOR value c(18) and base 93. Here a(148865) is
        /// the shared text, and both the unmatched-offset path and the &lt;= c(7) path keep looping
        /// rather than returning.
        /// </summary>
        public string GetSummaryText()
        {
            FieldFlags current = this.Mode;
            int state = ConstantProvider.c(440);
            while (true)
            {
                state ^= ConstantProvider.c(18);
                switch (state - 93)
                {
                    case 0:
                        switch ((int)current - ConstantProvider.c(2))
                        {
                            case 0:
                                return StringResources.a(148512);
                            case 1:
                                return StringResources.a(148958);
                            case 3:
                                return StringResources.a(148979);
                            case 2:
                                return StringResources.a(148865);
                            default:
                                state = 46;
                                break;
                        }
                        break;
                    case 1:
                        state = 16;
                        break;
                    case 2:
                        if ((int)current <= ConstantProvider.c(7))
                        {
                            state = ConstantProvider.c(442);
                            break;
                        }
                        if ((int)current == ConstantProvider.c(8))
                        {
                            return StringResources.a(148964);
                        }
                        if ((int)current == ConstantProvider.c(11))
                        {
                            return StringResources.a(148974);
                        }
                        return StringResources.a(148865);
                    case 3:
                        if ((int)current == ConstantProvider.c(7))
                        {
                            return StringResources.a(148941);
                        }
                        state = 47;
                        break;
                    case 4:
                        return StringResources.a(148865);
                    default:
                        state = ConstantProvider.c(440);
                        break;
                }
            }
        }

        /// <summary>
        /// Only mode c(7) has a text here. Every other mode gets an empty string, and unlike the
        /// other getters no state loop or shared default text is involved.
        /// </summary>
        public string GetFallbackText()
        {
            FieldFlags current = this.Mode;
            if ((int)current == ConstantProvider.c(7))
            {
                return StringResources.a(148914);
            }
            return "";
        }

        /// <summary>
        /// Builds the prompt text with seed ControlFlowCodes.Get(77), XOR value c(229), and 80
        /// added to the state, so its cases match negative states. Here a(148752) is the shared
        /// text.
        /// </summary>
        public string GetPromptText()
        {
            FieldFlags current = this.Mode;
            int state = ControlFlowCodes.Get(77);
            while (true)
            {
                state ^= ConstantProvider.c(229);
                switch (state + 80)
                {
                    case 0:
                        if ((int)current > ConstantProvider.c(7))
                        {
                            if ((int)current == ConstantProvider.c(8))
                            {
                                return StringResources.a(148855);
                            }
                            if ((int)current == ConstantProvider.c(11))
                            {
                                return StringResources.a(148857);
                            }
                            return StringResources.a(148752);
                        }
                        state = -20;
                        break;
                    case 1:
                        // The inner switch has no default, so an unmatched offset sets state -17
                        // and loops again.
                        switch ((int)current - ConstantProvider.c(2))
                        {
                            case 0:
                                return StringResources.a(148912);
                            case 1:
                                return StringResources.a(148911);
                            case 3:
                                return StringResources.a(148802);
                            case 2:
                                return StringResources.a(148752);
                        }
                        state = -17;
                        break;
                    case 2:
                        if ((int)current == ConstantProvider.c(7))
                        {
                            return StringResources.a(148819);
                        }
                        state = -23;
                        break;
                    case 3:
                        state = ControlFlowCodes.Get(48);
                        break;
                    case 4:
                        return StringResources.a(148752);
                    default:
                        state = ControlFlowCodes.Get(77);
                        break;
                }
            }
        }

        /// <summary>
        /// Joins one text for each set Options flag, in the fixed order c(2), c(3), c(5), c(7),
        /// c(8), with a(148749) between pieces. A separator is added only when the text built so
        /// far is longer than c(1) characters. For example, with flags c(2) and c(3) set, the
        /// result is a(878), then a(148749) if a(878) is longer than c(1), then a(779).
        /// </summary>
        public string BuildFlagDescription()
        {
            string text = "";
            if (this.Options.HasFlag((FieldFlags)ConstantProvider.c(2)))
            {
                text = text + StringResources.a(878);
            }
            if (this.Options.HasFlag((FieldFlags)ConstantProvider.c(3)))
            {
                if (text.Length > ConstantProvider.c(1))
                {
                    text += StringResources.a(148749);
                }
                text += StringResources.a(779);
            }
            if (this.Options.HasFlag((FieldFlags)ConstantProvider.c(5)))
            {
                if (text.Length > ConstantProvider.c(1))
                {
                    text += StringResources.a(148749);
                }
                text += StringResources.a(148736);
            }
            if (this.Options.HasFlag((FieldFlags)ConstantProvider.c(7)))
            {
                if (text.Length > ConstantProvider.c(1))
                {
                    text += StringResources.a(148749);
                }
                text += StringResources.a(148792);
            }
            // Without flag c(8) the text is complete. The loop below only appends the c(8) piece.
            if (!this.Options.HasFlag((FieldFlags)ConstantProvider.c(8)))
            {
                return text;
            }
            // This loop uses ControlFlowCodes seeds and switches on the raw XOR result, so its
            // cases are the negative values -79 to -76.
            int state = ControlFlowCodes.Get(86);
            while (true)
            {
                state ^= ConstantProvider.c(94);
                switch (state)
                {
                    case -79:
                        text += StringResources.a(148749);
                        state = -19;
                        break;
                    case -78:
                        // The length test decides whether a(148791) is appended at once or whether
                        // the loop first passes through the state that adds a separator.
                        if (text.Length <= ConstantProvider.c(1))
                        {
                            text += StringResources.a(148791);
                            return text;
                        }
                        state = -24;
                        break;
                    case -77:
                        state = ControlFlowCodes.Get(68);
                        break;
                    case -76:
                        // Both exits append the same a(148791) and differ only in whether a
                        // separator came before it.
                        text += StringResources.a(148791);
                        return text;
                    default:
                        state = ControlFlowCodes.Get(86);
                        break;
                }
            }
        }

        /// <summary>
        /// Compares key against six resource strings in turn and stores the constant of the first
        /// match in Mode. String == is ordinal and case-sensitive, so keys that differ only in case
        /// do not match. Any unmatched key sets Mode to c(1) instead of keeping the old value.
        /// Options and DefaultMode are not changed.
        /// </summary>
        public void ParseMode(string key)
        {
            if (key == StringResources.a(148190))
            {
                this.Mode = (FieldFlags)ConstantProvider.c(2);
                return;
            }
            if (key == StringResources.a(148189))
            {
                this.Mode = (FieldFlags)ConstantProvider.c(5);
                return;
            }
            if (key == StringResources.a(14111))
            {
                this.Mode = (FieldFlags)ConstantProvider.c(7);
                return;
            }
            if (key == StringResources.a(148176))
            {
                this.Mode = (FieldFlags)ConstantProvider.c(11);
                return;
            }
            if (key == StringResources.a(148183))
            {
                this.Mode = (FieldFlags)ConstantProvider.c(8);
                return;
            }
            if (key == StringResources.a(148170))
            {
                this.Mode = (FieldFlags)ConstantProvider.c(3);
                return;
            }
            this.Mode = (FieldFlags)ConstantProvider.c(1);
        }

        /// <summary>
        /// With flag c(3) clear, the answer follows flag c(2). With c(3) set, it is the fixed
        /// result c(1) != 0, whatever else is set.
        /// </summary>
        public bool CanSave()
        {
            if (!this.Options.HasFlag((FieldFlags)ConstantProvider.c(3)))
            {
                return this.Options.HasFlag((FieldFlags)ConstantProvider.c(2));
            }
            return ConstantProvider.c(1) != 0;
        }

        /// <summary>
        /// Branches the opposite way to CanSave. With flag c(3) set, the result is true only when
        /// flag c(2), counted as 1 or 0, equals c(1). With c(3) clear, it is the fixed c(1) != 0.
        /// </summary>
        public bool CanEdit()
        {
            if (this.Options.HasFlag((FieldFlags)ConstantProvider.c(3)))
            {
                return (this.Options.HasFlag((FieldFlags)ConstantProvider.c(2)) ? 1 : 0) == ConstantProvider.c(1);
            }
            return ConstantProvider.c(1) != 0;
        }

        /// <summary>
        /// Branches on flag c(3) like CanEdit, but with c(3) set it returns flag c(2) directly
        /// instead of comparing it with c(1).
        /// </summary>
        public bool CanDelete()
        {
            if (this.Options.HasFlag((FieldFlags)ConstantProvider.c(3)))
            {
                return this.Options.HasFlag((FieldFlags)ConstantProvider.c(2));
            }
            return ConstantProvider.c(1) != 0;
        }

        /// <summary>
        /// The installation kind is the mode: the boiler modes c(8) and c(11) skip the line
        /// computations (CommissioningPresenter).
        /// </summary>
        public FieldFlags GetKind()
        {
            return this.Mode;
        }

        /// <summary>
        /// The wood fuel, flag c(3), asks for the flow line.
        /// </summary>
        public bool RequiresFlowLine()
        {
            // Tests the same bit that CanSave, CanEdit and CanDelete branch on.
            return this.Options.HasFlag((FieldFlags)ConstantProvider.c(3));
        }

        /// <summary>
        /// The gas fuel, flag c(2), asks for the return line.
        /// </summary>
        public bool RequiresReturnLine()
        {
            // Tests the bit that decides CanSave when c(3) is clear and CanDelete when c(3) is
            // set.
            return this.Options.HasFlag((FieldFlags)ConstantProvider.c(2));
        }

        /// <summary>
        /// Sets Options from an appliance's fuel, the reverse of Designation.GetCombustiblePrincipal:
        /// gas gives flag c(2), wood flag c(3), any other fuel no flag.
        /// </summary>
        public void ApplyOptions(string fuel)
        {
            // Compares fuel with the text GetCombustiblePrincipal gives for each flag, c(2) first
            // and then c(3). The first equal string wins, and Options is overwritten, which clears
            // any bits set earlier.
            if (fuel == NorveTor.Public.Designation.GetCombustiblePrincipal((FieldFlags)ConstantProvider.c(2)))
            {
                this.Options = (FieldFlags)ConstantProvider.c(2);
                return;
            }
            if (fuel == NorveTor.Public.Designation.GetCombustiblePrincipal((FieldFlags)ConstantProvider.c(3)))
            {
                this.Options = (FieldFlags)ConstantProvider.c(3);
                return;
            }
            this.Options = (FieldFlags)ConstantProvider.c(1);
        }

        public Session Clone()
        {
            // MemberwiseClone copies the five fields one for one. The strings are shared but
            // cannot change and the flags are enum values, so setting a property on the clone
            // leaves this instance as it was.
            return (Session)base.MemberwiseClone();
        }
    }
}
