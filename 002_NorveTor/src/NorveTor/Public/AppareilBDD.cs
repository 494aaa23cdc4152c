/*
 * Holds one record of many text fields that Newtonsoft.Json reads and writes under fixed JSON
 * keys, and that sqlite-net stores as columns of one table keyed by ID. Every public property with
 * both getter and setter is backed by its own private field and stores whatever it is given, with
 * no parsing, trimming or check, so numbers, yes/no answers and labels all travel as strings. Four
 * small methods test a few of those strings against fixed literals, using exact, case-sensitive
 * comparison. A final block of read-only aliases exposes some fields under a second name and is
 * kept out of both the table and the JSON. No call order is required: each instance owns its own
 * fields, and nothing is shared between instances.
 */
using System;
using SQLite;
using Newtonsoft.Json;
using System.Net.Http;
using Forms9Patch;
using PCLStorage;
using Xamarin.Forms;
using Refit;
using PCLCrypto;
using P42.Utils;
using System.Linq;
using Microsoft.AppCenter.Analytics;

namespace NorveTor.Public
{
    /// <summary>
    /// sqlite-net names the table after this class because no table name is given, and both
    /// sqlite-net and Newtonsoft build instances through the implicit parameterless constructor.
    /// sqlite-net's generic query methods require a constructor with no parameters, so adding one
    /// that takes parameters also means keeping a parameterless one.
    /// </summary>
    public class AppareilBDD
    {
        /// <summary>
        /// The only key of the table. sqlite-net names its column "ID" after the property, while
        /// JSON uses "id". Renaming the property therefore changes the column but not the JSON key.
        /// It is a string, so nothing is generated for it: callers must set it before storing. Two
        /// instances with the same ID are the same row, so a plain insert of the second one fails
        /// on the key constraint, while insert-or-replace overwrites the first.
        /// </summary>
        [PrimaryKey, JsonProperty(PropertyName = "id")]
        public string ID
        {
            set
            {
                // The value is kept exactly as given, with no check, so an empty string is
                // accepted as a key just like any other text.
                _ID = value;
            }
            
            get
            {
                return _ID;
            }
        }
        /// <summary>
        /// Null on a fresh instance, and it stays null after JSON reading if the "id" key is
        /// absent, because Newtonsoft only calls the setter for keys it finds.
        /// </summary>
        private string _ID;

        /// <summary>
        /// This is the first of many plain text fields. Each keeps its raw string, so a value such
        /// as "12,5" or "12.5" is never turned into a number, and any arithmetic needs the caller
        /// to parse it. Null and "" stay distinct: JSON writes null versus "", and SQLite stores
        /// NULL versus an empty text.
        /// </summary>
        [JsonProperty(PropertyName = "airCarter")]
        public string AirCarter
        {
            set
            {
                // Like every setter here, it stores the value with no change and raises no
                // notification, so views bound to this object do not update on their own.
                _AirCarter = value;
            }
            
            get
            {
                return _AirCarter;
            }
        }
        private string _AirCarter;

        [JsonProperty(PropertyName = "airMiniCarter")]
        public string AirMiniCarter
        {
            set
            {
                _AirMiniCarter = value;
            }
            
            get
            {
                return _AirMiniCarter;
            }
        }
        private string _AirMiniCarter;

        /// <summary>
        /// AllureReduite and AllureReduiteBuche, declared next, are separate fields. Setting one
        /// never copies to or clears the other, and the same holds for every pair that differs only
        /// by the Buche suffix.
        /// </summary>
        [JsonProperty(PropertyName = "allureReduite")]
        public string AllureReduite
        {
            set
            {
                _AllureReduite = value;
            }
            
            get
            {
                return _AllureReduite;
            }
        }
        private string _AllureReduite;

        [JsonProperty(PropertyName = "allureReduiteBuche")]
        public string AllureReduiteBuche
        {
            set
            {
                _AllureReduiteBuche = value;
            }
            
            get
            {
                return _AllureReduiteBuche;
            }
        }
        private string _AllureReduiteBuche;

        /// <summary>
        /// The value is stored as text, so "1000" and "1 000" are both accepted unchanged, and
        /// sorting rows by this column in SQLite orders them as text, not by size.
        /// </summary>
        [JsonProperty(PropertyName = "altitudeMax")]
        public string AltitudeMax
        {
            set
            {
                _AltitudeMax = value;
            }
            
            get
            {
                return _AltitudeMax;
            }
        }
        private string _AltitudeMax;

        /// <summary>
        /// AmeneeAirNonCanalisable reads this field and matches it against one exact literal. Any
        /// other spelling, case or trailing space makes that method return false.
        /// </summary>
        [JsonProperty(PropertyName = "ameneeAir")]
        public string AmeneeAir
        {
            set
            {
                _AmeneeAir = value;
            }
            
            get
            {
                return _AmeneeAir;
            }
        }
        private string _AmeneeAir;

        [JsonProperty(PropertyName = "anthraciteUtil")]
        public string AnthraciteUtil
        {
            set
            {
                _AnthraciteUtil = value;
            }
            
            get
            {
                return _AnthraciteUtil;
            }
        }
        private string _AnthraciteUtil;

        /// <summary>
        /// The three fields starting with Appareils are independent. Nothing ties the thickness
        /// field to the insulation field, so a thickness can be stored with no insulation value and
        /// the other way round.
        /// </summary>
        [JsonProperty(PropertyName = "appareilsEpaisseurIsolant")]
        public string AppareilsEpaisseurIsolant
        {
            set
            {
                _AppareilsEpaisseurIsolant = value;
            }
            
            get
            {
                return _AppareilsEpaisseurIsolant;
            }
        }
        private string _AppareilsEpaisseurIsolant;

        [JsonProperty(PropertyName = "appareilsIsolant")]
        public string AppareilsIsolant
        {
            set
            {
                _AppareilsIsolant = value;
            }
            
            get
            {
                return _AppareilsIsolant;
            }
        }
        private string _AppareilsIsolant;

        [JsonProperty(PropertyName = "appareilsSecHydro")]
        public string AppareilsSecHydro
        {
            set
            {
                _AppareilsSecHydro = value;
            }
            
            get
            {
                return _AppareilsSecHydro;
            }
        }
        private string _AppareilsSecHydro;

        /// <summary>
        /// This field is kept apart from the EpaisseurArriere* fields further down. The class never
        /// copies or reconciles them, so each must be filled on its own.
        /// </summary>
        [JsonProperty(PropertyName = "arriereEpaisseurIsolant")]
        public string ArriereEpaisseurIsolant
        {
            set
            {
                _ArriereEpaisseurIsolant = value;
            }
            
            get
            {
                return _ArriereEpaisseurIsolant;
            }
        }
        private string _ArriereEpaisseurIsolant;

        [JsonProperty(PropertyName = "autourCarter")]
        public string AutourCarter
        {
            set
            {
                _AutourCarter = value;
            }
            
            get
            {
                return _AutourCarter;
            }
        }
        private string _AutourCarter;

        [JsonProperty(PropertyName = "branchement")]
        public string Branchement
        {
            set
            {
                _Branchement = value;
            }
            
            get
            {
                return _Branchement;
            }
        }
        private string _Branchement;

        /// <summary>
        /// Like AnthraciteUtil above, the value stays as received, so "oui", "Oui" and "1" are all
        /// different values to any exact comparison.
        /// </summary>
        [JsonProperty(PropertyName = "briquettesUtil")]
        public string BriquettesUtil
        {
            set
            {
                _BriquettesUtil = value;
            }
            
            get
            {
                return _BriquettesUtil;
            }
        }
        private string _BriquettesUtil;

