/// <summary>
/// Stand-in for the absent hidden string table (the obfuscator's encrypted strings, which are not
/// part of this source). It holds no text: each entry comes back as a valid XML name made from its
/// number alone, e.g. 21597 gives "s21597", since the entries name the elements of the input and
/// result documents.
/// </summary>
internal static class Strings
{
    public static string Lookup(int index)
    {
        return "s" + index.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
