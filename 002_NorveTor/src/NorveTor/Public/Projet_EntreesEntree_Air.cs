/*
 * Holds the Entree_Air inputs as strings, with a nested Pb_section array written as repeated
 * Pb_section elements.
 */
using System.Xml.Serialization;

namespace NorveTor.Public
{
    public class Projet_EntreesEntree_Air
    {
        public string Valeur_PB;
        public string PB_Connue;
        public string PB_Depres_Local;
        public string PB_Type_Zone;
		/// <summary>
		/// Every instance starts with two slots, a new empty Pb_section and a null, so loops over
		/// the array must skip the null slot.
		/// </summary>
		[XmlElement("Pb_section")]
		public Projet_EntreesEntree_AirPb_section[] Pb_section = new Projet_EntreesEntree_AirPb_section[2]{new Projet_EntreesEntree_AirPb_section {},
			null};
		public string Section_Entree_Air;
		public string Dzeta_Grille_Entree_Air;
		public string Section_Sortie_Air;
		public string Dzeta_Grille_Sortie_Air;

        public Projet_EntreesEntree_Air()
        {
        }
    }
}
