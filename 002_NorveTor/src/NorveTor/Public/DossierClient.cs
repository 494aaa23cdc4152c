/*
 * Holds one customer file for SQLite storage and JSON exchange, keeping a local Id alongside the
 * server id IdServerDC. The two countries (customer and installation) live only in memory as
 * EnumPays objects and are persisted through their stored int values, PaysValue and
 * PaysValueInstallation. Every date set is normalised to UTC, and local-time views are derived on
 * read. Answers and chapters are in-memory lists rather than columns: loadFromDatabase fills them,
 * setReponses and CreateChapitreWithResults change them and clear chapters that have gone stale,
 * and save stamps the dates and raises the sync flag whenever a change must reach the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App;
using Newtonsoft.Json;
using SQLite;

namespace NorveTor.Public
{
    public partial class DossierClient
    {
        public sealed partial class EnumPays
        {
            /// <summary>
            /// Each country carries three things: a list position, a stored int and a label. FRANCE
            /// and DEFAULT share position 0 and stored value 1, so the only difference between them
            /// is the label; DEFAULT has an empty label.
            /// </summary>
            public static readonly EnumPays FRANCE = new EnumPays(0, 1, "FRANCE");
            public static readonly EnumPays DEFAULT = new EnumPays(0, 1, "");
            public static readonly EnumPays MONACO = new EnumPays(1, 2, "MONACO");

            public static readonly EnumPays ALLEMAGNE = new EnumPays(2, 4, "ALLEMAGNE");
            /// <summary>
            /// Some positions and values come from ConstantProvider.c, so these entries have no
            /// literal numbers to read here.
            /// </summary>
            public static readonly EnumPays BELGIQUE = new EnumPays(ConstantProvider.c(4), 8, "BELGIQUE");
            public static readonly EnumPays ESPAGNE = new EnumPays(4, 16, "ESPAGNE");
            public static readonly EnumPays ITALIE = new EnumPays(ConstantProvider.c(0), ConstantProvider.c(11), "ITALIE");
            public static readonly EnumPays SUISSE = new EnumPays(ConstantProvider.c(12), ConstantProvider.c(13), "SUISSE");
            public static readonly EnumPays AUTRE = new EnumPays(ConstantProvider.c(10), ConstantProvider.c(14), "AUTRE");


            /// <summary>
            /// listPays is the list every lookup searches. listPaysDefault differs only in starting
            /// with DEFAULT, and no lookup here reads it.
            /// </summary>
            public static readonly List<EnumPays> listPays = new List<EnumPays>() { FRANCE, MONACO, ALLEMAGNE, BELGIQUE, ESPAGNE, ITALIE, SUISSE, AUTRE };
            public static readonly List<EnumPays> listPaysDefault = new List<EnumPays>() { DEFAULT, MONACO, ALLEMAGNE, BELGIQUE, ESPAGNE, ITALIE, SUISSE, AUTRE };

            private readonly string val;
            private readonly int valToStore;
            private readonly int index;
            /// <summary>
            /// The constructor is private, so the static fields above are the only instances that
            /// exist.
            /// </summary>
            private EnumPays(int index, int valToStore, string val)
            {
                this.index = index;
                this.valToStore = valToStore;
                this.val = val;
            }
            public override string ToString()
            {
                return val;
            }
            public int getValue()
            {
                return valToStore;
            }
            /// <summary>
            /// Scans the whole list, so a later match would win over an earlier one; an unknown
            /// value gives AUTRE. For example, 4 gives ALLEMAGNE and 99 gives AUTRE. Value 1 gives
            /// FRANCE, never DEFAULT, because DEFAULT is not in listPays.
            /// </summary>
            public static EnumPays FromValue(int value)
            {
                EnumPays result = EnumPays.AUTRE;
                foreach (EnumPays enumPays in listPays)
                {
                    if (enumPays.getValue() == value)
                    {
                        result = enumPays;
                    }
                }
                return result;
            }
            /// <summary>
            /// An entry whose stored index equals ConstantProvider.c(10), as AUTRE was built with,
            /// reports the last position in listPays: 7 for its eight entries. Every other entry
            /// reports its own stored index.
            /// </summary>
            public int getIndex()
            {
                if (this.index == ConstantProvider.c(10))
                {
                    return listPays.Count - 1;
                }
                else
                {
                    return this.index;
                }
            }
            /// <summary>
            /// Inverse of getIndex: the country at that picker position, AUTRE when no entry has
            /// it.
            /// </summary>
            public static EnumPays FromIndex(int index)
            {
                // Returns the first match in listPays order, so when two entries report the same
                // position, the earlier one wins.
                foreach (EnumPays enumPays in listPays)
                {
                    if (enumPays.getIndex() == index)
                    {
                        return enumPays;
                    }
                }
                return EnumPays.AUTRE;
            }
        }

        /// <summary>
        /// The stored numbers are powers of two, and the Civilite column keeps this int.
        /// </summary>
        public enum EnumCivilite : int
        {
            MadameEtMonsieur = 1,
            Monsieur = 2,
            Madame = 4,
            Messieurs = 8,
            Mesdames = 16,
        }

        private int _Id { get; set; }
        [PrimaryKey, AutoIncrement, JsonIgnore]
        public int Id { get => _Id; set { _Id = value; } }

        public int Version { get; set; }

        private int _IdServerDC { get; set; }
        [JsonProperty(PropertyName = "IdDossierClient")]
        public int IdServerDC { get => _IdServerDC; set { _IdServerDC = value; } }

        /// <summary>
        /// Server number once the server has assigned one (non-zero), otherwise the local row id.
        /// </summary>
        [Ignore, JsonIgnore]
        public int NumDossier
        {
            get
            {
                if (this.IdServerDC != 0)
                {
                    return this.IdServerDC;
                }
                else
                {
                    return Id;
                }
            }
        }

        /// <summary>
        /// Same choice as NumDossier, but a file with no server number is tagged. For example,
        /// IdServerDC 0 and Id 12 give "12-MANUEL".
        /// </summary>
        [Ignore, JsonIgnore]
        public string NumDossierString
        {
            get
            {
                if (this.IdServerDC != 0)
                {
                    return this.IdServerDC.ToString();
                }
                else
                {
                    return Id + "-MANUEL";
                }
            }
        }

        private string _IdentifiantManuel { get; set; }
        [JsonProperty(PropertyName = "IdentifiantManuel")]
        public string IdentifiantManuel { get => _IdentifiantManuel; set { _IdentifiantManuel = value; } }



        private EnumCivilite? _civilite { get; set; }
        [JsonProperty(PropertyName = "Civilite")]
        public EnumCivilite? Civilite { get => _civilite; set { _civilite = value; } }


        private string _Nom { get; set; }
        [JsonProperty(PropertyName = "Nom")]
        public string Nom { get => _Nom; set { _Nom = value; } }

        private string _Prenom { get; set; }
        [JsonProperty(PropertyName = "Prenom")]
        public string Prenom { get => _Prenom; set { _Prenom = value; } }

        private string _Adresse { get; set; }
        [JsonProperty(PropertyName = "Adresse")]
        public string Adresse { get => _Adresse; set { _Adresse = value; } }

        private string _Cp { get; set; }
        [JsonProperty(PropertyName = "Cp")]
        public string Cp { get => _Cp; set { _Cp = value; } }

        private string _Ville { get; set; }
        [JsonProperty(PropertyName = "Ville")]
        public string Ville { get => _Ville; set { _Ville = value; } }

        /// <summary>
        /// Starts at FRANCE, so a file whose PaysValue is never set keeps France.
        /// </summary>
        private EnumPays _Pays { get; set; } = EnumPays.FRANCE;

        /// <summary>
        /// Not a column or JSON field: it is persisted through PaysValue, and PaysIndex converts it
        /// for list positions.
        /// </summary>
        [Ignore, JsonIgnore]
        public EnumPays Pays { get => _Pays; set { _Pays = value; } }

        [Ignore, JsonIgnore]
        public int PaysIndex
        {
            get
            {
                return this.Pays.getIndex();
            }
            set
            {
                this.Pays = EnumPays.FromIndex(value);
            }
        }

        /// <summary>
        /// The form of the country that SQLite and JSON store. Reading or writing it passes through
        /// getValue and FromValue, so an unknown number becomes AUTRE.
        /// </summary>
        [JsonProperty(PropertyName = "PaysValue")]
        public int PaysValue
        {
            get
            {
                return this.Pays.getValue();
            }
            set
            {
                this.Pays = EnumPays.FromValue(value);
            }
        }

        /// <summary>
        /// Checks the installation country, not the customer's. DEFAULT does not count even though
        /// its stored value equals France's.
        /// </summary>
        public bool isInstallationFrance_Monaco()
        {
            return new List<EnumPays> { EnumPays.FRANCE, EnumPays.MONACO }.Contains(PaysInstallation);
        }

        private string _Email { get; set; }
        [JsonProperty(PropertyName = "Email")]
        public string Email { get => _Email; set { _Email = value; } }

        private string _Telephone { get; set; }
        [JsonProperty(PropertyName = "Telephone")]
        public string Telephone { get => _Telephone; set { _Telephone = value; } }

        private string _Telephone2 { get; set; }
        [JsonProperty(PropertyName = "Telephone2")]
        public string Telephone2 { get => _Telephone2; set { _Telephone2 = value; } }

        /// <summary>
        /// Nullable so that "not answered" differs from "no". MemeAdresseInstallation reads null as
        /// false, while AutreAdresseInstallation is true only for an explicit false.
        /// </summary>
        private bool? _memeAdresseInstallation { get; set; }

        [JsonIgnore]
        public bool MemeAdresseInstallation { get => this._memeAdresseInstallation == true; set { this._memeAdresseInstallation = value; } }

        /// <summary>
        /// Write-only, so it can only take a value from JSON: 1 gives true, and any other number
        /// gives false.
        /// </summary>
        [JsonProperty(PropertyName = "MemeAdresseInstallation")]
        public int MemeAdresseInstallationPDF
        {
            set { this._memeAdresseInstallation = value == 1; }
        }

        private string _AdresseInstallation { get; set; }
        [JsonProperty(PropertyName = "AdresseInstallation")]
        public string AdresseInstallation { get => _AdresseInstallation; set { _AdresseInstallation = value; } }

        private string _CpInstallation { get; set; }
        [JsonProperty(PropertyName = "CpInstallation")]
        public string CpInstallation { get => _CpInstallation; set { _CpInstallation = value; } }

        private string _VilleInstallation { get; set; }
        [JsonProperty(PropertyName = "VilleInstallation")]
        public string VilleInstallation { get => _VilleInstallation; set { _VilleInstallation = value; } }

        /// <summary>
        /// Falls back to Ville only when VilleInstallation is null. The main constructor defaults
        /// it to an empty string, and in that case the empty string is returned.
        /// </summary>
        [Ignore, JsonIgnore]
        public string VilleInstallationOrVille
        {
            get
            {
                string result = VilleInstallation;
                if (result == null)
                {
                    result = Ville;
                }
                return result;
            }
        }

        /// <summary>
        /// Same scheme as Pays: persisted through PaysValueInstallation, defaulting to FRANCE.
        /// </summary>
        private EnumPays _PaysInstallation { get; set; } = EnumPays.FRANCE;

        [Ignore, JsonIgnore]
        public EnumPays PaysInstallation { get => _PaysInstallation; set { _PaysInstallation = value; } }

        [Ignore, JsonIgnore]
        public int PaysIndexInstallation
        {
            get
            {
                return this.PaysInstallation.getIndex();
            }
            set
            {
                this.PaysInstallation = EnumPays.FromIndex(value);
            }

        }

        [JsonProperty(PropertyName = "PaysValueInstallation")]
        public int PaysValueInstallation
        {
            get
            {
                return this.PaysInstallation.getValue();
            }
            set
            {
                this.PaysInstallation = EnumPays.FromValue(value);
            }
        }

        /// <summary>
        /// These five flags each select one Civilite value. Setting one to false does nothing, so a
        /// civility is changed only by setting the chosen flag to true.
        /// </summary>
        [Ignore, JsonIgnore]
        public bool CiviliteMonsieur
        {
            get => Civilite == EnumCivilite.Monsieur;
            set { if (value) Civilite = EnumCivilite.Monsieur; }
        }
        [Ignore, JsonIgnore]
        public bool CiviliteMadame
        {
            get => Civilite == EnumCivilite.Madame;
            set { if (value) Civilite = EnumCivilite.Madame; }
        }
        [Ignore, JsonIgnore]
        public bool CiviliteMadameEtMonsieur
        {
            get => Civilite == EnumCivilite.MadameEtMonsieur;
            set { if (value) Civilite = EnumCivilite.MadameEtMonsieur; }
        }
        [Ignore, JsonIgnore]
        public bool CiviliteMessieurs
        {
            get => Civilite == EnumCivilite.Messieurs;
            set { if (value) Civilite = EnumCivilite.Messieurs; }
        }
        [Ignore, JsonIgnore]
        public bool CiviliteMesdames
        {
            get => Civilite == EnumCivilite.Mesdames;
            set { if (value) Civilite = EnumCivilite.Mesdames; }
        }

        [Ignore, JsonIgnore]
        public bool AutreAdresseInstallation
        {
            get { return (this._memeAdresseInstallation == false); }
        }

        private DateTime _DthCreation;
        [JsonProperty(PropertyName = "DthCreation")]
        public DateTime DthCreation { get => _DthCreation; set { _DthCreation = forceKind(value); } }
        private DateTime _DthModification;
        [JsonProperty(PropertyName = "DthModification")]
        public DateTime DthModification { get => _DthModification; set { _DthModification = forceKind(value); } }


        /// <summary>
        /// Keeps UTC values, converts Local values to UTC, and labels Unspecified values as UTC
        /// without shifting them. For example, an Unspecified 10:00 is stored as 10:00 UTC.
        /// </summary>
        private DateTime forceKind(DateTime dt)
        {
            switch (dt.Kind)
            {
                case DateTimeKind.Utc: return dt;
                case DateTimeKind.Local: return dt.ToUniversalTime();
                default: return DateTime.SpecifyKind(dt, DateTimeKind.Utc);
            }
        }

        [Ignore, JsonIgnore]
        public DateTime DthCreationLocal { get => DthCreation.ToLocalTime(); }
        [Ignore, JsonIgnore]
        public DateTime DthModificationLocal { get => DthModification.ToLocalTime(); }

        /// <summary>
        /// Year 1 means DthModification was never set (default DateTime), so the creation date is
        /// shown instead.
        /// </summary>
        public string getDthModifOrCreationLocalString()
        {
            var dt = DthModificationLocal;
            var displayDate = (dt.Year == 1 ? DthCreationLocal : DthModificationLocal);
            return $"Dernière mise à jour : {displayDate}";
        }

        private bool _Inactif { get; set; }
        [JsonProperty(PropertyName = "Inactif")]
        public bool Inactif { get => _Inactif; set { _Inactif = value; } }

        /// <summary>
        /// Set by save(): true marks the file as changed since the server last took it.
        /// </summary>
        private bool _ASynchroniser { get; set; }
        [JsonIgnore]
        public bool ASynchroniser { get => _ASynchroniser; set { _ASynchroniser = value; } }

        [Ignore, JsonIgnore]
        public bool HasIdentifiantManuel
        {
            get => !string.IsNullOrEmpty(IdentifiantManuel);
        }
        /// <summary>
        /// True exactly when no manual identifier is present.
        /// </summary>
        [Ignore, JsonIgnore]
        public bool HasAccordClient
        {
            get => !HasIdentifiantManuel;
        }
        /// <summary>
        /// Prenom is appended only when it is present. With a null Nom and a Prenom of "Anne", the
        /// result is " Anne".
        /// </summary>
        [Ignore, JsonIgnore]
        public string NomPrenom
        {
            get
            {
                string nomPrenom = Nom;
                if (!string.IsNullOrEmpty(Prenom))
                {
                    nomPrenom = nomPrenom + " " + Prenom;
                }
                return nomPrenom;
            }
        }

        /// <summary>
        /// Ignored by SQLite: answers and chapters sit in their own tables and loadFromDatabase
        /// reads them.
        /// </summary>
        private List<Reponse> _Reponses { get; set; }
        [Ignore, JsonProperty(PropertyName = "Reponses")]
        public List<Reponse> Reponses { get => _Reponses; set { _Reponses = value; } }

        private List<Chapitre> _Chapitres { get; set; }
        [Ignore, JsonProperty(PropertyName = "Chapitres")]
        public List<Chapitre> Chapitres { get => _Chapitres; set { _Chapitres = value; } }

        /// <summary>
        /// Null paysInstallation becomes FRANCE and null lists become empty ones. The methods below
        /// iterate Reponses and Chapitres without null checks.
        /// </summary>
        public DossierClient(EnumCivilite? civilite, string nom, string prenom, string adresse, string cp, string ville, EnumPays pays, string email, string telephone, string telephone2, bool memeAdresseInstallation, string adresseInstallation = "", string cpInstallation = "", string villeInstallation = "", EnumPays paysInstallation = null, string identifiantManuel = "", List<Reponse> reponses = null, List<Chapitre> chapitres = null)
        {
            this.Civilite = civilite;
            this.Nom = nom;
            this.Prenom = prenom;
            this.Adresse = adresse;
            this.Cp = cp;
            this.Ville = ville;
            this.Pays = pays;
            this.Email = email;
            this.Telephone = telephone;
            this.Telephone2 = telephone2;
            this.MemeAdresseInstallation = memeAdresseInstallation;
            this.AdresseInstallation = adresseInstallation;
            this.CpInstallation = cpInstallation;
            this.VilleInstallation = villeInstallation;
            if (paysInstallation == null)
            {
                this.PaysInstallation = EnumPays.FRANCE;
            }
            else
            {
                this.PaysInstallation = paysInstallation;
            }
            if (reponses == null)
            {
                this.Reponses = new List<Reponse>();
            }
            else
            {
                this.Reponses = reponses;
            }
            if (chapitres == null)
            {
                this.Chapitres = new List<Chapitre>();
            }
            else
            {
                this.Chapitres = chapitres;
            }
            this.IdentifiantManuel = identifiantManuel;
        }

        /// <summary>
        /// Copies each answer through its copy constructor, so a copied file does not share answer
        /// objects with its source.
        /// </summary>
        private List<Reponse> copyReponses()
        {
            List<Reponse> listReponses = new List<Reponse>();
            foreach (Reponse reponse in this.Reponses)
            {
                listReponses.Add(new Reponse(reponse));
            }
            return listReponses;

        }
        private List<Chapitre> copyChapitres()
        {
            List<Chapitre> listChapitres = new List<Chapitre>();
            foreach (Chapitre chapitre in this.Chapitres)
            {
                listChapitres.Add(new Chapitre(chapitre));
            }
            return listChapitres;

        }

        /// <summary>
        /// Empty file, as SQLite and the JSON reader build it before filling its fields: both
        /// countries FRANCE, no answers, no chapters.
        /// </summary>
        public DossierClient() : this(null, null, null, null, null, null, EnumPays.FRANCE, null, null, null, false)
        { }
        /// <summary>
        /// Copies the content and deep-copies the answers and chapters, but not Id, IdServerDC,
        /// dates, flags or Version. The copy therefore starts as a new, unsaved file.
        /// </summary>
        public DossierClient(DossierClient dossier) : this(dossier.Civilite, dossier.Nom, dossier.Prenom, dossier.Adresse, dossier.Cp, dossier.Ville, dossier.Pays, dossier.Email, dossier.Telephone, dossier.Telephone2, dossier.MemeAdresseInstallation, dossier.AdresseInstallation, dossier.CpInstallation, dossier.VilleInstallation, dossier.PaysInstallation, dossier.IdentifiantManuel, dossier.copyReponses(), dossier.copyChapitres())

        { }
        /// <summary>
        /// Takes no answers or chapters, so both lists start empty. With rawCopy it also takes
        /// identity, dates, flags and Version, standing for the same row.
        /// </summary>
        public DossierClient(DossierClient dossier, bool rawCopy) : this(dossier.Civilite, dossier.Nom, dossier.Prenom, dossier.Adresse, dossier.Cp, dossier.Ville, dossier.Pays, dossier.Email, dossier.Telephone, dossier.Telephone2, dossier.MemeAdresseInstallation, dossier.AdresseInstallation, dossier.CpInstallation, dossier.VilleInstallation, dossier.PaysInstallation, dossier.IdentifiantManuel)
        {
            if (rawCopy)
            {
                this.Id = dossier.Id;
                this.IdServerDC = dossier.IdServerDC;
                this.DthCreation = dossier.DthCreation;
                this.DthModification = dossier.DthModification;
                this.Inactif = dossier.Inactif;
                this.ASynchroniser = dossier.ASynchroniser;
                this.Version = dossier.Version;
            }
        }
        /// <summary>
        /// Reads a file from the older layout. Its dates are strings of tick counts, and new
        /// DateTime(ticks) is Unspecified, so forceKind labels it UTC. Int64.Parse throws on null
        /// or non-numeric text. Telephone2 has no source and stays null.
        /// </summary>
        public DossierClient(DossierClientBuild115 dossier) : this(dossier.Civilite, dossier.Nom, dossier.Prenom, dossier.Adresse, dossier.Cp, dossier.Ville, EnumPays.FromValue(dossier.PaysValue), dossier.Email, dossier.Telephone, null, dossier.MemeAdresseInstallation, dossier.AdresseInstallation, dossier.CpInstallation, dossier.VilleInstallation, EnumPays.FromValue(dossier.PaysValueInstallation), dossier.IdentifiantManuel)
        {
            this.Id = dossier.Id;
            this.IdServerDC = dossier.IdServerDC;
            this.DthCreation = new DateTime(Int64.Parse(dossier.DthCreation));
            this.DthModification = new DateTime(Int64.Parse(dossier.DthModification));
            this.Inactif = dossier.Inactif;
            this.ASynchroniser = dossier.ASynchroniser;
            this.Version = dossier.Version;
        }

        /// <summary>
        /// Does not chain to the main constructor: the installation address is the customer's own,
        /// and civility, name, email and phones stay null.
        /// </summary>
        public DossierClient(string identifiantManuel, string cp, string ville, EnumPays pays)
        {
            this.IdentifiantManuel = identifiantManuel;
            this.Cp = cp;
            this.Ville = ville;
            this.Pays = pays;
            this.Reponses = new List<Reponse>();
            this.MemeAdresseInstallation = true;
            this.CpInstallation = cp;
            this.VilleInstallation = ville;
            this.PaysInstallation = pays;
            this.Chapitres = new List<Chapitre>();
        }

        /// <summary>
        /// Takes the customer and installation details of the other file; ids, dates, sync flags,
        /// answers and chapters of this one stay as they are.
        /// </summary>
        public void loadFromObject(DossierClient dossier)
        {
            this.Civilite = dossier.Civilite;
            this.Nom = dossier.Nom;
            this.Prenom = dossier.Prenom;
            this.Adresse = dossier.Adresse;
            this.Cp = dossier.Cp;
            this.Ville = dossier.Ville;
            this.Pays = dossier.Pays;
            this.Email = dossier.Email;
            this.Telephone = dossier.Telephone;
            this.Telephone2 = dossier.Telephone2;
            this.MemeAdresseInstallation = dossier.MemeAdresseInstallation;
            this.AdresseInstallation = dossier.AdresseInstallation;
            this.CpInstallation = dossier.CpInstallation;
            this.VilleInstallation = dossier.VilleInstallation;
            this.PaysInstallation = dossier.PaysInstallation;
            this.IdentifiantManuel = dossier.IdentifiantManuel;
        }

        /// <summary>
        /// Without synchronisation the dates are left alone and the file is only stored locally.
        /// </summary>
        public void save(bool toBeSynchronized)
        {
            ASynchroniser = toBeSynchronized;
            if (toBeSynchronized)
                setDth();
            Init_App.databaseConfig.saveDossiersClients(this);
        }

        /// <summary>
        /// The creation date is set only while it is still the default (year 1), so later saves
        /// move only the modification date.
        /// </summary>
        public void setDth()
        {
            DateTime dt = DateTime.UtcNow;
            if (DthCreation.Year == 1)
                this.DthCreation = dt;
            this.DthModification = dt;
        }

        /// <summary>
        /// Saves with synchronisation so the server receives the deactivation.
        /// </summary>
        public void setInactif()
        {
            this.Inactif = true;
            this.save(true);
        }

        /// <summary>
        /// For each question, finds or creates the matching answer, copies in the session's state
        /// and records what changed. Changes to SelectValue, Field1 or Field2, to LabelPDF when the
        /// variable id equals ConstantProvider.c(9), or a newly created answer all set needToSave.
        /// Any other LabelPDF change only sets tousChap, which saves the answer without clearing
        /// chapters.
        /// </summary>
        public void setReponses(QuestionStep diagFlux, List<FormFactory.Question> questions, int currentIndex)
        {
            Reponse reponse;
            bool needToSave;
            bool chapitreEdited = false;
            bool tousChap;
            bool nouvelleReponse;
            foreach (FormFactory.Question question in questions ?? Enumerable.Empty<FormFactory.Question>())
            {
                question.Index = currentIndex;
                // SingleOrDefault throws if two answers share this variable; a new answer is added
                // below only when none is found.
                reponse = this.Reponses.Where(r => r.VariableId == question.Kind).SingleOrDefault();
                needToSave = false;
                tousChap = false;
                nouvelleReponse = false;

                if (reponse == null)
                {
                    // A new answer takes both ids of this file at the moment it is created, so a
                    // file not yet saved gives IdLocalDC 0.
                    reponse = new Reponse()
                    {
                        IdServerDC = this.IdServerDC,
                        IdLocalDC = this.Id,
                        VariableId = question.Kind
                    };
                    this.Reponses.Add(reponse);
                    needToSave = true;
                    nouvelleReponse = true;
                }


                var unitVariable = diagFlux.Session.GetState(question.Kind);

                if (reponse.SelectValue != unitVariable.Id)
                {
                    reponse.SelectValue = unitVariable.Id;
                    needToSave = true;
                }
                // A field never set is null on either side; string comparison takes that.
                if (reponse.Field1 != unitVariable.FirstText)
                {
                    reponse.Field1 = unitVariable.FirstText;
                    needToSave = true;
                }
                if (reponse.Field2 != unitVariable.SecondText)
                {
                    reponse.Field2 = unitVariable.SecondText;
                    needToSave = true;
                }
                if (reponse.LabelPDF != unitVariable.ThirdText)
                {
                    reponse.LabelPDF = unitVariable.ThirdText;
                    if ((int)reponse.VariableId == ConstantProvider.c(9))
                    {
                        needToSave = true;
                    }
                    else
                    {
                        tousChap = true;
                    }
                }
                // The chapter numbered diagFlux.GetOrder() is cleared once per call, at the first
                // change. A change to an existing answer also clears every chapter whose question
                // list contains this question.
                if (needToSave)
                {
                    if (!chapitreEdited)
                    {
                        this.ResetChapitre(diagFlux.GetOrder());
                        chapitreEdited = true;
                    }
                    if (!nouvelleReponse)
                    {
                        this.ResetChapitre(question.Kind);
                    }
                }
                // The answer and the file are both saved flagged for sync, so the file's
                // modification date moves with each changed answer.
                if (needToSave || tousChap)
                {
                    reponse.TitleShortText = question.Note;
                    reponse.AnswerShortText = diagFlux.Session.GetChoiceText(question);
                    reponse.save(true);
                    this.save(true);
                }
            }
        }

        // Le chapitre de ce numero, ou null s'il n'a pas encore de reponses.
        public Chapitre getChapAnswersData(int numChapitre)
        {
            return Chapitres.FirstOrDefault(c => c.NumChapitre == numChapitre);
        }

        //reinitialise toutes les reponses du chapitre.
        public void ResetChapitre(int numChapitre)
        {
            // A missing chapter is a no-op. Otherwise its answers are deleted in the database
            // through deleteChapitreReponses, then the chapter leaves the in-memory list.
            Chapitre chapitre = this.Chapitres.Where(c => c.NumChapitre == numChapitre).FirstOrDefault();
            if (chapitre != null)
            {
                Init_App.databaseConfig.deleteChapitreReponses(chapitre);
                this.Chapitres.Remove(chapitre);
            }
        }

        public void ResetChapitre(RecordState variable)
        {
            // ToList copies the matches first, because ResetChapitre(int) removes from Chapitres
            // and removing while enumerating the live query would throw.
            List<Chapitre> lstChapitres = Chapitres.Where(c => c.QuestionList.Contains(variable)).ToList();
            if (lstChapitres != null)
            {
                foreach (var chapitre in lstChapitres)
                {
                    ResetChapitre(chapitre.NumChapitre);
                }
            }
        }
        /// <summary>
        /// Replaces any chapter with this number. The new one lists the questions' kinds and holds
        /// one empty result at the given display order. The file is saved before the answers are
        /// marked validated, and the chapter is saved last.
        /// </summary>
        internal void CreateChapitreWithResults(int numChapitre, List<FormFactory.Question> questions, int ordre)
        {
            ResetChapitre(numChapitre);
            Chapitre chapitre = new Chapitre();
            chapitre.NumChapitre = numChapitre;
            chapitre.IdLocalDC = this.Id;
            chapitre.IdServerDC = this.IdServerDC;
            foreach (FormFactory.Question question in questions ?? Enumerable.Empty<FormFactory.Question>())
            {
                chapitre.QuestionList.Add(question.Kind);
            }
            List<Resultat> lstResultats = chapitre.Resultats;
            Resultat res = new Resultat();
            res.SetDisplayOrder(ordre);
            res.Contenu = "";
            lstResultats.Add(res);
            Chapitres.Add(chapitre);
            save(true);
            doClearAnswers();
            chapitre.save(true, true, true);
        }

        /// <summary>
        /// Marks every answer not yet validated as validated and updates its row; no sync flag is
        /// set, so these updates do not on their own queue the file for the server.
        /// </summary>
        private void doClearAnswers()
        {
            foreach (Reponse reponse in Reponses)
            {
                if (!reponse.Validated)
                {
                    reponse.Validated = true;
                    Init_App.databaseConfig.save<Reponse>(reponse, false);
                }
            }
        }
        /// <summary>
        /// Loads by the local Id, so the file must already have a row; both lists are replaced, not
        /// merged.
        /// </summary>
        public void loadFromDatabase()
        {
            this.Chapitres = Init_App.databaseConfig.getChapitresForDossierClient(Id);
            this.Reponses = Init_App.databaseConfig.getReponsesForDossierClient(Id);
        }

        /// <summary>
        /// Drops the answers and chapters held in memory once the file is no longer worked on;
        /// loadFromDatabase reads them back.
        /// </summary>
        public void close()
        {
            this.Reponses = new List<Reponse>();
            this.Chapitres = new List<Chapitre>();
        }

        /// <summary>
        /// True only when some answer for this variable has been validated; an answer that exists
        /// but is not validated gives false.
        /// </summary>
        public bool isAnswerValidated(RecordState variable)
        {
            return this.Reponses.Any(a => a.VariableId == variable && a.Validated);
        }
        public void deleteAnswers(List<RecordState> lst)
        {
            foreach (var v in lst ?? Enumerable.Empty<RecordState>())
            {
                this.deleteAnswer(v);
            }
        }
        /// <summary>
        /// Works on a copy, so removing from Reponses is allowed. The answers leave memory only;
        /// the database change is left to ResetChapitre for the chapters that list this variable,
        /// and repeating it for duplicates finds nothing more to clear.
        /// </summary>
        public void deleteAnswer(RecordState v)
        {
            List<Reponse> reponses = this.Reponses.Where(r => r.VariableId == v).ToList<Reponse>() ?? Enumerable.Empty<Reponse>().ToList();
            foreach (Reponse reponse in reponses)
            {
                this.Reponses.Remove(reponse);
                ResetChapitre(v);
            }
        }
    }
}
