namespace App
{
    /// <summary>
    /// Stand-in for the obfuscator's string table, which is absent from the repository: every
    /// text the code reads by number comes back as that number's decimal digits (a(16381) is
    /// "16381") and nothing else. No hidden text is decoded or put in its place.
    /// </summary>
    public static class StringResources
    {
        public static string a(int index)
        {
            return index.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string Get(int index)
        {
            return a(index);
        }

        public static string GetString(int index)
        {
            return a(index);
        }
    }
}
