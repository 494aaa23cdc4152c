/*
 * Holds one technical feature row of a product, filled from JSON by Newtonsoft and stored in
 * SQLite under Id, with every measurement and code kept as a string. The conduit search in
 * Conduit.SqlFormat joins these rows on IdProduit = Conduit.Id and reads Di as its di column, so a
 * conduit with several features yields one row for each of them. getNatureParoi turns a
 * wall-nature string into enumNatureParoi, falling back to NOT_FOUND.
 */
using System;
using Newtonsoft.Json;
using SQLite;

namespace NorveTor.Public
{
    public class Caracteristique
    {
        /// <summary>
        /// Wall materials numbered 1 to 14 in declaration order; 0 is kept for NOT_FOUND, which is
        /// also the value a default enumNatureParoi holds.
        /// </summary>
        public enum enumNatureParoi
        {
            NOT_FOUND = 0,
            L00_FONTE = 1, //>Fonte
            L01_ACIER_NON_ALLIE = 2, //>Acier non allié
            L05_ACIER_ALUMINIE = 3, //>Acier aluminié
            L10_ALUMINIUM_4047 = 4, //>Aluminium 4047
            L11_ALUMINIUM_1200 = 5, //>Aluminium 1200
            L13_ALUMINIUM_6060 = 6, //>Aluminium 6060
            L20_INOX_304 = 7, //>Inox 304
            L30_INOX_304L = 8, //>Inox 304L
            L40_INOX_316 = 9, //>Inox 316
            L50_INOX_316L_TI = 10, //>Inox 316L/Ti
            L60_INOX_316L = 11, //>Inox 316L
            L70_INOX_904L = 12, //>Inox 904L
            L80_ACIER_EMAILLE = 13, //>Acier émaillé
            L99_MATERIAU_A_DECLARER = 14, //>Matériau à déclarer
        }

        string id;
        /// <summary>
        /// Primary key of the SQLite table, so two features with the same Id cannot both be stored.
        /// </summary>
        [SQLite.PrimaryKey][JsonProperty(PropertyName = "id")]
        public String Id { get => id; set => id = value; }

        string idProduit;
        [JsonProperty(PropertyName = "idProduit")]
        public String IdProduit { get => idProduit; set => idProduit = value; }

        string distSecu;
        [JsonProperty(PropertyName = "distSecu")]
        public String DistSecu { get => distSecu; set => distSecu = value; }

        string distSecuEN;
        [JsonProperty(PropertyName = "distSecuEN")]
        public String DistSecuEN { get => distSecuEN; set => distSecuEN = value; }

        /// <summary>
        /// Text, not a number; Conduit.SqlFormat exposes it as the di column of each conduit row.
        /// </summary>
        string di;
        [JsonProperty(PropertyName = "Di")]
        public String Di { get => di; set => di = value; }

        string di2;
        [JsonProperty(PropertyName = "Di2")]
        public String Di2 { get => di2; set => di2 = value; }

        string dext;
        [JsonProperty(PropertyName = "Dext")]
        public String Dext { get => dext; set => dext = value; }

        string resistTherm;
        [JsonProperty(PropertyName = "resistTherm")]
        public String ResistTherm { get => resistTherm; set => resistTherm = value; }

        string epaisIso;
        [JsonProperty(PropertyName = "epaisIso")]
        public String EpaisIso { get => epaisIso; set => epaisIso = value; }

        string condTherm;
        [JsonProperty(PropertyName = "condTherm")]
        public String CondTherm { get => condTherm; set => condTherm = value; }

        string epaisParoi;
        [JsonProperty(PropertyName = "epaisParoi")]
        public String EpaisParoi { get => epaisParoi; set => epaisParoi = value; }

        string rugoParoiInt;
        [JsonProperty(PropertyName = "rugoParoiInt")]
        public String RugoParoiInt { get => rugoParoiInt; set => rugoParoiInt = value; }

        string rugoParoiAirInt;
        [JsonProperty(PropertyName = "rugoParoiAirInt")]
        public String RugoParoiAirInt { get => rugoParoiAirInt; set => rugoParoiAirInt = value; }

        string rugoParoiAirExt;
        [JsonProperty(PropertyName = "rugoParoiAirExt")]
        public String RugoParoiAirExt { get => rugoParoiAirExt; set => rugoParoiAirExt = value; }

        /// <summary>
        /// Kept as a raw string; getNatureParoi maps such a string onto enumNatureParoi.
        /// </summary>
        string natureParoi;
        [JsonProperty(PropertyName = "natureParoi")]
        public String NatureParoi { get => natureParoi; set => natureParoi = value; }

        /// <summary>
        /// The feature's wording, the code it is sorted by, and its works and price codes, which
        /// DeviceRepository reads for the flue's features.
        /// </summary>
        string libelle;
        [JsonProperty(PropertyName = "libelle")]
        public String Libelle { get => libelle; set => libelle = value; }

        string code;
        [JsonProperty(PropertyName = "code")]
        public String Code { get => code; set => code = value; }

        string codeTravaux;
        [JsonProperty(PropertyName = "codeTravaux")]
        public String CodeTravaux { get => codeTravaux; set => codeTravaux = value; }

        string codeTarif;
        [JsonProperty(PropertyName = "codeTarif")]
        public String CodeTarif { get => codeTarif; set => codeTarif = value; }

        /// <summary>
        /// Uses Enum.TryParse, which accepts a member name, matched case-sensitively, or a number:
        /// "L20_INOX_304" and "7" both give L20_INOX_304, while null, an empty string or "Inox 304"
        /// fail and give NOT_FOUND.
        /// </summary>
        public static enumNatureParoi getNatureParoi(String idNatureParoi)
        {
            enumNatureParoi natureParoi;

            // A numeric string parses even when no member carries that number, so "99" returns the
            // value 99 rather than NOT_FOUND.
            if (!enumNatureParoi.TryParse(idNatureParoi, out natureParoi))
                natureParoi = enumNatureParoi.NOT_FOUND;
            return natureParoi;
        }
    }
}
