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
            /// <summary>
            /// The search filters of DeviceRepository: the oval form is the oblong one; no stored
            /// form is square, so Carre has a number of its own and matches no conduit.
            /// </summary>
            Ovale = OBLONG,
            Carre = 52,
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
            /// <summary>
            /// The search filters of DeviceRepository. Tubage and Isole are the rigid lining and
            /// the insulated double wall; the other filters name no stored type, so each has a
            /// number of its own and matches no conduit.
            /// </summary>
            Tubage = TUBAGE_RIGIDE_SIMPLE_PAROI,
            Isole = DP_ISOLE,
            Metz = 1001,
            All = 1002,
            Ronde = 1003,
            Ovale = 1004,
        }

        /// <summary>
        /// The base of DeviceRepository's conduit search: each conduit with its diameters (C.di,
        /// one row per feature), its brand (M, with its name as libelle) and its designation (R,
        /// whose flue-gas fuel is code_racine). It ends inside the where clause, so the search
        /// adds its filters with " and".
        /// </summary>
        public const string SqlFormat = "select C.* from (select Conduit.*, Conduit.IdMarque as di_marque, Caracteristique.Di as di from Conduit inner join Caracteristique on Caracteristique.IdProduit = Conduit.Id) C"
            + " inner join (select Marque.*, Marque.Nom as libelle from Marque) M on M.Id = C.IdMarque"
            + " left join (select Designation.*, Designation.EvacCombustible as code_racine from Designation) R on R.IdProduit = C.Id"
            + " where 1 = 1";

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
