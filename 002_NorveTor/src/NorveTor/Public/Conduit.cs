using System;
using Newtonsoft.Json;
using SQLite;

namespace NorveTor.Public
{
    public class Conduit
    {
        /// <summary>
        /// Numbers are the stored Forme values; they start at 50, so an int field left at 0 matches
        /// no shape.
        /// </summary>
        public enum FormeConduit
        {
            CIRCULAIRE   = 50, //>Circulaire
            OBLONG   = 51, //>Oblong
        }

        /// <summary>
        /// Values are gaps-and-all stored Type codes (5, 6, 8 to 11, 167); cast the int field,
        /// never index by position.
        /// </summary>
        public enum TypeConduit
        {
            CDR_SIMPLE_PAROI = 5, //>CDR simple paroi
            TUBAGE_RIGIDE_SIMPLE_PAROI = 6, //>Tubage rigide simple paroi
            TUBAGE_FLEXIBLE = 8, //>Tubage flexible
            DP_ISOLE = 9, //>DP isolé
            CONCENTRIQUE = 10, //>Concentrique
            TP = 11, //>TP
            FLEXIBLE_PRE_ISOLE = 167, //>Flexible pré-isolé
        }

        string id;
        [SQLite.PrimaryKey][JsonProperty(PropertyName = "id")]
        public String Id { get => id; set => id = value; }

        string marque;
        [JsonProperty(PropertyName = "marque")]
        public String Marque { get => marque; set => marque = value; }

        string modele;
        [JsonProperty(PropertyName = "modele")]
        public String Modele { get => modele; set => modele = value; }

        string idMarque;
        [JsonProperty(PropertyName = "idMarque")]
        public String IdMarque { get => idMarque; set => idMarque = value; }

        /// <summary>
        /// Stored as int rather than TypeConduit so that codes outside the enum still load.
        /// </summary>
        int type;
        [JsonProperty(PropertyName = "type")]
        public int Type { get => type; set => type = value; }

        int forme;
        [JsonProperty(PropertyName = "forme")]
        public int Forme { get => forme; set => forme = value; }
    }
}