        /// <summary>
        /// IsBuchesEtanche reads this field and returns true only for the exact text "non".
        /// </summary>
        [JsonProperty(PropertyName = "buchesEtanche")]
        public string BuchesEtanche
        {
            set
            {
                _BuchesEtanche = value;
            }
            
            get
            {
                return _BuchesEtanche;
            }
        }
        private string _BuchesEtanche;

        /// <summary>
        /// The value is stored as text, so comparing two loads means parsing both values first.
        /// Comparing the strings directly would put "9" after "10".
        /// </summary>
        [JsonProperty(PropertyName = "chargeMaxi")]
        public string ChargeMaxi
        {
            set
            {
                _ChargeMaxi = value;
            }
            
            get
            {
                return _ChargeMaxi;
            }
        }
        private string _ChargeMaxi;

        /// <summary>
        /// ClassePerf and ClassePerfBuche, declared next, are filled and read separately. Nothing
        /// falls back from one to the other when one of them is null.
        /// </summary>
        [JsonProperty(PropertyName = "classePerf")]
        public string ClassePerf
        {
            set
            {
                _ClassePerf = value;
            }
            
            get
            {
                return _ClassePerf;
            }
        }
        private string _ClassePerf;

        [JsonProperty(PropertyName = "classePerfBuche")]
        public string ClassePerfBuche
        {
            set
            {
                _ClassePerfBuche = value;
            }
            
            get
            {
                return _ClassePerfBuche;
            }
        }
        private string _ClassePerfBuche;

        /// <summary>
        /// The JSON key starts with capitals and is written exactly so. Co2Reference, near the end
        /// of the class, returns this field unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "CO2feuOuvert")]
        public string CO2feuOuvert
        {
            set
            {
                _CO2feuOuvert = value;
            }
            
            get
            {
                return _CO2feuOuvert;
            }
        }
        private string _CO2feuOuvert;

        /// <summary>
        /// The Options alias returns this field, so both names always give the same value at the
        /// same moment.
        /// </summary>
        [JsonProperty(PropertyName = "combustible")]
        public string Combustible
        {
            set
            {
                _Combustible = value;
            }
            
            get
            {
                return _Combustible;
            }
        }
        private string _Combustible;

        [JsonProperty(PropertyName = "compAirChaud")]
        public string CompAirChaud
        {
            set
            {
                _CompAirChaud = value;
            }
            
            get
            {
                return _CompAirChaud;
            }
        }
        private string _CompAirChaud;

        [JsonProperty(PropertyName = "condensat")]
        public string Condensat
        {
            set
            {
                _Condensat = value;
            }
            
            get
            {
                return _Condensat;
            }
        }
        private string _Condensat;

        /// <summary>
        /// Five electrical consumption fields follow: ConsoElecPmini, ConsoElecPn, ConsoElectrique,
        /// ConsoElecVeille and ConsoElecVeilleuse. Each is its own column, and no total or
        /// consistency check is computed from them.
        /// </summary>
        [JsonProperty(PropertyName = "consoElecPmini")]
        public string ConsoElecPmini
        {
            set
            {
                _ConsoElecPmini = value;
            }
            
            get
            {
                return _ConsoElecPmini;
            }
        }
        private string _ConsoElecPmini;

        [JsonProperty(PropertyName = "consoElecPn")]
        public string ConsoElecPn
        {
            set
            {
                _ConsoElecPn = value;
            }
            
            get
            {
                return _ConsoElecPn;
            }
        }
        private string _ConsoElecPn;

        [JsonProperty(PropertyName = "consoElectrique")]
        public string ConsoElectrique
        {
            set
            {
                _ConsoElectrique = value;
            }
            
            get
            {
                return _ConsoElectrique;
            }
        }
        private string _ConsoElectrique;

        [JsonProperty(PropertyName = "consoElecVeille")]
        public string ConsoElecVeille
        {
            set
            {
                _ConsoElecVeille = value;
            }
            
            get
            {
                return _ConsoElecVeille;
            }
        }
        private string _ConsoElecVeille;

        [JsonProperty(PropertyName = "consoElecVeilleuse")]
        public string ConsoElecVeilleuse
        {
            set
            {
                _ConsoElecVeilleuse = value;
            }
            
            get
            {
                return _ConsoElecVeilleuse;
            }
        }
        private string _ConsoElecVeilleuse;

        /// <summary>
        /// The value is text, so a yes/no answer here is read by string comparison and not as a
        /// bool column.
        /// </summary>
        [JsonProperty(PropertyName = "controlTemp")]
        public string ControlTemp
        {
            set
            {
                _ControlTemp = value;
            }
            
            get
            {
                return _ControlTemp;
            }
        }
        private string _ControlTemp;

        [JsonProperty(PropertyName = "coteMur")]
        public string CoteMur
        {
            set
            {
                _CoteMur = value;
            }
            
            get
            {
                return _CoteMur;
            }
        }
        private string _CoteMur;

        /// <summary>
        /// DebitMassique and its Pn, PnBuche, Pr and PrBuche variants are five independent fields.
        /// Filling the Pn value leaves the Pr value null until it is set itself.
        /// </summary>
        [JsonProperty(PropertyName = "debitMassique")]
        public string DebitMassique
        {
            set
            {
                _DebitMassique = value;
            }
            
            get
            {
                return _DebitMassique;
            }
        }
        private string _DebitMassique;

        [JsonProperty(PropertyName = "debitMassiquePn")]
        public string DebitMassiquePn
        {
            set
            {
                _DebitMassiquePn = value;
            }
            
            get
            {
                return _DebitMassiquePn;
            }
        }
        private string _DebitMassiquePn;

        [JsonProperty(PropertyName = "debitMassiquePnBuche")]
        public string DebitMassiquePnBuche
        {
            set
            {
                _DebitMassiquePnBuche = value;
            }
            
            get
            {
                return _DebitMassiquePnBuche;
            }
        }
        private string _DebitMassiquePnBuche;

        [JsonProperty(PropertyName = "debitMassiquePr")]
        public string DebitMassiquePr
        {
            set
            {
                _DebitMassiquePr = value;
            }
            
            get
            {
                return _DebitMassiquePr;
            }
        }
        private string _DebitMassiquePr;

        [JsonProperty(PropertyName = "debitMassiquePrBuche")]
        public string DebitMassiquePrBuche
        {
            set
            {
                _DebitMassiquePrBuche = value;
            }
            
            get
            {
                return _DebitMassiquePrBuche;
            }
        }
        private string _DebitMassiquePrBuche;

        /// <summary>
        /// The value is kept as given. Any set of allowed values lives only in the callers, because
        /// this setter takes any string.
        /// </summary>
        [JsonProperty(PropertyName = "departFumee")]
        public string DepartFumee
        {
            set
            {
                _DepartFumee = value;
            }
            
            get
            {
                return _DepartFumee;
            }
        }
        private string _DepartFumee;

        [JsonProperty(PropertyName = "detectControl")]
        public string DetectControl
        {
            set
            {
                _DetectControl = value;
            }
            
            get
            {
                return _DetectControl;
            }
        }
        private string _DetectControl;

        /// <summary>
        /// DiametreBuse, DiametreBuse2 and DiametreBuselot are separate fields. TypeBuse sits
        /// between the first two and is the one field the concentric check reads.
        /// </summary>
        [JsonProperty(PropertyName = "diametreBuse")]
        public string DiametreBuse
        {
            set
            {
                _DiametreBuse = value;
            }
            
            get
            {
                return _DiametreBuse;
            }
        }
        private string _DiametreBuse;


