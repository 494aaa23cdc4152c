/*
 * Holds the Carneau output: Conditions entries as repeated elements, then per-section results in
 * Sections_Collection.
 */
using System.Xml.Serialization;

namespace NorveTor.Public
{
    public class Projet_SortiesCarneau
    {
        [XmlElement("Conditions")]
        public Conditions[] Conditions;
        public Projet_SortiesCarneauSections_Collection Sections_Collection;
    }
}
