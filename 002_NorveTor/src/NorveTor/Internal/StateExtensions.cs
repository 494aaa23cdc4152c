using System.Collections.Generic;

namespace NorveTor.Internal
{
    public static class StateExtensions
    {
        /// <summary>
        /// True when value equals one of values (by Equals); false for an empty list.
        /// </summary>
        public static bool IsOneOf<T>(this T value, params T[] values)
        {
            foreach (T candidate in values)
            {
                if (EqualityComparer<T>.Default.Equals(value, candidate))
                    return true;
            }
            return false;
        }
    }
}
