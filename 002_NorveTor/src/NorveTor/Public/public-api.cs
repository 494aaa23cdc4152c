using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using SQLite;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Refit;
using System.Threading.Tasks;
using App;

namespace NorveTor.Public
{
    /// <summary>
    /// Each JSON key matches its backing field name, and Id is the SQLite primary key, so a second
    /// designation with the same Id targets the same row.
    /// </summary>
    public class Designation
    {
        #region Attributs
        string id;
        [JsonProperty(PropertyName = "id")]
        [PrimaryKey]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        string idProduit;
        [JsonProperty(PropertyName = "idProduit")]
        public string IdProduit
        {
            get { return idProduit; }
            set { idProduit = value; }
        }


        string classeCondens;
        [JsonProperty(PropertyName = "classeCondens")]
        public string ClasseCondens
        {
            get { return classeCondens; }
            set { classeCondens = value; }
        }

        /// <summary>
        /// The JSON key is "combEvacFumee" while the property is EvacCombustible, so renaming the
        /// property does not change the JSON mapping; renaming the attribute value does.
        /// </summary>
        string combEvacFumee;
        [JsonProperty(PropertyName = "combEvacFumee")]
        public string EvacCombustible
        {
            get { return combEvacFumee; }
            set { combEvacFumee = value; }
        }
        #endregion

        #region Methodes
        /// <summary>
        /// The literal is the receiver, so a null ClasseCondens gives false instead of throwing;
        /// the comparison is ordinal and case-sensitive, so "d" is not class D.
        /// </summary>
        public bool isClassD()
        {
            return "D".Equals(ClasseCondens);
        }

        public bool isClassW()
        {
            return "W".Equals(ClasseCondens);
        }

        /// <summary>
        /// Read is tested before Write, so a value carrying both flags gives "GAZ"; a value
        /// carrying neither gives null, which callers must handle.
        /// </summary>
        public static string GetCombustiblePrincipal(FieldFlags combustible)
        {
            if (combustible.HasFlag(FieldFlags.Read))
            {
                return "GAZ";
            }
            else if (combustible.HasFlag(FieldFlags.Write))
            {
                return "BOIS";
            }
            return null;
        }
        #endregion
    }

