/*
 * Holds a user record deserialized from the server's JSON and stored in SQLite under the integer
 * server id, plus JSON-ignored helpers built on it: a telephone flag, two display forms of the
 * name and a profile-completeness check.
 */
using System;
using Newtonsoft.Json;
using SQLite;

namespace NorveTor.Public
{
    public class User
    {
        int id;
        [PrimaryKey]
        [JsonProperty(PropertyName = "id")]
        public int IdServer { get => id; set => id = value; }

        string _nom;
        [JsonProperty(PropertyName = "nom")]
        public String nom { get => _nom; set => _nom = value; }

        string _prenom;
        [JsonProperty(PropertyName = "prenom")]
        public String prenom { get => _prenom; set => _prenom = value; }

        string _identifiant;
        [JsonProperty(PropertyName = "utilisat")]
        public String identifiant { get => _identifiant; set => _identifiant = value; }

        string _email;
        [JsonProperty(PropertyName = "email")]
        public String email { get => _email; set => _email = value; }

        string _fonction;
        [JsonProperty(PropertyName = "fonction")]
        public String fonction { get => _fonction; set => _fonction = value; }

        string _entreprise;
        [JsonProperty(PropertyName = "entreprise")]
        public string entreprise { get => _entreprise; set => _entreprise = value; }

        string _optionTel;
        [JsonProperty(PropertyName = "option_tel")]
        public String optionTel { get => _optionTel; set => _optionTel = value; }

        string _optionDecennale;
        [JsonProperty(PropertyName = "option_decennale")]
        public String optionDecennale { get => _optionDecennale; set => _optionDecennale = value; }

        string _optionCombustibles;
        [JsonProperty(PropertyName = "option_combustibles")]
        public String optionCombustibles { get => _optionCombustibles; set => _optionCombustibles = value; }

        string _optionActiviteEntreprise;
        [JsonProperty(PropertyName = "option_activiteEntreprise")]
        public String optionActiviteEntreprise { get => _optionActiviteEntreprise; set => _optionActiviteEntreprise = value; }

        /// <summary>
        /// True as soon as optionTel is non-empty, so any text, even "0", turns it on.
        /// </summary>
        [JsonIgnore]
        public Boolean demandeTelPourChaqueClient
        {
            get { return (String.IsNullOrEmpty(optionTel) == false); }
        }

        /// <summary>
        /// Family name first: nom "a" and prenom "b" give "a b"; both null give "", and an empty
        /// nom is not treated as missing, so it gives " b".
        /// </summary>
        [JsonIgnore]
        public String NomPrenom
        {
            get { if (prenom == null) return nom ?? ""; else if (nom == null) return prenom; else return nom + " " + prenom; }
        }
        /// <summary>
        /// First name, then the upper-cased family name, as in "b A"; unlike NomPrenom it returns
        /// null when both are null, and ToUpper uses the current culture.
        /// </summary>
        [JsonIgnore]
        public String PrenomNOM
        {
            get { if (nom == null) return prenom; else if (prenom == null) return nom.ToUpper(); else return prenom + " " + nom.ToUpper();}
        }

        /// <summary>
        /// Checks nom, prenom, email and fonction only, each non-null and non-empty; a value made
        /// of spaces still passes, and the option fields are never checked.
        /// </summary>
        public Boolean isProfileComplete()
        {
            if (String.IsNullOrEmpty(nom)) return false;
            if (String.IsNullOrEmpty(prenom)) return false;
            if (String.IsNullOrEmpty(email)) return false;
            if (String.IsNullOrEmpty(fonction)) return false;
            return true;
        }
    }
}
