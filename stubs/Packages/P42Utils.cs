// Stand-in for P42.Utils: the one extension the app calls.
using System.Collections.Generic;
using System.Linq;

namespace P42.Utils
{
    public static class EnumerableExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }
    }
}
