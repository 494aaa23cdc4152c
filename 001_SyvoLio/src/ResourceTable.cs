/*
 * Holds a static string-to-integer lookup that stays null until something assigns it.
 */
using System.Collections.Generic;

internal class ResourceTable {
    internal static Dictionary<string, int> EntryIds;
}
