/*
 * Root of the output tree. XmlRoot with no name makes it serialize as a Projet_Sorties element
 * holding general data, generators, the Carneau and Conduit_Vertical blocks, the Respect_Normes
 * block and an alert message string.
 */
using System.Xml.Serialization;

namespace NorveTor.Public
{
    [XmlRoot]
    public class Projet_Sorties
    {
        public Projet_SortiesDonnees_Generales Donnees_Generales;
        public Projet_SortiesGenerateurs_Collection Generateurs_Collection;
        public Projet_SortiesCarneau Carneau;
        public Projet_SortiesConduit_Vertical Conduit_Vertical;
        public Respect_Normes Respect_Normes;
        public string Message_Alerte;

        public Projet_Sorties()
        {
        }
    }
}