    /// <summary>
    /// Rows go to the table named "DossierClient", the same name DossierClientBuild115 maps.
    /// </summary>
    [Table("DossierClient")]
    public class DossierClientWithReponses : DossierClient
    {
        #region Attributs
        /// <summary>
        /// Marked JsonIgnore but not Ignore, so SQLite stores this column while JSON skips it.
        /// </summary>
        FieldFlags combustibleDB;
        [JsonIgnore]
        public FieldFlags TypeAppareilDB
        {
            get { return combustibleDB; }
            set { combustibleDB = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null; like TypeAppareilDB it is stored but never
        /// serialized.
        /// </summary>
        string modeleAppareil = "";
        [JsonIgnore]
        public string NomModeleAppareil
        {
            get { return modeleAppareil; }
            set { modeleAppareil = value; }
        }

        /**
         * VARIABLES GENERALES
         */
        #region TypeAppareil
        /// <summary>
        /// Enumeration sur les type d'appareils
        /// Utilisé pour stocker les choix utilisateurs sur les appareils
        /// </summary>
        public sealed class EnumTypeAppareil
        {
            /// <summary>
            /// The constructor takes index first, then value, so POELE has index 1 and value 2, and
            /// ATRE has index 0 and value 11.
            /// </summary>
            public static readonly EnumTypeAppareil POELE = new EnumTypeAppareil(1, 2, "Poêle");
            public static readonly EnumTypeAppareil POELE_DE_MASSE = new EnumTypeAppareil(2, 3, "Poêle de masse");
            public static readonly EnumTypeAppareil INSERT = new EnumTypeAppareil(3, 5, "Insert");
            public static readonly EnumTypeAppareil CUISINIERE = new EnumTypeAppareil(4, 7, "Cuisinière");
            public static readonly EnumTypeAppareil FOYER_OUVERT = new EnumTypeAppareil(5, 8, "Foyer ouvert");
            public static readonly EnumTypeAppareil ATRE = new EnumTypeAppareil(0, 11, "Modèle à spécifier");

            /// <summary>
            /// FromValue searches only this list, so an instance that is not listed here is never
            /// found by value.
            /// </summary>
            public static readonly List<EnumTypeAppareil> listTypesAppareil = new List<EnumTypeAppareil>
            {
                POELE,
                POELE_DE_MASSE,
                INSERT,
                CUISINIERE,
                FOYER_OUVERT,
                ATRE
            };

            public int value { get { return _value; } }
            public int index { get { return _index; } }
            public string name { get { return _name; } }

            int _value;
            int _index;
            string _name;

            /// <summary>
            /// Private, so the static instances are the only ones; note that i fills _index and v
            /// fills _value, the reverse of the argument names one might expect.
            /// </summary>
            EnumTypeAppareil(int i, int v, string name)
            {
                _value = v;
                _index = i;
                _name = name;
            }

            /// <summary>
            /// Matches on value, not index: FromValue(5) gives INSERT and FromValue(3) gives
            /// POELE_DE_MASSE, and a value with no match, such as 1, gives null.
            /// </summary>
            public static EnumTypeAppareil FromValue(int value)
            {
                foreach (EnumTypeAppareil ETA in listTypesAppareil)
                {
                    if (ETA.value == value)
                    {
                        return ETA;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Ignored by both SQLite and JSON, so after a row or JSON object is loaded this stays null
        /// until code sets it.
        /// </summary>
        EnumTypeAppareil typeAppareil;
        [JsonIgnore]
        [Ignore]
        public EnumTypeAppareil TypeAppareil
        {
            get { return typeAppareil; }
            set { typeAppareil = value; }
        }

        [JsonIgnore]
        [Ignore]
        public int TypeAppareilIndex
        {
            get
            {
                // An unset choice reports 0, which is also ATRE's index, so the index alone cannot
                // tell "not chosen" from ATRE.
                if (TypeAppareil == null)
                {
                    return 0;
                }
                return TypeAppareil.index;
            }
        }

        [JsonIgnore]
        [Ignore]
        public string TypeAppareilName
        {
            get
            {
                // An unset choice reads as an empty name rather than null, so callers can show it
                // without a null check.
                if (TypeAppareil == null)
                {
                    return "";
                }
                return TypeAppareil.name;
            }
        }
        #endregion
        #endregion
        #region Methodes
        public DossierClient getDossierClient()
        {
            // A raw copy: it keeps the ids, dates, state and Version, so it stands for the same
            // stored file.
            return new DossierClient(this, true);
        }
        #endregion
    }

    /// <summary>
    /// Maps the same "DossierClient" table name with an int auto-increment key; SQLite-net fills Id
    /// from the new row id on insert.
    /// </summary>
    [Table("DossierClient")]
    public class DossierClientBuild115
    {
        #region Attributs
        int id;
        [PrimaryKey, AutoIncrement]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        int version;
        public int Version
        {
            get { return version; }
            set { version = value; }
        }
        
        int idServerDC;
        public int IdServerDC
        {
            get { return idServerDC; }
            set { idServerDC = value; }
        }

        string identifiantManuel;
        public string IdentifiantManuel
        {
            get { return identifiantManuel; }
            set { identifiantManuel = value; }
        }

        /// <summary>
        /// Nullable, so a file with no civility stored keeps null rather than the enum's default
        /// member.
        /// </summary>
        DossierClient.EnumCivilite? _civilite;
        public DossierClient.EnumCivilite? Civilite
        {
            get { return _civilite; }
            set { _civilite = value; }
        }

        string _nom;
        public string Nom
        {
            get { return _nom; }
            set { _nom = value; }
        }

        string prenom;
        public string Prenom
        {
            get { return prenom; }
            set { prenom = value; }
        }

        string adresse;
        public string Adresse
        {
            get { return adresse; }
            set { adresse = value; }
        }

        string cp;
        public string Cp
        {
            get { return cp; }
            set { cp = value; }
        }

        string ville;
        public string Ville
        {
            get { return ville; }
            set { ville = value; }
        }

        int paysValue;
        public int PaysValue
        {
            get { return paysValue; }
            set { paysValue = value; }
        }

        string email;
        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        string telephone;
        public string Telephone
        {
            get { return telephone; }
            set { telephone = value; }
        }

        bool memeAdresseInstallation;
        public bool MemeAdresseInstallation
        {
            get { return memeAdresseInstallation; }
            set { memeAdresseInstallation = value; }
        }

        /// <summary>
        /// Stored as an int next to the bool MemeAdresseInstallation; nothing in this class keeps
        /// the two in step.
        /// </summary>
        int memeAdresseInstallationPDF;
        public int MemeAdresseInstallationPDF
        {
            get { return memeAdresseInstallationPDF; }
            set { memeAdresseInstallationPDF = value; }
        }

        string adresseInstallation;
        public string AdresseInstallation
        {
            get { return adresseInstallation; }
            set { adresseInstallation = value; }
        }

        string cpInstallation;
        public string CpInstallation
        {
            get { return cpInstallation; }
            set { cpInstallation = value; }
        }

        string villeInstallation;
        public string VilleInstallation
        {
            get { return villeInstallation; }
            set { villeInstallation = value; }
        }

        int paysValueInstallation;
        public int PaysValueInstallation
        {
            get { return paysValueInstallation; }
            set { paysValueInstallation = value; }
        }

        /// <summary>
        /// Dates are kept as plain strings; no parsing or format check happens here.
        /// </summary>
        string dthCreation;
        public string DthCreation
        {
            get { return dthCreation; }
            set { dthCreation = value; }
        }

        string dthModification;
        public string DthModification
        {
            get { return dthModification; }
            set { dthModification = value; }
        }
        
        bool inactif;
        public bool Inactif
        {
            get { return inactif; }
            set { inactif = value; }
        }

        bool aSynchroniser;
        public bool ASynchroniser
        {
            get { return aSynchroniser; }
            set { aSynchroniser = value; }
        }
        #endregion

        /// <summary>
        /// New instances start with both country values at 1; any value set afterwards, by object
        /// initializer or when loading a row, replaces it.
        /// </summary>
        public DossierClientBuild115()
        {
            PaysValue = 1;
            PaysValueInstallation = 1;
        }
    }

    /// <summary>
    /// Every method packs its single argument into an object array, asks requestBuilder for the
    /// delegate matching the method name and parameter types, calls it with Client, and casts the
    /// returned object to the interface's Task type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DebuggerNonUserCode]
    internal class AutoGeneratedIWebServices : IWebServices
    {
        /// <summary>
        /// One HttpClient is shared by every call on this instance; only this class and subclasses
        /// can replace it.
        /// </summary>
        public HttpClient Client { get; protected set; }
        readonly IRequestBuilder requestBuilder;
        public AutoGeneratedIWebServices(HttpClient client, IRequestBuilder requestBuilder)
        {
            Client = client;
            this.requestBuilder = requestBuilder;
        }
        /// <summary>
        /// The name string and Type array must match the IWebServices member exactly; renaming the
        /// interface method or changing its parameter type without updating them leaves the lookup
        /// unmatched.
        /// </summary>
        public virtual Task<WebServices.InSignInUp> SignUp(WebServices.OutSignInUp json)
        {
            var arguments = new object[] { json };
            return (Task<WebServices.InSignInUp>)requestBuilder.BuildRestResultFuncForMethod("SignUp", new Type[] { typeof(WebServices.OutSignInUp) } )(Client, arguments);
        }
        public virtual Task<WebServices.InSignInUp> SignIn(WebServices.OutSignInUp json)
        {
            var arguments = new object[] { json };
            return (Task<WebServices.InSignInUp>)requestBuilder.BuildRestResultFuncForMethod("SignIn", new Type[] { typeof(WebServices.OutSignInUp) } )(Client, arguments);
        }
        /// <summary>
        /// A plain Task carries no response body to the caller; only completion or failure is
        /// observed, as with GeneratePDF.
        /// </summary>
        public virtual Task ForgotPassword(WebServices.OutForgotPassword json)
        {
            var arguments = new object[] { json };
            return (Task)requestBuilder.BuildRestResultFuncForMethod("ForgotPassword", new Type[] { typeof(WebServices.OutForgotPassword) } )(Client, arguments);
        }
        public virtual Task<WebServices.InGetDataPackage> GetDataPackage(WebServices.OutGetDataPackage json)
        {
            var arguments = new object[] { json };
            return (Task<WebServices.InGetDataPackage>)requestBuilder.BuildRestResultFuncForMethod("GetDataPackage", new Type[] { typeof(WebServices.OutGetDataPackage) } )(Client, arguments);
        }
        /// <summary>
        /// The response is cast to a list of base DossierClient objects, so the in-memory appliance
        /// fields of DossierClientWithReponses are not part of it.
        /// </summary>
        public virtual Task<List<DossierClient>> GetListDossierClients(WebServices.OutGetListDossierClients data)
        {
            var arguments = new object[] { data };
            return (Task<List<DossierClient>>)requestBuilder.BuildRestResultFuncForMethod("GetListDossierClients", new Type[] { typeof(WebServices.OutGetListDossierClients) } )(Client, arguments);
        }
        public virtual Task<WebServices.InCreateDossierClient> CreateDossierClient(WebServices.OutCreateDossierClient data)
        {
            var arguments = new object[] { data };
            return (Task<WebServices.InCreateDossierClient>)requestBuilder.BuildRestResultFuncForMethod("CreateDossierClient", new Type[] { typeof(WebServices.OutCreateDossierClient) } )(Client, arguments);
        }
        public virtual Task<WebServices.InUpdateDossierClient> UpdateDossierClient(WebServices.OutUpdateDossierClient data)
        {
            var arguments = new object[] { data };
            return (Task<WebServices.InUpdateDossierClient>)requestBuilder.BuildRestResultFuncForMethod("UpdateDossierClient", new Type[] { typeof(WebServices.OutUpdateDossierClient) } )(Client, arguments);
        }
        /// <summary>
        /// The method is named GetListUsers while the result type is InSelectUserPackage; the
        /// lookup uses the method name only.
        /// </summary>
        public virtual Task<WebServices.InSelectUserPackage> GetListUsers(WebServices.OutGetListUsers data)
        {
            var arguments = new object[] { data };
            return (Task<WebServices.InSelectUserPackage>)requestBuilder.BuildRestResultFuncForMethod("GetListUsers", new Type[] { typeof(WebServices.OutGetListUsers) } )(Client, arguments);
        }
        public virtual Task GeneratePDF(WebServices.OutGeneratePDF data)
        {
            var arguments = new object[] { data };
            return (Task)requestBuilder.BuildRestResultFuncForMethod("GeneratePDF", new Type[] { typeof(WebServices.OutGeneratePDF) } )(Client, arguments);
        }
    }
}
