/*
 * Lists sections as repeated section elements; each new instance starts with one empty section and
 * a null second slot.
 */
using System.Xml.Serialization;

namespace NorveTor.Public
{
    public class Projet_EntreesCarneau
    {
		[XmlElement("section")]
		public Projet_EntreesSection[] section = new Projet_EntreesSection[2]{new Projet_EntreesSection {},
			null};
    }
}
