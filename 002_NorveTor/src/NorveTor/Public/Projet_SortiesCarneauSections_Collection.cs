/*
 * Lists per-section results as repeated Section elements; the array starts null.
 */
using System.Xml.Serialization;

namespace NorveTor.Public
{
    public class Projet_SortiesCarneauSections_Collection
    {
        [XmlElement("Section")]
        public Projet_SortiesCarneauSections_CollectionSection[] Section;
    }
}
