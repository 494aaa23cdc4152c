using System.Collections.Generic;

namespace NorveTor.Chap4_V07
{
    /// <summary>
    /// Texts of the chapter 4 page, by name (AnswersPageChap4).
    /// </summary>
    public static class Resources
    {
        public static readonly Dictionary<string, string> Values = new Dictionary<string, string>
        {
            { "TITLE_STANDARD_001b", "Attention" },
            { "BUTTON_CANCEL", "Annuler" },
        };
    }
}
