/*
 * Holds one generator's inputs as strings, largely in pairs such as QN and Qmin, TWN and TWmin,
 * PWN and PWmin, and RN and Rmin, plus CO2 values.
 */
namespace NorveTor.Public
{
    public class Projet_EntreesGenerateur
    {
        /// <summary>
        /// Id_Generateur has the same name as the id field of the output Generateur.
        /// </summary>
        public string Id_Generateur;
        public string Type_Generateur;
        public string Diam_Buse;
        public string QN;
        public string Qmin;
        public string TWN;
        public string TWmin;
        public string PWN;
        public string PWmin;
        public string RN;
        public string Rmin;
        public string CO2;
        public string CO2_Mini;
        public string Debit_Massique_Connu_Nominal;
        public string Debit_Massique_Connu_Minimal;
        public string PWMax;
        /// <summary>
        /// The FO_ fields form their own group; FO_fmf also appears in both GenerateurConditions
        /// blocks of the output.
        /// </summary>
        public string FO_Largeur;
        public string FO_Hauteur;
        public string FO_fmf;
        public string FO_Debit_Massique_Connu;
        public string FO_CO2;
        public string FO_TWN;
        public string FO_Pwmin;
        public Projet_EntreesGenerateur()
        {
        }
    }
}
