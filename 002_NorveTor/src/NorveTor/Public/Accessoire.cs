/*
 * Holds an accessory record that is stored as an SQLite row keyed by a string Id and read from or
 * written to JSON under its own property names. FormeCoude holds an elbow shape as text, and it
 * can be turned two ways: into a FieldFlags value through ConstantProvider, or into a bracketed
 * display label. Each mapping has an instance overload that passes the stored FormeCoude to a
 * static overload, so the mapping can also be used on a bare string.
 */
using SQLite;
using Newtonsoft.Json;
using App;

namespace NorveTor.Public
{
    public class Accessoire
    {
        private string id;

        /// <summary>
        /// The key is not marked AutoIncrement, so its value comes from the JSON or from the
        /// caller, not from the database.
        /// </summary>
        [PrimaryKey, JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        private string idProduit;
        [JsonProperty(PropertyName = "idProduit")]
        public string IdProduit
        {
            get { return this.idProduit; }
            set { this.idProduit = value; }
        }

        private string nom;

        /// <summary>
        /// In JSON this value is named "nom_marque", not "nom".
        /// </summary>
        [JsonProperty(PropertyName = "nom_marque")]
        public string Nom
        {
            get { return this.nom; }
            set { this.nom = value; }
        }

        private string coudeAngleDispo;

        [JsonProperty(PropertyName = "coudeAngleDispo")]
        public string CoudeAngleDispo
        {
            get { return coudeAngleDispo; }
            set { coudeAngleDispo = value; }
        }

        private string dzetaCoude;

        [JsonProperty(PropertyName = "DzetaCoude")]
        public string DzetaCoude
        {
            get { return dzetaCoude; }
            set { dzetaCoude = value; }
        }

        private string formeCoude;

        [JsonProperty(PropertyName = "formeCoude")]
        public string FormeCoude
        {
            get { return formeCoude; }
            set { formeCoude = value; }
        }

        public FieldFlags formeCoudeToEchoixId()
        {
            return formeCoudeToEchoixId(FormeCoude);
        }

        /// <summary>
        /// Each test is an exact, case-sensitive string match against four known shapes. Any other
        /// value, null included, falls through to ConstantProvider.Get(1). For example, "90° T"
        /// matches the fourth test and returns ConstantProvider.Get(7) cast to FieldFlags.
        /// </summary>
        public static FieldFlags formeCoudeToEchoixId(string forme)
        {
            if(forme == "1/8 L-1") return (FieldFlags)ConstantProvider.Get(2);
            if(forme == "135° T") return (FieldFlags)ConstantProvider.Get(3);
            if(forme == "1/8 L-2") return (FieldFlags)ConstantProvider.Get(5);
            if(forme == "90° T") return (FieldFlags)ConstantProvider.Get(7);

            return (FieldFlags)ConstantProvider.Get(1);
        }

        public string formeCoudeToString()
        {
            return formeCoudeToString(FormeCoude);
        }
        /// <summary>
        /// This recognises the same four shapes as the flag mapping. An unknown value or null gives
        /// null here, not an empty string.
        /// </summary>
        public static string formeCoudeToString(string forme)
        {
            if (forme == "1/8 L-1") return "( Domino L-1 )";
            if (forme == "135° T") return "( Domino T 135° )";
            if (forme == "1/8 L-2") return "( Domino L-2 )";
            if (forme == "90° T") return "( Domino T 90° )";

            return null;
        }

        public Accessoire() { }
    }
}
