using System.Collections.Generic;
using NorveTor.Internal;
using NorveTor.Xaml;

namespace NorveTor.Ressource
{
    /// <summary>
    /// Names of the section labels of the paragraphs menu, read through menu.GetString.
    /// </summary>
    public static class _R
    {
        public const string menu_par_libelle_descr = "menu_par_libelle_descr";
        public const string menu_par_libelle_checklist = "menu_par_libelle_checklist";
        public const string menu_par_libelle_c2 = "menu_par_libelle_c2";
        public const string menu_par_libelle_c3 = "menu_par_libelle_c3";
        public const string menu_par_libelle_c4 = "menu_par_libelle_c4";
        public const string menu_par_libelle_d1 = "menu_par_libelle_d1";
        public const string menu_par_libelle_d2 = "menu_par_libelle_d2";
        public const string menu_par_libelle_d3 = "menu_par_libelle_d3";
        public const string menu_par_libelle_e1 = "menu_par_libelle_e1";
        public const string menu_par_libelle_e1e2 = "menu_par_libelle_e1e2";
        public const string menu_par_libelle_e2 = "menu_par_libelle_e2";
        public const string menu_par_FormulaireA = "menu_par_FormulaireA";
        public const string menu_par_FormulaireB = "menu_par_FormulaireB";
    }

    /// <summary>
    /// The paragraphs menu's texts by name; an unknown name throws KeyNotFoundException.
    /// </summary>
    public static class menu
    {
        static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            { _R.menu_par_libelle_descr, "Description" },
            { _R.menu_par_libelle_checklist, "Liste de vérification" },
            { _R.menu_par_libelle_c2, "Paragraphe C2" },
            { _R.menu_par_libelle_c3, "Paragraphe C3" },
            { _R.menu_par_libelle_c4, "Paragraphe C4" },
            { _R.menu_par_libelle_d1, "Paragraphe D1" },
            { _R.menu_par_libelle_d2, "Paragraphe D2" },
            { _R.menu_par_libelle_d3, "Paragraphe D3" },
            { _R.menu_par_libelle_e1, "Paragraphe E1" },
            { _R.menu_par_libelle_e1e2, "Paragraphes E1 et E2" },
            { _R.menu_par_libelle_e2, "Paragraphe E2" },
            { _R.menu_par_FormulaireA, "Formulaire A" },
            { _R.menu_par_FormulaireB, "Formulaire B" },
        };

        public static string GetString(string name)
        {
            return texts[name];
        }
    }

    /// <summary>
    /// Title of a section of the paragraphs menu: the label ParagraphesPage.getLibForState gives
    /// its state ("" for a state that is not a section).
    /// </summary>
    public static class menu_item_title
    {
        public static string GetString(EState state)
        {
            return ParagraphesPage.getLibForState(state);
        }
    }
}
