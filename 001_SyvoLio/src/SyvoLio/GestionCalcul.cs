using System.Xml.Linq;

namespace SyvoLio
{
    /// <summary>
    /// Classe qui gère les calcul à l'intérieur de la variante
    /// </summary>
    public class GestionCalcul
    {
        /// <summary>
        /// Méthode utilisée dans la variante pour appeler la PCL
        /// </summary>
        /// <param name="ipChaineXml">La chaîne de caractère représentant le XML contenant les données à traiter</param>
        /// <returns>La chaîne de caractère représentant le XML résultat</returns>
        public string EffectuerTraitement(string ipChaineXml)
        {
            // XElement.Parse throws on null or malformed text and needs exactly one root element,
            // so any such failure reaches the calling variant as an exception.
            XElement xmlATraiter = XElement.Parse(ipChaineXml);

            CalculationModel modele = new CalculationModel(xmlATraiter);

            // ToString on the result gives the text form sent back to the variant.
            return modele.Build().ToString();
        }
    }
}
