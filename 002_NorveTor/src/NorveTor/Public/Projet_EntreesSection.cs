/*
 * Holds one section of the inputs, every value as a string, including the three id fields
 * idSection, idChRaccordee and idSectionAval.
 */
namespace NorveTor.Public
{
    public class Projet_EntreesSection
    {
        public string idSection;
        public string idChRaccordee;
        public string Longueur;
        public string Dimension1;
        public string Dimension2;
        public string Diametre_hydraulique;
        public string Rugosite;
        public string Epaisseur;
        public string Lambda;
        /// <summary>
        /// Five numbered Nombre_coude/Dzeta_coude pairs; Pb_section and the vertical duct use the
        /// same five-pair layout under prefixed names.
        /// </summary>
        public string Nombre_coude_1;
        public string Dzeta_coude_1;
        public string Nombre_coude_2;
        public string Dzeta_coude_2;
        public string Nombre_coude_3;
        public string Dzeta_coude_3;
        public string Nombre_coude_4;
        public string Dzeta_coude_4;
        public string Nombre_coude_5;
        public string Dzeta_coude_5;
        public string Dzeta_Special;
        public string Difference_niveau;
        public string Position;
        public string idSectionAval;
        public string Dzeta_Variation_Section;
        /// <summary>
        /// The _ext fields repeat Dimension1, Dimension2, Diametre_hydraulique, Rugosite, Epaisseur
        /// and Lambda as a second set.
        /// </summary>
        public string Dimension1_ext;
        public string Dimension2_ext;
        public string Diametre_hydraulique_ext;
        public string Rugosite_ext;
        public string Epaisseur_ext;
        public string Lambda_ext;
    }
}