        /// <summary>
        /// IsBuseConcentrique tests this text against three exact literals, including the accented
        /// and Ø characters. A value with different case, different accents or accents in
        /// decomposed form does not match.
        /// </summary>
        [JsonProperty(PropertyName = "typeBuse")]
        public string TypeBuse
        {
            set
            {
                _TypeBuse = value;
            }

            get
            {
                return _TypeBuse;
            }
        }

        /// <summary>
        /// Null until set, and IsBuseConcentrique returns false while it is null.
        /// </summary>
        private string _TypeBuse;


        /// <summary>
        /// It is filled on its own, and nothing copies DiametreBuse into it when it is left null.
        /// </summary>
        [JsonProperty(PropertyName = "diametreBuse2")]
        public string DiametreBuse2
        {
            set
            {
                _DiametreBuse2 = value;
            }
            
            get
            {
                return _DiametreBuse2;
            }
        }
        private string _DiametreBuse2;

        /// <summary>
        /// This value is never checked against NombreBuselot further down. The class keeps any pair
        /// of them as given.
        /// </summary>
        [JsonProperty(PropertyName = "diametreBuselot")]
        public string DiametreBuselot
        {
            set
            {
                _DiametreBuselot = value;
            }
            
            get
            {
                return _DiametreBuselot;
            }
        }
        private string _DiametreBuselot;

        [JsonProperty(PropertyName = "dispoPieces")]
        public string DispoPieces
        {
            set
            {
                _DispoPieces = value;
            }
            
            get
            {
                return _DispoPieces;
            }
        }
        private string _DispoPieces;

        /// <summary>
        /// The value is kept as text, so a unit or decimal separator inside it is preserved as
        /// received.
        /// </summary>
        [JsonProperty(PropertyName = "distAirChaud")]
        public string DistAirChaud
        {
            set
            {
                _DistAirChaud = value;
            }
            
            get
            {
                return _DistAirChaud;
            }
        }
        private string _DistAirChaud;

        /// <summary>
        /// The Distance* fields that follow (arriere, arriere mini, avant, avant meubles, cote, sol
        /// and its variants) are independent columns. No minimum is enforced against a maximum, and
        /// no field is derived from another.
        /// </summary>
        [JsonProperty(PropertyName = "distanceArriere")]
        public string DistanceArriere
        {
            set
            {
                _DistanceArriere = value;
            }
            
            get
            {
                return _DistanceArriere;
            }
        }
        private string _DistanceArriere;

        /// <summary>
        /// No check ties DistanceArriereMini to DistanceArriere above. Both strings are stored as
        /// given, even if the smaller-named one holds the larger number.
        /// </summary>
        [JsonProperty(PropertyName = "distanceArriereMini")]
        public string DistanceArriereMini
        {
            set
            {
                _DistanceArriereMini = value;
            }
            
            get
            {
                return _DistanceArriereMini;
            }
        }
        private string _DistanceArriereMini;

        [JsonProperty(PropertyName = "distanceAvant")]
        public string DistanceAvant
        {
            set
            {
                _DistanceAvant = value;
            }
            
            get
            {
                return _DistanceAvant;
            }
        }
        private string _DistanceAvant;

        [JsonProperty(PropertyName = "distanceAvantMeubles")]
        public string DistanceAvantMeubles
        {
            set
            {
                _DistanceAvantMeubles = value;
            }
            
            get
            {
                return _DistanceAvantMeubles;
            }
        }
        private string _DistanceAvantMeubles;

        [JsonProperty(PropertyName = "distanceCote")]
        public string DistanceCote
        {
            set
            {
                _DistanceCote = value;
            }
            
            get
            {
                return _DistanceCote;
            }
        }
        private string _DistanceCote;

        /// <summary>
        /// DistanceSol, DistanceSolArriere and DistanceSolCote are three separate values. Setting
        /// the general one does not fill the two specific ones.
        /// </summary>
        [JsonProperty(PropertyName = "distanceSol")]
        public string DistanceSol
        {
            set
            {
                _DistanceSol = value;
            }
            
            get
            {
                return _DistanceSol;
            }
        }
        private string _DistanceSol;

        [JsonProperty(PropertyName = "distanceSolArriere")]
        public string DistanceSolArriere
        {
            set
            {
                _DistanceSolArriere = value;
            }
            
            get
            {
                return _DistanceSolArriere;
            }
        }
        private string _DistanceSolArriere;

        [JsonProperty(PropertyName = "distanceSolCote")]
        public string DistanceSolCote
        {
            set
            {
                _DistanceSolCote = value;
            }
            
            get
            {
                return _DistanceSolCote;
            }
        }
        private string _DistanceSolCote;

        /// <summary>
        /// Efficacite and EfficaciteEco are stored apart, and neither is computed from Rendement or
        /// any other field.
        /// </summary>
        [JsonProperty(PropertyName = "efficacite")]
        public string Efficacite
        {
            set
            {
                _Efficacite = value;
            }
            
            get
            {
                return _Efficacite;
            }
        }
        private string _Efficacite;

        [JsonProperty(PropertyName = "efficaciteEco")]
        public string EfficaciteEco
        {
            set
            {
                _EfficaciteEco = value;
            }
            
            get
            {
                return _EfficaciteEco;
            }
        }
        private string _EfficaciteEco;

        /// <summary>
        /// The Emission* fields come as pairs, a plain value then a Buche value, for COG, COPn1,
        /// COPn2, COV and NOX. Each is written and read on its own key.
        /// </summary>
        [JsonProperty(PropertyName = "emissionCOG")]
        public string EmissionCOG
        {
            set
            {
                _EmissionCOG = value;
            }
            
            get
            {
                return _EmissionCOG;
            }
        }
        private string _EmissionCOG;

        [JsonProperty(PropertyName = "emissionCOGBuche")]
        public string EmissionCOGBuche
        {
            set
            {
                _EmissionCOGBuche = value;
            }
            
            get
            {
                return _EmissionCOGBuche;
            }
        }
        private string _EmissionCOGBuche;

        /// <summary>
        /// COPn1 and COPn2 are two distinct fields, and nothing combines them into a single value.
        /// </summary>
        [JsonProperty(PropertyName = "emissionCOPn1")]
        public string EmissionCOPn1
        {
            set
            {
                _EmissionCOPn1 = value;
            }
            
            get
            {
                return _EmissionCOPn1;
            }
        }
        private string _EmissionCOPn1;

        [JsonProperty(PropertyName = "emissionCOPn1Buche")]
        public string EmissionCOPn1Buche
        {
            set
            {
                _EmissionCOPn1Buche = value;
            }
            
            get
            {
                return _EmissionCOPn1Buche;
            }
        }
        private string _EmissionCOPn1Buche;

        [JsonProperty(PropertyName = "emissionCOPn2")]
        public string EmissionCOPn2
        {
            set
            {
                _EmissionCOPn2 = value;
            }
            
            get
            {
                return _EmissionCOPn2;
            }
        }
        private string _EmissionCOPn2;

        [JsonProperty(PropertyName = "emissionCOPn2Buche")]
        public string EmissionCOPn2Buche
        {
            set
            {
                _EmissionCOPn2Buche = value;
            }
            
            get
            {
                return _EmissionCOPn2Buche;
            }
        }
        private string _EmissionCOPn2Buche;

        [JsonProperty(PropertyName = "emissionCOV")]
        public string EmissionCOV
        {
            set
            {
                _EmissionCOV = value;
            }
            
            get
            {
                return _EmissionCOV;
            }
        }
        private string _EmissionCOV;

        [JsonProperty(PropertyName = "emissionCOVBuche")]
        public string EmissionCOVBuche
        {
            set
            {
                _EmissionCOVBuche = value;
            }
            
            get
            {
                return _EmissionCOVBuche;
            }
        }
        private string _EmissionCOVBuche;

