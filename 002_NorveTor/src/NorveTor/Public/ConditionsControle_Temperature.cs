/*
 * Holds the Controle_Temperature block of a Conditions entry as strings. It shares its first
 * thirteen fields with ConditionsControle_Pression and ends with eight named values, Tuo through
 * Tp.
 */
using System.Xml.Serialization;

namespace NorveTor.Public
{
    public class ConditionsControle_Temperature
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
        /// Tuo also appears as an input in Projet_EntreesDonnees_Generales, and Tg and Tp as
        /// outputs in Projet_SortiesConduit_Vertical.
        /// </summary>
        public string Tuo;
        public string Tub;
        public string Tuh;
        public string Tul;
        public string Tuu;
        public string Tiob;
        public string Tg;
        public string Tp;
    }
}
