using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// The obfuscator's table of jump codes for the flattened loops of InstallStepHandler and
    /// Session: each loop starts or goes on from the code read here by position. The code called
    /// it through helpers spread over unrelated classes (TutorialPage.ResolveStateCode,
    /// SynchronisationPage.MenuItem.ResolveCode, MyScrollView.MapIndexToValue,
    /// OnDrawableTouchListener.ComputeCode, InputTypeEntryRenderer.ResolveInputCode), whose
    /// positions never overlap. The table's data is absent: each value is the one that leads its
    /// loop through the branch its rule or text stands for, with the ConstantProvider values the
    /// loop reads; a position no loop reaches returns the position itself.
    /// </summary>
    public static class ControlFlowCodes
    {
        /// <summary>
        /// Position -> value, sorted by position.
        /// </summary>
        private static readonly SortedDictionary<int, int> Codes = new SortedDictionary<int, int>
        {
            { 31, -11 },
            { 32, -3 },
            { 33, -2 },
            { 37, -7 },
            { 38, -9 },
            { 42, -1 },
            { 51, -31 },
            { 53, -28 },
            { 59, -94 },
            { 62, -10 },
            { 64, -26 },
            { 68, -22 },
            { 77, -19 },
            { 78, -27 },
            { 86, -21 },
            { 88, -6 },
            { 92, -25 },
        };

        public static int Get(int index)
        {
            int value;
            return Codes.TryGetValue(index, out value) ? value : index;
        }
    }
}