        /// <summary>
        /// The JSON key keeps the upper-case NOX suffix, so JSON that spells it "emissionNox" is
        /// matched only if the reader falls back to case-insensitive matching, as Newtonsoft does
        /// when no exact key is found.
        /// </summary>
        [JsonProperty(PropertyName = "emissionNOX")]
        public string EmissionNOX
        {
            set
            {
                _EmissionNOX = value;
            }
            
            get
            {
                return _EmissionNOX;
            }
        }
        private string _EmissionNOX;

        [JsonProperty(PropertyName = "emissionNOXBuche")]
        public string EmissionNOXBuche
        {
            set
            {
                _EmissionNOXBuche = value;
            }
            
            get
            {
                return _EmissionNOXBuche;
            }
        }
        private string _EmissionNOXBuche;

        /// <summary>
        /// Entretien, EntretienConsoMaxi and EntretienHeuresMaxi are independent text fields. The
        /// two limits are not compared with each other or with any other field.
        /// </summary>
        [JsonProperty(PropertyName = "entretien")]
        public string Entretien
        {
            set
            {
                _Entretien = value;
            }
            
            get
            {
                return _Entretien;
            }
        }
        private string _Entretien;

        [JsonProperty(PropertyName = "entretienConsoMaxi")]
        public string EntretienConsoMaxi
        {
            set
            {
                _EntretienConsoMaxi = value;
            }
            
            get
            {
                return _EntretienConsoMaxi;
            }
        }
        private string _EntretienConsoMaxi;

        [JsonProperty(PropertyName = "entretienHeuresMaxi")]
        public string EntretienHeuresMaxi
        {
            set
            {
                _EntretienHeuresMaxi = value;
            }
            
            get
            {
                return _EntretienHeuresMaxi;
            }
        }
        private string _EntretienHeuresMaxi;

        /// <summary>
        /// Four groups of four follow: EpaisseurArriere, EpaisseurDifferent and EpaisseurIsolant,
        /// each with the suffixes A, LM, LR and SC. Every combination is its own column, so filling
        /// the A value of one group fills nothing else.
        /// </summary>
        [JsonProperty(PropertyName = "epaisseurArriereA")]
        public string EpaisseurArriereA
        {
            set
            {
                _EpaisseurArriereA = value;
            }
            
            get
            {
                return _EpaisseurArriereA;
            }
        }
        private string _EpaisseurArriereA;

        [JsonProperty(PropertyName = "epaisseurArriereLM")]
        public string EpaisseurArriereLM
        {
            set
            {
                _EpaisseurArriereLM = value;
            }
            
            get
            {
                return _EpaisseurArriereLM;
            }
        }
        private string _EpaisseurArriereLM;

        [JsonProperty(PropertyName = "epaisseurArriereLR")]
        public string EpaisseurArriereLR
        {
            set
            {
                _EpaisseurArriereLR = value;
            }
            
            get
            {
                return _EpaisseurArriereLR;
            }
        }
        private string _EpaisseurArriereLR;

        [JsonProperty(PropertyName = "epaisseurArriereSC")]
        public string EpaisseurArriereSC
        {
            set
            {
                _EpaisseurArriereSC = value;
            }
            
            get
            {
                return _EpaisseurArriereSC;
            }
        }
        private string _EpaisseurArriereSC;

        /// <summary>
        /// The EpaisseurDifferent* fields are separate strings from the EpaisseurArriere* ones
        /// above, with no link kept between matching suffixes.
        /// </summary>
        [JsonProperty(PropertyName = "epaisseurDifferentA")]
        public string EpaisseurDifferentA
        {
            set
            {
                _EpaisseurDifferentA = value;
            }
            
            get
            {
                return _EpaisseurDifferentA;
            }
        }
        private string _EpaisseurDifferentA;

        [JsonProperty(PropertyName = "epaisseurDifferentLM")]
        public string EpaisseurDifferentLM
        {
            set
            {
                _EpaisseurDifferentLM = value;
            }
            
            get
            {
                return _EpaisseurDifferentLM;
            }
        }
        private string _EpaisseurDifferentLM;

        [JsonProperty(PropertyName = "epaisseurDifferentLR")]
        public string EpaisseurDifferentLR
        {
            set
            {
                _EpaisseurDifferentLR = value;
            }
            
            get
            {
                return _EpaisseurDifferentLR;
            }
        }
        private string _EpaisseurDifferentLR;

        [JsonProperty(PropertyName = "epaisseurDifferentSC")]
        public string EpaisseurDifferentSC
        {
            set
            {
                _EpaisseurDifferentSC = value;
            }
            
            get
            {
                return _EpaisseurDifferentSC;
            }
        }
        private string _EpaisseurDifferentSC;

        /// <summary>
        /// The EpaisseurIsolant* group follows the same suffix pattern and is stored independently
        /// of ArriereEpaisseurIsolant and AppareilsEpaisseurIsolant.
        /// </summary>
        [JsonProperty(PropertyName = "epaisseurIsolantA")]
        public string EpaisseurIsolantA
        {
            set
            {
                _EpaisseurIsolantA = value;
            }
            
            get
            {
                return _EpaisseurIsolantA;
            }
        }
        private string _EpaisseurIsolantA;

        [JsonProperty(PropertyName = "epaisseurIsolantLM")]
        public string EpaisseurIsolantLM
        {
            set
            {
                _EpaisseurIsolantLM = value;
            }
            
            get
            {
                return _EpaisseurIsolantLM;
            }
        }
        private string _EpaisseurIsolantLM;

        [JsonProperty(PropertyName = "epaisseurIsolantLR")]
        public string EpaisseurIsolantLR
        {
            set
            {
                _EpaisseurIsolantLR = value;
            }
            
            get
            {
                return _EpaisseurIsolantLR;
            }
        }
        private string _EpaisseurIsolantLR;

        [JsonProperty(PropertyName = "epaisseurIsolantSC")]
        public string EpaisseurIsolantSC
        {
            set
            {
                _EpaisseurIsolantSC = value;
            }
            
            get
            {
                return _EpaisseurIsolantSC;
            }
        }
        private string _EpaisseurIsolantSC;

        /// <summary>
        /// Fabricant, IdMarque and Marque are stored apart. Changing IdMarque does not update
        /// Marque or Fabricant, so callers that change one must set the others too.
        /// </summary>
        [JsonProperty(PropertyName = "fabricant")]
        public string Fabricant
        {
            set
            {
                _Fabricant = value;
            }
            
            get
            {
                return _Fabricant;
            }
        }
        private string _Fabricant;

        [JsonProperty(PropertyName = "fonctionPorte")]
        public string FonctionPorte
        {
            set
            {
                _FonctionPorte = value;
            }
            
            get
            {
                return _FonctionPorte;
            }
        }
        private string _FonctionPorte;

        [JsonProperty(PropertyName = "formeSurface")]
        public string FormeSurface
        {
            set
            {
                _FormeSurface = value;
            }
            
            get
            {
                return _FormeSurface;
            }
        }
        private string _FormeSurface;

        /// <summary>
        /// IsGranulesEtanche reads this field and returns true whenever it holds "non" or "oui"
        /// exactly. Any other text, including different case, gives false.
        /// </summary>
        [JsonProperty(PropertyName = "granulesEtanche")]
        public string GranulesEtanche
        {
            set
            {
                _GranulesEtanche = value;
            }
            
            get
            {
                return _GranulesEtanche;
            }
        }
        private string _GranulesEtanche;

