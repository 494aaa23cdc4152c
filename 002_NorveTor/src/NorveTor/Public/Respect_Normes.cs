/*
 * Holds the Conditions entries of the Respect_Normes block, written as repeated Conditions
 * elements.
 */
using System.Xml.Serialization;

namespace NorveTor.Public
{
	public class Respect_Normes
    {
        [XmlElement("Conditions")]
        public Conditions[] Conditions;
    }
}
