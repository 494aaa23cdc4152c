/*
 * Formats an owner and an address into an HTML fragment that always starts with "Chez" and the
 * owner and ends with ". <br><br>". Each address part is added only when it is non-empty.
 */
namespace App
{
    public class MessageBuilder
    {
        private string proprietaire;

        private string ligne1 { get; }

        private string ligne2 { get; }

        private string cp { get; }

        private string pays { get; }

        public MessageBuilder(string lproprietaire, string lligne1, string lligne2=null, string lcp=null, string lpays=null) {
            this.proprietaire = lproprietaire;
            this.ligne1 = lligne1;
            this.ligne2 = lligne2;
            this.cp = lcp;
            this.pays = lpays;
             }

        /// <summary>
        /// Example: owner O, ligne1 L, cp C and pays P give "Chez O&lt;br/&gt;L &lt;br/&gt;  C à P
        /// &amp;nbsp;. &lt;br&gt;&lt;br&gt;". Without cp, pays is appended without the &amp;nbsp;.
        /// </summary>
        public string Render()
        {
            string Resultat = $"Chez {proprietaire}<br/>";
            if(!string.IsNullOrEmpty(ligne1))
            {
                Resultat += $"{ligne1} <br/> ";
            }
            if (!string.IsNullOrEmpty(ligne2))
            {
                Resultat += " " + ligne2;
            }
            if (!string.IsNullOrEmpty(cp))
            {
                Resultat += " " + cp;
                if (!string.IsNullOrEmpty(pays))
                {
                    Resultat += $" à {pays} &nbsp;";
                }
            }
            else if (!string.IsNullOrEmpty(pays))
            {
                Resultat += $" à {pays}";
            }
            Resultat += $". <br><br>";
            return Resultat;
        }
    }
}
