/*
 * Holds one Pb_section entry as strings. Its PB_ fields match Projet_EntreesSection's Longueur,
 * two dimensions, Diametre_hydraulique, Rugosite, five Nombre_coude/Dzeta_coude pairs and
 * Dzeta_Variation_Section, under other names.
 */
using System.Xml.Serialization;

namespace NorveTor.Public
{
    public class Projet_EntreesEntree_AirPb_section
    {
        /// <summary>
        /// Nb_Conduit_Air has no counterpart among the section fields.
        /// </summary>
        public string Nb_Conduit_Air;
        public string PB_Longueur;
        public string PB_Diam1;
        public string PB_Diam2;
        public string PB_Diam_Hydraulique;
        public string PB_Rugosite;
        public string PB_Nombre_coude_1;
        public string PB_Dzeta_coude_1;
        public string PB_Nombre_coude_2;
        public string PB_Dzeta_coude_2;
        public string PB_Nombre_coude_3;
        public string PB_Dzeta_coude_3;
        public string PB_Nombre_coude_4;
        public string PB_Dzeta_coude_4;
        public string PB_Nombre_coude_5;
        public string PB_Dzeta_coude_5;
        public string PB_Dzeta;
        public string PB_Dzeta_Variation_Section;
        public Projet_EntreesEntree_AirPb_section()
        {
        }
    }
}
