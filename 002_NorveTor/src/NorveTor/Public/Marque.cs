/*
 * Describes a brand stored in SQLite under Id; Conduit.SqlFormat joins it on Id = IdMarque and
 * exposes Nom as libelle.
 */
using System;
using Newtonsoft.Json;
using SQLite;

namespace NorveTor.Public
{
    public class Marque
    {
        public enum TypeMarque
        {
            APPAREIL = 1, //>Appareil
            CONDUIT = 2, //>Conduit
            APPAREIL_CONDUIT = 3, //>Les deux
        }

        string id;
        [SQLite.PrimaryKey][JsonProperty(PropertyName = "id")]
        public String Id { get => id; set => id = value; }

        string nom;
        [JsonProperty(PropertyName = "nom_marque")]
        public String Nom { get => nom; set => nom = value; }

        string idfabricant;
        [JsonProperty(PropertyName = "idfabricant")]
        public String Idfabricant { get => idfabricant; set => idfabricant = value; }

        /// <summary>
        /// A string, while TypeMarque is an int enum whose third value covers brands of both kinds.
        /// </summary>
        string type;
        [JsonProperty(PropertyName = "type")]
        public String Type { get => type; set => type = value; }
    }
}
