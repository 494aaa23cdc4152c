/*
 * Holds the Conduit_Vertical output: six named values as strings, then Conditions entries as
 * repeated elements.
 */
using System.Xml.Serialization;

namespace NorveTor.Public
{
    public class Projet_SortiesConduit_Vertical
    {
        public string Aub;
        public string Auh;
        public string Aul;
        public string Auu;
        public string Tg;
        public string Tp;
        [XmlElement("Conditions")]
        public Conditions[] Conditions;
    }
}