        /// <summary>
        /// GrilleEntreeAir and GrilleSortieAir, declared next, are separate fields with no shared
        /// value.
        /// </summary>
        [JsonProperty(PropertyName = "grilleEntreeAir")]
        public string GrilleEntreeAir
        {
            set
            {
                _GrilleEntreeAir = value;
            }
            
            get
            {
                return _GrilleEntreeAir;
            }
        }
        private string _GrilleEntreeAir;

        [JsonProperty(PropertyName = "grilleSortieAir")]
        public string GrilleSortieAir
        {
            set
            {
                _GrilleSortieAir = value;
            }
            
            get
            {
                return _GrilleSortieAir;
            }
        }
        private string _GrilleSortieAir;

        /// <summary>
        /// This key and the nine HautConduit keys after it start with a capital H and are written
        /// exactly so. Each Max has a matching Min field, but nothing checks that the Min text
        /// stays below the Max text.
        /// </summary>
        [JsonProperty(PropertyName = "HautConduitConGdMax")]
        public string HautConduitConGdMax
        {
            set
            {
                _HautConduitConGdMax = value;
            }
            
            get
            {
                return _HautConduitConGdMax;
            }
        }
        private string _HautConduitConGdMax;

        [JsonProperty(PropertyName = "HautConduitConGdMin")]
        public string HautConduitConGdMin
        {
            set
            {
                _HautConduitConGdMin = value;
            }
            
            get
            {
                return _HautConduitConGdMin;
            }
        }
        private string _HautConduitConGdMin;

        [JsonProperty(PropertyName = "HautConduitConIdMax")]
        public string HautConduitConIdMax
        {
            set
            {
                _HautConduitConIdMax = value;
            }
            
            get
            {
                return _HautConduitConIdMax;
            }
        }
        private string _HautConduitConIdMax;

        [JsonProperty(PropertyName = "HautConduitConIdMin")]
        public string HautConduitConIdMin
        {
            set
            {
                _HautConduitConIdMin = value;
            }
            
            get
            {
                return _HautConduitConIdMin;
            }
        }
        private string _HautConduitConIdMin;

        [JsonProperty(PropertyName = "HautConduitGdMax")]
        public string HautConduitGdMax
        {
            set
            {
                _HautConduitGdMax = value;
            }
            
            get
            {
                return _HautConduitGdMax;
            }
        }
        private string _HautConduitGdMax;

        [JsonProperty(PropertyName = "HautConduitGdMin")]
        public string HautConduitGdMin
        {
            set
            {
                _HautConduitGdMin = value;
            }
            
            get
            {
                return _HautConduitGdMin;
            }
        }
        private string _HautConduitGdMin;

        /// <summary>
        /// HautConduitMax and HautConduitMin have no qualifier, next to the Con, ConGd, ConId, Gd
        /// and Pt variants. All ten are independent columns.
        /// </summary>
        [JsonProperty(PropertyName = "HautConduitMax")]
        public string HautConduitMax
        {
            set
            {
                _HautConduitMax = value;
            }
            
            get
            {
                return _HautConduitMax;
            }
        }
        private string _HautConduitMax;

        [JsonProperty(PropertyName = "HautConduitMin")]
        public string HautConduitMin
        {
            set
            {
                _HautConduitMin = value;
            }
            
            get
            {
                return _HautConduitMin;
            }
        }
        private string _HautConduitMin;

        [JsonProperty(PropertyName = "HautConduitPtMax")]
        public string HautConduitPtMax
        {
            set
            {
                _HautConduitPtMax = value;
            }
            
            get
            {
                return _HautConduitPtMax;
            }
        }
        private string _HautConduitPtMax;

        [JsonProperty(PropertyName = "HautConduitPtMin")]
        public string HautConduitPtMin
        {
            set
            {
                _HautConduitPtMin = value;
            }
            
            get
            {
                return _HautConduitPtMin;
            }
        }
        private string _HautConduitPtMin;

        /// <summary>
        /// HauteurOuvert and LargeurOuvert are kept as text, so no area or ratio is computed from
        /// them here.
        /// </summary>
        [JsonProperty(PropertyName = "hauteurOuvert")]
        public string HauteurOuvert
        {
            set
            {
                _HauteurOuvert = value;
            }
            
            get
            {
                return _HauteurOuvert;
            }
        }
        private string _HauteurOuvert;

        /// <summary>
        /// This field is not a key of the table: only ID is. Many rows may share the same IdMarque.
        /// </summary>
        [JsonProperty(PropertyName = "idMarque")]
        public string IdMarque
        {
            set
            {
                _IdMarque = value;
            }
            
            get
            {
                return _IdMarque;
            }
        }
        private string _IdMarque;

        /// <summary>
        /// This field is separate from Info near the end of the class, and the two are never
        /// merged.
        /// </summary>
        [JsonProperty(PropertyName = "infoComplementaire")]
        public string InfoComplementaire
        {
            set
            {
                _InfoComplementaire = value;
            }
            
            get
            {
                return _InfoComplementaire;
            }
        }
        private string _InfoComplementaire;

        [JsonProperty(PropertyName = "insertCarter")]
        public string InsertCarter
        {
            set
            {
                _InsertCarter = value;
            }
            
            get
            {
                return _InsertCarter;
            }
        }
        private string _InsertCarter;

        /// <summary>
        /// It is a string, not a bool, so tests must compare text. No getter or method here reads
        /// it to decide anything.
        /// </summary>
        [JsonProperty(PropertyName = "isComplete")]
        public string IsComplete
        {
            set
            {
                _IsComplete = value;
            }
            
            get
            {
                return _IsComplete;
            }
        }
        private string _IsComplete;

        /// <summary>
        /// JeuMini is stored as given, with no check against PassageMini or any other field.
        /// </summary>
        [JsonProperty(PropertyName = "jeuMini")]
        public string JeuMini
        {
            set
            {
                _JeuMini = value;
            }
            
            get
            {
                return _JeuMini;
            }
        }
        private string _JeuMini;

        [JsonProperty(PropertyName = "largeurOuvert")]
        public string LargeurOuvert
        {
            set
            {
                _LargeurOuvert = value;
            }
            
            get
            {
                return _LargeurOuvert;
            }
        }
        private string _LargeurOuvert;

        /// <summary>
        /// LargeurPlaque and ProfondeurPlaque further down are stored separately, so no plate area
        /// is derived here.
        /// </summary>
        [JsonProperty(PropertyName = "largeurPlaque")]
        public string LargeurPlaque
        {
            set
            {
                _LargeurPlaque = value;
            }
            
            get
            {
                return _LargeurPlaque;
            }
        }
        private string _LargeurPlaque;

        [JsonProperty(PropertyName = "marque")]
        public string Marque
        {
            set
            {
                _Marque = value;
            }
            
            get
            {
                return _Marque;
            }
        }
        private string _Marque;

        [JsonProperty(PropertyName = "marqueTripleParoi")]
        public string MarqueTripleParoi
        {
            set
            {
                _MarqueTripleParoi = value;
            }
            
            get
            {
                return _MarqueTripleParoi;
            }
        }
        private string _MarqueTripleParoi;

        /// <summary>
        /// The four MaxiAir/MiniAir keys start with capitals and are written exactly so. Nothing
        /// checks that the Mini text is at most the Maxi text on the same side.
        /// </summary>
        [JsonProperty(PropertyName = "MaxiAirArriere")]
        public string MaxiAirArriere
        {
            set
            {
                _MaxiAirArriere = value;
            }
            
            get
            {
                return _MaxiAirArriere;
            }
        }
        private string _MaxiAirArriere;

