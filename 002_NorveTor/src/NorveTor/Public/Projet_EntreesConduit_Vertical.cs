/*
 * Holds the vertical-duct inputs, every value as a string, so callers parse and format them.
 * Groups repeat by suffix: Epaisseur and Lambda form three pairs (no suffix, 2 and 3), and
 * Dev_Nombre_coude_N with Dev_Dzeta_coude_N form five pairs, N from 1 to 5.
 */
namespace NorveTor.Public
{
    public class Projet_EntreesConduit_Vertical
    {
        public string Type_Conduit;
        public string Diametre;
        public string Dimension2;
        public string Diametre_hydraulique;
        public string Section_hydraulique;
        public string Rugosite;
        public string Epaisseur;
        public string Lambda;
        public string Epaisseur2;
        public string Lambda2;
        public string Epaisseur3;
        public string Lambda3;
        public string Hauteur_En_Chaufferie;
        public string Hauteur_Zone_Chauffee;
        public string Hauteur_Zone_NC;
        public string Hauteur_Exterieure;
        public string Dev_Long_Dev;
        /// <summary>
        /// The five Nombre/Dzeta pairs are fixed by the fields themselves; there is no list that
        /// could hold more.
        /// </summary>
        public string Dev_Nombre_coude_1;
        public string Dev_Dzeta_coude_1;
        public string Dev_Nombre_coude_2;
        public string Dev_Dzeta_coude_2;
        public string Dev_Nombre_coude_3;
        public string Dev_Dzeta_coude_3;
        public string Dev_Nombre_coude_4;
        public string Dev_Dzeta_coude_4;
        public string Dev_Nombre_coude_5;
        public string Dev_Dzeta_coude_5;
        public string Dzeta_Element_Entree;
        public string Dzeta_Element_Sortie;
        /// <summary>
        /// The _ext fields repeat Diametre, Dimension2, Rugosite, Epaisseur and Lambda as a second
        /// set under the same names.
        /// </summary>
        public string Diametre_ext;
        public string Dimension2_ext;
        public string Rugosite_ext;
        public string Epaisseur_ext;
        public string Lambda_ext;
        public string R_Surisolation_Lnc;
        public string R_Surisolation_Ext;

        public Projet_EntreesConduit_Vertical()
        {
        }
    }
}
