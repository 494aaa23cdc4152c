/*
 * Holds general output values as strings, mostly under the same names as
 * Projet_EntreesDonnees_Generales. Temperature_Volume_chauffe and Temperature_Volume_Non_chauffe
 * use a lower-case c, so their element names differ from the input ones.
 */
using System.Xml.Serialization;

namespace NorveTor.Public
{
    public class Projet_SortiesDonnees_Generales
    {
        public string PL;
        public string SE;
        public string SEB;
        public string SH_Mini;
        public string SH_Maxi;
        public string Temperature_Chaufferie;
        public string Temperature_Volume_chauffe;
        public string Temperature_Volume_Non_chauffe;
        public string TL_Tirage_Mini;
        public string TL_Tirage_Maxi;

        public Projet_SortiesDonnees_Generales()
        {
        }
    }
}