        [JsonProperty(PropertyName = "MaxiAirCote")]
        public string MaxiAirCote
        {
            set
            {
                _MaxiAirCote = value;
            }
            
            get
            {
                return _MaxiAirCote;
            }
        }
        private string _MaxiAirCote;

        [JsonProperty(PropertyName = "MiniAirArriere")]
        public string MiniAirArriere
        {
            set
            {
                _MiniAirArriere = value;
            }
            
            get
            {
                return _MiniAirArriere;
            }
        }
        private string _MiniAirArriere;

        [JsonProperty(PropertyName = "MiniAirCote")]
        public string MiniAirCote
        {
            set
            {
                _MiniAirCote = value;
            }
            
            get
            {
                return _MiniAirCote;
            }
        }
        private string _MiniAirCote;

        /// <summary>
        /// The Mode alias returns this field, so reading Mode after setting ModeFonction gives the
        /// new value at once.
        /// </summary>
        [JsonProperty(PropertyName = "modeFonction")]
        public string ModeFonction
        {
            set
            {
                _ModeFonction = value;
            }
            
            get
            {
                return _ModeFonction;
            }
        }
        private string _ModeFonction;

        /// <summary>
        /// Modele and ModeleFils are two independent strings, and neither is derived from the
        /// other.
        /// </summary>
        [JsonProperty(PropertyName = "modele")]
        public string Modele
        {
            set
            {
                _Modele = value;
            }
            
            get
            {
                return _Modele;
            }
        }
        private string _Modele;

        [JsonProperty(PropertyName = "modeleFils")]
        public string ModeleFils
        {
            set
            {
                _ModeleFils = value;
            }
            
            get
            {
                return _ModeleFils;
            }
        }
        private string _ModeleFils;

        [JsonProperty(PropertyName = "natureSol")]
        public string NatureSol
        {
            set
            {
                _NatureSol = value;
            }
            
            get
            {
                return _NatureSol;
            }
        }
        private string _NatureSol;

        [JsonProperty(PropertyName = "nbrMaxiBuches")]
        public string NbrMaxiBuches
        {
            set
            {
                _NbrMaxiBuches = value;
            }
            
            get
            {
                return _NbrMaxiBuches;
            }
        }
        private string _NbrMaxiBuches;
        /// <summary>
        /// It is kept as text, so a count such as "2" cannot be used in arithmetic until the caller
        /// parses it.
        /// </summary>
        [JsonProperty(PropertyName = "nombreBuselot")]
        public string NombreBuselot
        {
            set
            {
                _NombreBuselot = value;
            }
            
            get
            {
                return _NombreBuselot;
            }
        }
        private string _NombreBuselot;

        [JsonProperty(PropertyName = "normeControle")]
        public string NormeControle
        {
            set
            {
                _NormeControle = value;
            }
            
            get
            {
                return _NormeControle;
            }
        }
        private string _NormeControle;

        [JsonProperty(PropertyName = "passageMini")]
        public string PassageMini
        {
            set
            {
                _PassageMini = value;
            }
            
            get
            {
                return _PassageMini;
            }
        }
        private string _PassageMini;

        [JsonProperty(PropertyName = "poids")]
        public string Poids
        {
            set
            {
                _Poids = value;
            }
            
            get
            {
                return _Poids;
            }
        }
        private string _Poids;

        /// <summary>
        /// Four dust fields follow, calculated and measured, each with a Buche twin. All four are
        /// filled and read separately.
        /// </summary>
        [JsonProperty(PropertyName = "poussieresCalculees")]
        public string PoussieresCalculees
        {
            set
            {
                _PoussieresCalculees = value;
            }
            
            get
            {
                return _PoussieresCalculees;
            }
        }
        private string _PoussieresCalculees;

        [JsonProperty(PropertyName = "poussieresCalculeesBuche")]
        public string PoussieresCalculeesBuche
        {
            set
            {
                _PoussieresCalculeesBuche = value;
            }
            
            get
            {
                return _PoussieresCalculeesBuche;
            }
        }
        private string _PoussieresCalculeesBuche;

        /// <summary>
        /// The measured value is not compared with the calculated one above, and both may be stored
        /// with different values.
        /// </summary>
        [JsonProperty(PropertyName = "poussieresMesurees")]
        public string PoussieresMesurees
        {
            set
            {
                _PoussieresMesurees = value;
            }
            
            get
            {
                return _PoussieresMesurees;
            }
        }
        private string _PoussieresMesurees;

        [JsonProperty(PropertyName = "poussieresMesureesBuche")]
        public string PoussieresMesureesBuche
        {
            set
            {
                _PoussieresMesureesBuche = value;
            }
            
            get
            {
                return _PoussieresMesureesBuche;
            }
        }
        private string _PoussieresMesureesBuche;

        [JsonProperty(PropertyName = "profondeurPlaque")]
        public string ProfondeurPlaque
        {
            set
            {
                _ProfondeurPlaque = value;
            }
            
            get
            {
                return _ProfondeurPlaque;
            }
        }
        private string _ProfondeurPlaque;

        /// <summary>
        /// PuissanceAllureReduite and PuissanceUtileNominale, each with a Buche twin, are four
        /// independent strings. Nothing checks that the reduced output stays below the nominal one.
        /// </summary>
        [JsonProperty(PropertyName = "puissanceAllureReduite")]
        public string PuissanceAllureReduite
        {
            set
            {
                _PuissanceAllureReduite = value;
            }
            
            get
            {
                return _PuissanceAllureReduite;
            }
        }
        private string _PuissanceAllureReduite;

        [JsonProperty(PropertyName = "puissanceAllureReduiteBuche")]
        public string PuissanceAllureReduiteBuche
        {
            set
            {
                _PuissanceAllureReduiteBuche = value;
            }
            
            get
            {
                return _PuissanceAllureReduiteBuche;
            }
        }
        private string _PuissanceAllureReduiteBuche;

        [JsonProperty(PropertyName = "puissanceUtileNominale")]
        public string PuissanceUtileNominale
        {
            set
            {
                _PuissanceUtileNominale = value;
            }
            
            get
            {
                return _PuissanceUtileNominale;
            }
        }
        private string _PuissanceUtileNominale;

        [JsonProperty(PropertyName = "puissanceUtileNominaleBuche")]
        public string PuissanceUtileNominaleBuche
        {
            set
            {
                _PuissanceUtileNominaleBuche = value;
            }
            
            get
            {
                return _PuissanceUtileNominaleBuche;
            }
        }
        private string _PuissanceUtileNominaleBuche;

        [JsonProperty(PropertyName = "rapportPlafond")]
        public string RapportPlafond
        {
            set
            {
                _RapportPlafond = value;
            }
            
            get
            {
                return _RapportPlafond;
            }
        }
        private string _RapportPlafond;

        [JsonProperty(PropertyName = "recupSuies")]
        public string RecupSuies
        {
            set
            {
                _RecupSuies = value;
            }
            
            get
            {
                return _RecupSuies;
            }
        }
        private string _RecupSuies;

        [JsonProperty(PropertyName = "regulElec")]
        public string RegulElec
        {
            set
            {
                _RegulElec = value;
            }
            
            get
            {
                return _RegulElec;
            }
        }
        private string _RegulElec;

        /// <summary>
        /// The four Rendement fields (plain, Buche, AllureReduite and AllureReduiteBuche) are
        /// separate columns, and none is computed from the Puissance or Efficacite fields.
        /// </summary>
        [JsonProperty(PropertyName = "rendement")]
        public string Rendement
        {
            set
            {
                _Rendement = value;
            }
            
            get
            {
                return _Rendement;
            }
        }
        private string _Rendement;

