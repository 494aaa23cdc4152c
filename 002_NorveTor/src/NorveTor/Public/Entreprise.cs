/*
 * Carries the company record sent by the server, deserialized by Newtonsoft under JSON names that
 * differ from the property names, and stored as one SQLite row keyed by the server id; the two
 * flags derived from it are read-only and left out of JSON.
 */
using System;
using Newtonsoft.Json;
using SQLite;

namespace NorveTor.Public
{
    public class Entreprise
    {
        /// <summary>
        /// The server id is mapped to IdServer; it is also the SQLite primary key, so a second
        /// sync replaces the row.
        /// </summary>
        string id;
        [PrimaryKey]
        [JsonProperty(PropertyName = "id")]
        public String IdServer { get => id; set => id = value; }

        string _nom;
        [JsonProperty(PropertyName = "nomEntreprise")]
        public String nom { get => _nom; set => _nom = value; }

        string _formule;
        [JsonProperty(PropertyName = "formule")]
        public String formule { get => _formule; set => _formule = value; }

        /// <summary>
        /// Kept as text, not as a count.
        /// </summary>
        string _nbrUser;
        [JsonProperty(PropertyName = "nbrUser")]
        public string nbrUser { get => _nbrUser; set => _nbrUser = value; }

        /// <summary>
        /// A DateTime, so a payload without dthExpiration leaves it at DateTime.MinValue.
        /// </summary>
        DateTime _dthExpiration;
        [JsonProperty(PropertyName = "dthExpiration")]
        public DateTime dthExpiration { get => _dthExpiration; set => _dthExpiration = value; }

        string actualite;
        [JsonProperty(PropertyName = "actu")]
        public String actu { get => actualite; set => actualite = value; }


        string image;
        [JsonProperty(PropertyName = "media5")]
        public String media5 { get => image; set => image = value; }

        /// <summary>
        /// True for any non-empty media5, whatever it contains; null and "" both give false.
        /// </summary>
        [JsonIgnore]
        public Boolean hasLogo
        {
            get { return (String.IsNullOrEmpty(media5)== false); } 
        }

        [JsonIgnore]
        public Boolean hasActu
        {
            get { return (String.IsNullOrEmpty(actu) == false); }
        }
    }
}
