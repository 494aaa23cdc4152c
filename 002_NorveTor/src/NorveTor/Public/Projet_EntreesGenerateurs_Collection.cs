/*
 * Lists generators as repeated Generateur elements; each new instance starts with one empty
 * generator and a null second slot.
 */
using System.Xml.Serialization;

namespace NorveTor.Public
{
    public class Projet_EntreesGenerateurs_Collection
    {
		[XmlElement("Generateur")]
		public Projet_EntreesGenerateur[] Generateur = new Projet_EntreesGenerateur[2]{new Projet_EntreesGenerateur {},
			null};
    }
}
