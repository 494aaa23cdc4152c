/*
 * Holds one Generateur and its Conditions entries, the latter written as repeated Conditions
 * elements.
 */
using System.Xml.Serialization;

namespace NorveTor.Public
{
    public class Projet_SortiesGenerateurs_Collection
    {
        public Generateur Generateur;
        [XmlElement("Conditions")]
        public Conditions[] Conditions;
    }
}
