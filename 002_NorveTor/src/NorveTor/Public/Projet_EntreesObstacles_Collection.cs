/*
 * Lists obstacles as repeated Obstacle elements. The field is named Pb_section, but the element
 * name comes from the attribute. Unlike the other collections, it starts null.
 */
using System.Xml.Serialization;

namespace NorveTor.Public
{
    public class Projet_EntreesObstacles_Collection
    {
        [XmlElement("Obstacle")]
        public Projet_EntreesObstacle[] Pb_section;
    }
}
