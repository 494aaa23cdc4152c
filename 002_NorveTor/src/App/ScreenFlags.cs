/*
 * Holds a flag set that starts empty and is rebuilt from a text value by ApplyFlags; HasFlags then
 * reports true only when every requested bit is set.
 */
namespace App
{
    internal class ScreenFlags
    {
        private FlagSet flags;

        public ScreenFlags()
        {
            flags = FlagSet.NoneValue;
        }

        public void ApplyFlags(string value)
        {
            flags = FlagSet.FirstFlag;

            if (value == StringTable.ConfigText31)
                return;

            if (value != StringTable.ConfigText32)
                flags |= FlagSet.ThirdFlag;
        }

        public bool HasFlags(FlagSet value)
        {
            return (value & flags) == value;
        }
    }
}