        [JsonProperty(PropertyName = "rendementBuche")]
        public string RendementBuche
        {
            set
            {
                _RendementBuche = value;
            }
            
            get
            {
                return _RendementBuche;
            }
        }
        private string _RendementBuche;

        [JsonProperty(PropertyName = "rendementAllureReduite")]
        public string RendementAllureReduite
        {
            set
            {
                _RendementAllureReduite = value;
            }
            
            get
            {
                return _RendementAllureReduite;
            }
        }
        private string _RendementAllureReduite;

        [JsonProperty(PropertyName = "rendementAllureReduiteBuche")]
        public string RendementAllureReduiteBuche
        {
            set
            {
                _RendementAllureReduiteBuche = value;
            }
            
            get
            {
                return _RendementAllureReduiteBuche;
            }
        }
        private string _RendementAllureReduiteBuche;

        /// <summary>
        /// The property name and JSON key are identical, so the column and the key are both
        /// "RT2012". RT2012bis, next, is a separate field.
        /// </summary>
        [JsonProperty(PropertyName = "RT2012")]
        public string RT2012
        {
            set
            {
                _RT2012 = value;
            }
            
            get
            {
                return _RT2012;
            }
        }
        private string _RT2012;

        [JsonProperty(PropertyName = "RT2012bis")]
        public string RT2012bis
        {
            set
            {
                _RT2012bis = value;
            }
            
            get
            {
                return _RT2012bis;
            }
        }
        private string _RT2012bis;

        /// <summary>
        /// The value is kept as text, so a section limit is never applied as a number here.
        /// </summary>
        [JsonProperty(PropertyName = "sectionMiniAAC")]
        public string SectionMiniAAC
        {
            set
            {
                _SectionMiniAAC = value;
            }
            
            get
            {
                return _SectionMiniAAC;
            }
        }
        private string _SectionMiniAAC;

        /// <summary>
        /// This is the only number-typed field among the stored ones. A JSON value that is not an
        /// integer, or an explicit null, makes Newtonsoft throw instead of storing it.
        /// </summary>
        [JsonProperty(PropertyName = "statut")]
        public int Statut
        {
            set
            {
                _Statut = value;
            }
            
            get
            {
                return _Statut;
            }
        }
        /// <summary>
        /// It starts at 0, the same as an int's default, so a record read from JSON without
        /// "statut" keeps 0.
        /// </summary>
        private int _Statut = 0;

        /// <summary>
        /// Three aliases near the end read this family: Co2Nominal returns TauxCO2, Co2Minimal
        /// returns TauxCO2Pr, and Co2Fo returns TauxCO2Buche. TauxCO2PrBuche has no alias.
        /// </summary>
        [JsonProperty(PropertyName = "tauxCO2")]
        public string TauxCO2
        {
            set
            {
                _TauxCO2 = value;
            }
            
            get
            {
                return _TauxCO2;
            }
        }
        private string _TauxCO2;

        [JsonProperty(PropertyName = "tauxCO2Buche")]
        public string TauxCO2Buche
        {
            set
            {
                _TauxCO2Buche = value;
            }
            
            get
            {
                return _TauxCO2Buche;
            }
        }
        private string _TauxCO2Buche;

        [JsonProperty(PropertyName = "tauxCO2Pr")]
        public string TauxCO2Pr
        {
            set
            {
                _TauxCO2Pr = value;
            }
            
            get
            {
                return _TauxCO2Pr;
            }
        }
        private string _TauxCO2Pr;

        [JsonProperty(PropertyName = "tauxCO2PrBuche")]
        public string TauxCO2PrBuche
        {
            set
            {
                _TauxCO2PrBuche = value;
            }
            
            get
            {
                return _TauxCO2PrBuche;
            }
        }
        private string _TauxCO2PrBuche;

        /// <summary>
        /// The key starts with a capital T and is written exactly so, unlike the lower-case
        /// tempTa/tempTw keys that follow.
        /// </summary>
        [JsonProperty(PropertyName = "TempFumee")]
        public string TempFumee
        {
            set
            {
                _TempFumee = value;
            }
            
            get
            {
                return _TempFumee;
            }
        }
        private string _TempFumee;

        /// <summary>
        /// The Measured aliases return the TempTa fields: TwNominalMeasured returns TempTaPn,
        /// TwMinimalMeasured returns TempTaPr, and TwFoMeasured returns TempTaPnBuche.
        /// TempTaPrBuche has no alias.
        /// </summary>
        [JsonProperty(PropertyName = "tempTaPn")]
        public string TempTaPn
        {
            set
            {
                _TempTaPn = value;
            }
            
            get
            {
                return _TempTaPn;
            }
        }
        private string _TempTaPn;

        [JsonProperty(PropertyName = "tempTaPnBuche")]
        public string TempTaPnBuche
        {
            set
            {
                _TempTaPnBuche = value;
            }
            
            get
            {
                return _TempTaPnBuche;
            }
        }
        private string _TempTaPnBuche;

        [JsonProperty(PropertyName = "tempTaPr")]
        public string TempTaPr
        {
            set
            {
                _TempTaPr = value;
            }
            
            get
            {
                return _TempTaPr;
            }
        }
        private string _TempTaPr;

        [JsonProperty(PropertyName = "tempTaPrBuche")]
        public string TempTaPrBuche
        {
            set
            {
                _TempTaPrBuche = value;
            }
            
            get
            {
                return _TempTaPrBuche;
            }
        }
        private string _TempTaPrBuche;

        /// <summary>
        /// The alias TwNominal returns TempTwPn, TwMinimal returns TempTwPr, and TwFo returns
        /// TempTwPnBuche. TempTwPrBuche has no alias.
        /// </summary>
        [JsonProperty(PropertyName = "tempTwPn")]
        public string TempTwPn
        {
            set
            {
                _TempTwPn = value;
            }
            
            get
            {
                return _TempTwPn;
            }
        }
        private string _TempTwPn;

        [JsonProperty(PropertyName = "tempTwPnBuche")]
        public string TempTwPnBuche
        {
            set
            {
                _TempTwPnBuche = value;
            }
            
            get
            {
                return _TempTwPnBuche;
            }
        }
        private string _TempTwPnBuche;

        [JsonProperty(PropertyName = "tempTwPr")]
        public string TempTwPr
        {
            set
            {
                _TempTwPr = value;
            }
            
            get
            {
                return _TempTwPr;
            }
        }
        private string _TempTwPr;

        [JsonProperty(PropertyName = "tempTwPrBuche")]
        public string TempTwPrBuche
        {
            set
            {
                _TempTwPrBuche = value;
            }
            
            get
            {
                return _TempTwPrBuche;
            }
        }
        private string _TempTwPrBuche;

        /// <summary>
        /// The key starts with capitals, matching CO2feuOuvert rather than the lower-case tirage
        /// keys below.
        /// </summary>
        [JsonProperty(PropertyName = "TirageMiniFeuOuvert")]
        public string TirageMiniFeuOuvert
        {
            set
            {
                _TirageMiniFeuOuvert = value;
            }
            
            get
            {
                return _TirageMiniFeuOuvert;
            }
        }
        private string _TirageMiniFeuOuvert;

        /// <summary>
        /// TiragePaMin, TiragePwMax and TiragePwMin each have a Buche twin, and all six are
        /// independent text fields. Nothing checks that a Min is below its Max.
        /// </summary>
        [JsonProperty(PropertyName = "tiragePaMin")]
        public string TiragePaMin
        {
            set
            {
                _TiragePaMin = value;
            }
            
            get
            {
                return _TiragePaMin;
            }
        }
        private string _TiragePaMin;

