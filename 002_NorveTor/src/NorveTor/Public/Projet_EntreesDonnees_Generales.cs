/*
 * Holds the project-wide inputs as strings, from Altitude through Tuo. Bounds such as TL_Tirage
 * and SH come as separate Mini and Maxi fields.
 */
using System.Xml.Serialization;

namespace NorveTor.Public
{
    public class Projet_EntreesDonnees_Generales
    {
        public string Altitude;
        public string Energie;
        public string Zone_Pollution;
        public string Type_Projet;
        public string Fonctionnement;
        public string Calcul_Vertical_depr_surpr;
        public string Type_Concentrique;
        public string Pzsurpression;
        public string Ambiance_Seche_Humide;
        public string Norme_Utilisee;
        public string Coef_SE;
        public string Coef_SEB;
        public string Temperature_Chaufferie;
        public string Temperature_Volume_Chauffe;
        /// <summary>
        /// The Mini and Maxi fields are independent strings; nothing here checks that one is not
        /// above the other.
        /// </summary>
        public string TL_Tirage_Mini;
        public string TL_Tirage_Maxi;
        public string Temperature_Volume_Non_Chauffe;
        public string SH_Mini;
        public string SH_Maxi;
        public string Regul_Tirage;
        public string Groupe_Regul_Tirage;
        public string PL;
        /// <summary>
        /// Tuo has the same name as a field of ConditionsControle_Temperature in the output.
        /// </summary>
        public string Tuo;
        public Projet_EntreesDonnees_Generales()
        {
        }
    }
}
