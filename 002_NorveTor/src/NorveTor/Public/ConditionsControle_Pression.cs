/*
 * Holds the Controle_Pression block of a Conditions entry, every value as a string. Its first
 * thirteen fields, Debit_Massique through Vitesse_Moyenne, match ConditionsControle_Temperature
 * name for name.
 */
using System.Xml.Serialization;

namespace NorveTor.Public
{
    public class ConditionsControle_Pression
    {
        public string Debit_Massique;
        public string Temperature_Entree;
        public string Masse_Volumique_Entree;
        public string Debit_Volumique_Entree;
        public string Vitesse_Entree;
        public string Temperature_Sortie;
        public string Masse_Volumique_Sortie;
        public string Debit_Volumique_Sortie;
        public string Vitesse_Sortie;
        public string Temperature_Moyenne;
        public string Masse_Volumique_Moyen;
        public string Debit_Volumique_Moyen;
        public string Vitesse_Moyenne;
        /// <summary>
        /// The nine named values from PE through PZemax are the only part not shared with the
        /// temperature block.
        /// </summary>
        public string PE;
        public string PH;
        public string PR;
        public string PFV;
        public string PB;
        public string PZ;
        public string PZe;
        public string PZmax;
        public string PZemax;
    }
}