        [JsonProperty(PropertyName = "tiragePaMinBuche")]
        public string TiragePaMinBuche
        {
            set
            {
                _TiragePaMinBuche = value;
            }
            
            get
            {
                return _TiragePaMinBuche;
            }
        }
        private string _TiragePaMinBuche;

        [JsonProperty(PropertyName = "tiragePwMax")]
        public string TiragePwMax
        {
            set
            {
                _TiragePwMax = value;
            }
            
            get
            {
                return _TiragePwMax;
            }
        }
        private string _TiragePwMax;

        [JsonProperty(PropertyName = "tiragePwMaxBuche")]
        public string TiragePwMaxBuche
        {
            set
            {
                _TiragePwMaxBuche = value;
            }
            
            get
            {
                return _TiragePwMaxBuche;
            }
        }
        private string _TiragePwMaxBuche;

        [JsonProperty(PropertyName = "tiragePwMin")]
        public string TiragePwMin
        {
            set
            {
                _TiragePwMin = value;
            }
            
            get
            {
                return _TiragePwMin;
            }
        }
        private string _TiragePwMin;

        [JsonProperty(PropertyName = "tiragePwMinBuche")]
        public string TiragePwMinBuche
        {
            set
            {
                _TiragePwMinBuche = value;
            }
            
            get
            {
                return _TiragePwMinBuche;
            }
        }
        private string _TiragePwMinBuche;

        /// <summary>
        /// Inside this class the simple name Type refers to this property, so any use of
        /// System.Type here must be written with its full name.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type
        {
            set
            {
                _Type = value;
            }
            
            get
            {
                return _Type;
            }
        }
        private string _Type;

        [JsonProperty(PropertyName = "zoneRayon")]
        public string ZoneRayon
        {
            set
            {
                _ZoneRayon = value;
            }
            
            get
            {
                return _ZoneRayon;
            }
        }
        private string _ZoneRayon;

        /// <summary>
        /// It is kept as plain text and not used by any member here. Rows with different UserId
        /// values sit in the same table, told apart only by this column.
        /// </summary>
        [JsonProperty(PropertyName = "userId")]
        public string UserId
        {
            set
            {
                _UserId = value;
            }
            
            get
            {
                return _UserId;
            }
        }
        private string _UserId;

        /// <summary>
        /// Info and InfoComplementaire hold separate texts, and neither is filled from the other.
        /// </summary>
        [JsonProperty(PropertyName = "info")]
        public string Info
        {
            set
            {
                _Info = value;
            }
            
            get
            {
                return _Info;
            }
        }
        private string _Info;

        /// <summary>
        /// It is stored apart from ID, so two rows can carry the same serial number under different
        /// keys.
        /// </summary>
        [JsonProperty(PropertyName = "noSerieAppareil")]
        public string NoSerieAppareil
        {
            set
            {
                _NoSerieAppareil = value;
            }
            
            get
            {
                return _NoSerieAppareil;
            }
        }
        private string _NoSerieAppareil;

        /// <summary>
        /// It returns true only when AmeneeAir equals the exact literal below, using ordinal,
        /// case-sensitive string equality. Null gives false without throwing.
        /// </summary>
        public bool AmeneeAirNonCanalisable()
        {
            // For example, "Non canalisable" gives true, while "non canalisable", "Non canalisable
            // " and "Non canalisé" all give false.
            return this.AmeneeAir == "Non canalisable";
        }

        /// <summary>
        /// It returns true when TypeBuse is one of three exact literals. The two capitalizations of
        /// "concentrique raccordé" are both listed, because the comparison does not ignore case.
        /// </summary>
        public bool IsBuseConcentrique()
        {
            // The null test is checked first, so a null TypeBuse gives false at once. Contains
            // then compares with ordinal string equality, so "Concentrique raccordé" matches while
            // "CONCENTRIQUE RACCORDÉ" does not.
            return this.TypeBuse != null && new string[] { "Ø tube concentrique", "concentrique raccordé", "Concentrique raccordé"}.Contains(TypeBuse);
        }

        /// <summary>
        /// It returns true when GranulesEtanche holds either of the two literals, so it tells
        /// whether an answer was given in the expected form, not which answer it was.
        /// </summary>
        public bool IsGranulesEtanche()
        {
            // For example, "oui" and "non" give true, while null, "", "Oui" and "NON" give false.
            // Callers that need the answer itself must read GranulesEtanche.
            return this.GranulesEtanche != null && new string[] { "non", "oui" }.Contains(GranulesEtanche);
        }

        /// <summary>
        /// It returns true only when BuchesEtanche is exactly "non". "oui", "Non", "" and null all
        /// give false.
        /// </summary>
        public bool IsBuchesEtanche() {
            // String equality here is ordinal and null-tolerant, so a null BuchesEtanche compares
            // as unequal and does not throw.
            return this.BuchesEtanche == "non";
        }

        /// <summary>
        /// The figures ProjectReport reads, under the names it reads them by: the operating mode
        /// and fuel, then for each line its CO2, its flue temperature and its measured flue
        /// temperature. The first line takes the nominal and reduced-pace figures, the second line
        /// the log-fuel set; the open-fire CO2 is the reference, which no field is linked to.
        /// Derived, so neither a column nor a JSON key.
        /// </summary>
        [Ignore, JsonIgnore] public string Mode => ModeFonction;
        /// <summary>
        /// It has no setter and reads Combustible each time it is called, so the two names can
        /// never hold different values.
        /// </summary>
        [Ignore, JsonIgnore] public string Options => Combustible;
        /// <summary>
        /// It gives the current TauxCO2 on every read. Changing TauxCO2 changes this result at
        /// once, with nothing cached.
        /// </summary>
        [Ignore, JsonIgnore] public string Co2Nominal => TauxCO2;
        /// <summary>
        /// It reads TempTwPn on every call.
        /// </summary>
        [Ignore, JsonIgnore] public string TwNominal => TempTwPn;
        /// <summary>
        /// It returns TempTaPn, the Ta field, unlike TwNominal above, which returns the Tw field.
        /// </summary>
        [Ignore, JsonIgnore] public string TwNominalMeasured => TempTaPn;
        /// <summary>
        /// It returns TauxCO2Pr, the Pr counterpart of Co2Nominal.
        /// </summary>
        [Ignore, JsonIgnore] public string Co2Minimal => TauxCO2Pr;
        /// <summary>
        /// It returns TempTwPr, the Pr counterpart of TwNominal.
        /// </summary>
        [Ignore, JsonIgnore] public string TwMinimal => TempTwPr;
        /// <summary>
        /// It returns TempTaPr, the Ta field for Pr, in the same way that TwNominalMeasured returns
        /// TempTaPn.
        /// </summary>
        [Ignore, JsonIgnore] public string TwMinimalMeasured => TempTaPr;
        /// <summary>
        /// It returns TauxCO2Buche, the Buche counterpart of TauxCO2.
        /// </summary>
        [Ignore, JsonIgnore] public string Co2Fo => TauxCO2Buche;
        /// <summary>
        /// It returns TempTwPnBuche, the Buche version of the field that TwNominal reads.
        /// </summary>
        [Ignore, JsonIgnore] public string TwFo => TempTwPnBuche;
        /// <summary>
        /// It returns TempTaPnBuche, so it is null whenever that field was never set.
        /// </summary>
        [Ignore, JsonIgnore] public string TwFoMeasured => TempTaPnBuche;
        /// <summary>
        /// It returns CO2feuOuvert unchanged, and gives null when the CO2feuOuvert key was absent
        /// from the JSON that was read.
        /// </summary>
        [Ignore, JsonIgnore] public string Co2Reference => CO2feuOuvert;

    }

}
