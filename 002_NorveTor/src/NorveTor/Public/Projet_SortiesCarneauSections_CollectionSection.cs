/*
 * Pairs a section id with its Conditions entries, which are written as repeated Conditions
 * elements.
 */
namespace NorveTor.Public
{
    public class Projet_SortiesCarneauSections_CollectionSection
    {
		public string idSection;
		[System.Xml.Serialization.XmlElement("Conditions")]
		public Conditions[] Conditions;
    }
}
