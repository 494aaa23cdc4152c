namespace App
{
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;
    using SyvoLio;
    using NorveTor.Public;

    /// <summary>
    /// Synchronization
    /// </summary>
    class ProjectSerializer
    {
        #region Serialization
        public static string SerializeInputs(Projet_Entrees ToSerialize)
        {
            XmlSerializer xs = new XmlSerializer(typeof(Projet_Entrees));
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            using (Utf8StringWriter textWriter = new Utf8StringWriter())
            {
                xs.Serialize(textWriter, ToSerialize, ns);
                return textWriter.ToString();
            }
        }
        #endregion

        #region SerialisationComputation
        public static string PerformCalculation(string ComputationString)
        {
            GestionCalcul c = new GestionCalcul();
            try
            {
                return c.EffectuerTraitement(ComputationString);
            }
            catch(System.Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region Deserialization
        public static Projet_Entrees ParseInputs(string AnswerFromComputation)
        {
            XmlSerializer xs = new XmlSerializer(typeof(Projet_Entrees));

            using (StringReader sr = new StringReader(AnswerFromComputation))
            {
                return (Projet_Entrees)xs.Deserialize(sr);
            }
        }

        public static Projet_Sorties ParseOutputs(string AnswerFromComputation)
        {
            XmlSerializer xs = new XmlSerializer(typeof(Projet_Sorties));

            using (StringReader sr = new StringReader(AnswerFromComputation))
            {
                return (Projet_Sorties)xs.Deserialize(sr);
            }
        }
        #endregion

        public class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding
            {
                get
                {
                    return Encoding.UTF8;
                }
            }
        }
    }
}
