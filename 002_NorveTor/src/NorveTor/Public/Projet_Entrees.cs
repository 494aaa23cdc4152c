/*
 * Holds every input of one project as an XML-serializable tree of public fields, each created at
 * construction: general data, air inlet, generators, obstacles, flue sections and the vertical
 * conduit. Around that tree sits a flat facade of string properties and indexed get/set method
 * pairs, each reading or writing one value in the nested objects. The facade properties are marked
 * XmlIgnore, so only the fields reach the XML. Section arrays must be sized first, through
 * setNbSectionsAAC for air sections and setNbCarneaux for flue sections, because the indexed
 * accessors only reach slots that already hold an object. Obstacles have no facade member and are
 * reached only through their field.
 */
using System;
using System.Xml.Serialization;
using System.Linq;

using Newtonsoft.Json;

namespace NorveTor.Public
{
    //-------------------------------------------------------------------------------------------------
    [XmlRoot()]
    public class Projet_Entrees
    {
        /// <summary>
        /// XmlSerializer writes public fields under their own names when no attribute renames them,
        /// so renaming any of these fields changes the element names in saved XML. Every part is
        /// created by its initializer, so a freshly constructed object can be read through the
        /// facade without null checks on these six parts.
        /// </summary>
        public Projet_EntreesDonnees_Generales Donnees_Generales = new Projet_EntreesDonnees_Generales();
        public Projet_EntreesEntree_Air Entree_Air = new Projet_EntreesEntree_Air();
        /// <summary>
        /// Every Generator* property below indexes element 0 of this collection's Generateur array,
        /// so these properties only work once that array holds at least one generator.
        /// </summary>
        public Projet_EntreesGenerateurs_Collection Generateurs_Collection = new Projet_EntreesGenerateurs_Collection();
        public Projet_EntreesObstacles_Collection Obstacles_Collection = new Projet_EntreesObstacles_Collection();
        /// <summary>
        /// The lower-case name is the XML element name as it stands; renaming it would change the
        /// format that existing files are read with.
        /// </summary>
        public Projet_EntreesCarneau carneau = new Projet_EntreesCarneau();
        public Projet_EntreesConduit_Vertical Conduit_Vertical = new Projet_EntreesConduit_Vertical();

        //-------------------------------------------------------------------------------------------------
        public void setNbSectionsAAC(int nbSectionsAAC, string nbConduitsParalleles)
        {
            // Enumerable.Count() is taken before any resize, so Pb_section must already be an
            // array (an empty one is fine). The method only grows: a count equal to or below the
            // current length, including zero or a negative value, leaves the array and every
            // existing section untouched. For example, with 2 sections, a call with 4 resizes to 4
            // slots, while a later call with 3 does nothing.
            if (nbSectionsAAC > Entree_Air.Pb_section.Count())
            {
                // Array.Resize keeps the existing section objects in their slots and leaves the
                // added slots null, which is what the loop below tests for.
                Array.Resize(ref Entree_Air.Pb_section, nbSectionsAAC);
                // Sections are addressed from index 0, so every slot is filled, slot 0 included
                // after growing from an empty array.
                for (int i = 0; i < nbSectionsAAC; i++)
                {
                    // Only empty slots get a new section, so sections that already existed keep
                    // their own Nb_Conduit_Air. Growing from 2 to 4 sets the given count on slots
                    // 2 and 3 only; setNbConduitsParalleles is the call that rewrites it on all of
                    // them.
                    if ((Entree_Air.Pb_section[i] == null))
                    {
                        Entree_Air.Pb_section[i] = new Projet_EntreesEntree_AirPb_section();
                        // The count is stored as the string passed in, with no parsing or range
                        // check here.
                        Entree_Air.Pb_section[i].Nb_Conduit_Air = nbConduitsParalleles;
                    }
                }
            }
        }

        //-------------------------------------------------------------------------------------------------
        public void setNbConduitsParalleles(string nbConduitsParalleles)
        {
            // This applies the same parallel-conduit count to every air section, from index 0
            // upward like setNbSectionsAAC.
            for (int i = 0; i < Entree_Air.Pb_section.Count(); i++)
			{
                // Slots that are still null are skipped rather than filled, so this method never
                // creates sections. The array length is whatever setNbSectionsAAC or the loaded
                // XML left.
                Projet_EntreesEntree_AirPb_section section = Entree_Air.Pb_section[i];
                if ((section != null))
                {
                    // Writing through the array index reaches the same object as the local
                    // variable, so every non-null section ends up with the same count string.
                    Entree_Air.Pb_section[i].Nb_Conduit_Air = nbConduitsParalleles;
                }
            }
        }

        //-------------------------------------------------------------------------------------------------
        public void setNbCarneaux(int nbCarneaux)
        {
            // Unlike the air sections, the flue-section array is resized in both directions.
            // Shrinking drops the trailing sections and their values. A later growth back creates
            // fresh, empty sections in those slots, so old values are not restored. A null array
            // is created at the new size. A negative count makes Array.Resize throw
            // ArgumentOutOfRangeException, and zero leaves an empty array.
            Array.Resize(ref carneau.section, nbCarneaux);
            // Filling starts at index 0, so a count of 1 gives one usable section.
            for (var i = 0; i < nbCarneaux; i++)
            {
                // Existing sections are kept as they are; only new slots are filled. For example,
                // with 3 sections, a call with 1 keeps only section 0. A following call with 3
                // then puts two new Projet_EntreesSection objects in slots 1 and 2.
                if ((carneau.section[i] == null))
                {
                    carneau.section[i] = new Projet_EntreesSection();
                }
            }
        }

        #region Génerateurs
        /// <summary>
        /// XmlIgnore keeps the facade properties out of the XML. Without it, XmlSerializer would
        /// also write these public read/write properties, and each value would then appear both
        /// under its nested element and at the root. The get/set method pairs need no attribute,
        /// because methods are never serialized.
        /// </summary>
        [XmlIgnore()]
        public string GeneratorFoWidth
        {
            // All generator accessors read and write element 0 of Generateur: the one generator
            // that the initializer creates and that the XML written and read back holds.
            get { return Generateurs_Collection.Generateur[0].FO_Largeur; }
            // If Generateur is empty, both accessors throw IndexOutOfRangeException. They store
            // and return the string as given, with no conversion.
            set { Generateurs_Collection.Generateur[0].FO_Largeur = value; }
        }

        [XmlIgnore()]
        public string GeneratorFoHeight
        {
            get { return Generateurs_Collection.Generateur[0].FO_Hauteur; }
            set { Generateurs_Collection.Generateur[0].FO_Hauteur = value; }
        }

        [XmlIgnore()]
        public string GeneratorFoKnownMassFlow
        {
            get { return Generateurs_Collection.Generateur[0].FO_Debit_Massique_Connu; }
            set { Generateurs_Collection.Generateur[0].FO_Debit_Massique_Connu = value; }
        }

        [XmlIgnore()]
        public string GeneratorFoCo2
        {
            get { return Generateurs_Collection.Generateur[0].FO_CO2; }
            set { Generateurs_Collection.Generateur[0].FO_CO2 = value; }
        }

        [XmlIgnore()]
        public string GeneratorFoTwn
        {
            get { return Generateurs_Collection.Generateur[0].FO_TWN; }
            set { Generateurs_Collection.Generateur[0].FO_TWN = value; }
        }

        /// <summary>
        /// FO_Pwmin, written here, is a different field from PWmin, which GeneratorPwMinimum uses
        /// further down. The similar names must not be swapped when editing either property.
        /// </summary>
        [XmlIgnore()]
        public string GeneratorFoPwMin
        {
            get { return Generateurs_Collection.Generateur[0].FO_Pwmin; }
            set { Generateurs_Collection.Generateur[0].FO_Pwmin = value; }
        }

        [XmlIgnore()]
        public string GeneratorQn
        {
            // From here the nominal values (QN, RN, CO2, TWN, PWN, PWMax) are followed by a
            // parallel set of minimal values (Qmin, Rmin, CO2_Mini, TWmin, PWmin). Each property
            // maps to exactly one field, and setting one never changes its counterpart.
            get { return Generateurs_Collection.Generateur[0].QN; }
            set { Generateurs_Collection.Generateur[0].QN = value; }
        }

        [XmlIgnore()]
        public string GeneratorNominalKnownMassFlow
        {
            // The nominal and minimal known-mass-flow values are two separate fields, and both are
            // independent of FO_Debit_Massique_Connu above.
            get { return Generateurs_Collection.Generateur[0].Debit_Massique_Connu_Nominal; }
            set { Generateurs_Collection.Generateur[0].Debit_Massique_Connu_Nominal = value; }
        }

        [XmlIgnore()]
        public string GeneratorRn
        {
            get { return Generateurs_Collection.Generateur[0].RN; }
            set { Generateurs_Collection.Generateur[0].RN = value; }
        }

        [XmlIgnore()]
        public string GeneratorCo2
        {
            get { return Generateurs_Collection.Generateur[0].CO2; }
            set { Generateurs_Collection.Generateur[0].CO2 = value; }
        }

        [XmlIgnore()]
        public string GeneratorTwn
        {
            get { return Generateurs_Collection.Generateur[0].TWN; }
            set { Generateurs_Collection.Generateur[0].TWN = value; }
        }

        [XmlIgnore()]
        public string GeneratorPwn
        {
            get { return Generateurs_Collection.Generateur[0].PWN; }
            set { Generateurs_Collection.Generateur[0].PWN = value; }
        }

        [XmlIgnore()]
        public string GeneratorPwMax
        {
            get { return Generateurs_Collection.Generateur[0].PWMax; }
            set { Generateurs_Collection.Generateur[0].PWMax = value; }
        }

        [XmlIgnore()]
        public string GeneratorQMin
        {
            get { return Generateurs_Collection.Generateur[0].Qmin; }
            set { Generateurs_Collection.Generateur[0].Qmin = value; }
        }

        [XmlIgnore()]
        public string GeneratorMinimalKnownMassFlow
        {
            get { return Generateurs_Collection.Generateur[0].Debit_Massique_Connu_Minimal; }
            set { Generateurs_Collection.Generateur[0].Debit_Massique_Connu_Minimal = value; }
        }

        [XmlIgnore()]
        public string GeneratorRMin
        {
            get { return Generateurs_Collection.Generateur[0].Rmin; }
            set { Generateurs_Collection.Generateur[0].Rmin = value; }
        }

        [XmlIgnore()]
        public string GeneratorCo2Min
        {
            get { return Generateurs_Collection.Generateur[0].CO2_Mini; }
            set { Generateurs_Collection.Generateur[0].CO2_Mini = value; }
        }

        [XmlIgnore()]
        public string GeneratorTwMin
        {
            get { return Generateurs_Collection.Generateur[0].TWmin; }
            set { Generateurs_Collection.Generateur[0].TWmin = value; }
        }

        [XmlIgnore()]
        public string GeneratorPwMinimum
        {
            get { return Generateurs_Collection.Generateur[0].PWmin; }
            set { Generateurs_Collection.Generateur[0].PWmin = value; }
        }

        [XmlIgnore()]
        public string GeneratorType
        {
            // The type is kept as a free string. Nothing in this class checks it or changes other
            // generator values when it is set.
            get { return Generateurs_Collection.Generateur[0].Type_Generateur; }
            set { Generateurs_Collection.Generateur[0].Type_Generateur = value; }
        }

        [XmlIgnore()]
        public string GeneratorNozzleDiameter
        {
            get { return Generateurs_Collection.Generateur[0].Diam_Buse; }
            set { Generateurs_Collection.Generateur[0].Diam_Buse = value; }
        }

        /// <summary>
        /// The air-inlet scalars from here on live directly on Entree_Air, not on a section. They
        /// stay valid whatever the number of sections, including zero.
        /// </summary>
        [XmlIgnore()]
        public string AirPressureBalanceValue
        {
            get { return Entree_Air.Valeur_PB; }
            set { Entree_Air.Valeur_PB = value; }
        }

        [XmlIgnore()]
        public string AirPressureBalanceKnown
        {
            get { return Entree_Air.PB_Connue; }
            set { Entree_Air.PB_Connue = value; }
        }

        /// <summary>
        /// C# properties cannot take an index argument, so each per-section value gets a
        /// getter/setter method pair overloaded on the same name. Index must be between 0 and
        /// Pb_section.Length - 1. With 3 sections, indexes 0, 1 and 2 work; 3 throws
        /// IndexOutOfRangeException, and a null slot throws NullReferenceException.
        /// </summary>
        public string AirSectionDiameter1(int index)
        {
            return Entree_Air.Pb_section[index].PB_Diam1;
        }

        public void AirSectionDiameter1(int index, string value)
        {
            // The setter writes into the section object already in the slot. It does not create a
            // missing section or grow the array, so size the array first with setNbSectionsAAC.
            Entree_Air.Pb_section[index].PB_Diam1 = value;
        }

        public string AirSectionDiameter2(int index)
        {
            return Entree_Air.Pb_section[index].PB_Diam2;
        }

        public void AirSectionDiameter2(int index, string value)
        {
            Entree_Air.Pb_section[index].PB_Diam2 = value;
        }

        public string AirSectionRoughness(int index)
        {
            return Entree_Air.Pb_section[index].PB_Rugosite;
        }

        public void AirSectionRoughness(int index, string value)
        {
            Entree_Air.Pb_section[index].PB_Rugosite = value;
        }

        public string AirSectionLength(int index)
        {
            return Entree_Air.Pb_section[index].PB_Longueur;
        }

        public void AirSectionLength(int index, string value)
        {
            Entree_Air.Pb_section[index].PB_Longueur = value;
        }

        public string AirSectionVariationZeta(int index)
        {
            return Entree_Air.Pb_section[index].PB_Dzeta_Variation_Section;
        }

        public void AirSectionVariationZeta(int index, string value)
        {
            Entree_Air.Pb_section[index].PB_Dzeta_Variation_Section = value;
        }

        [XmlIgnore()]
        public string AirInletSection
        {
            // Inlet and outlet sections are two independent fields; setting one does not adjust
            // the other.
            get { return Entree_Air.Section_Entree_Air; }
            set { Entree_Air.Section_Entree_Air = value; }
        }

        [XmlIgnore()]
        public string AirOutletSection
        {
            get
            {
                return Entree_Air.Section_Sortie_Air;
            }
            set
            {
                Entree_Air.Section_Sortie_Air = value;
            }
        }

        [XmlIgnore()]
        public string AirInletGrilleZeta
        {
            get
            {
                // The inlet and outlet grille zeta values are single air-inlet values, separate
                // from the per-section zeta values reached through the indexed methods.
                return Entree_Air.Dzeta_Grille_Entree_Air;
            }
            set
            {
                Entree_Air.Dzeta_Grille_Entree_Air = value;
            }
        }

        [XmlIgnore()]
        public string AirOutletGrilleZeta
        {
            get
            {
                return Entree_Air.Dzeta_Grille_Sortie_Air;
            }
            set
            {
                Entree_Air.Dzeta_Grille_Sortie_Air = value;
            }
        }

        [XmlIgnore()]
        public string GeneratorId
        {
            // The generator id is read and written on element 0, like the other generator values.
            // The id is not used to look up a generator.
            get { return Generateurs_Collection.Generateur[0].Id_Generateur; }
            set { Generateurs_Collection.Generateur[0].Id_Generateur = value; }
        }

        [XmlIgnore()]
        public string AirPressureZoneType
        {
            get { return Entree_Air.PB_Type_Zone; }
            set { Entree_Air.PB_Type_Zone = value; }
        }

        /// <summary>
        /// The hydraulic diameter is a stored string of its own. Nothing here derives it from
        /// PB_Diam1 and PB_Diam2, so changing either diameter leaves this value as it was.
        /// </summary>
        public string AirSectionHydraulicDiameter(int index)
        {
            return Entree_Air.Pb_section[index].PB_Diam_Hydraulique;
        }

        public void AirSectionHydraulicDiameter(int index, string value)
        {
            Entree_Air.Pb_section[index].PB_Diam_Hydraulique = value;
        }

        /// <summary>
        /// Each section has five fixed elbow slots, numbered 1 to 5, each a count field paired with
        /// a zeta field. There is no sixth slot, and the count and zeta of a slot are set
        /// independently.
        /// </summary>
        public string AirSectionElbowCount1(int index)
        {
            return Entree_Air.Pb_section[index].PB_Nombre_coude_1;
        }

        public void AirSectionElbowCount1(int index, string value)
        {
            Entree_Air.Pb_section[index].PB_Nombre_coude_1 = value;
        }

        public string AirSectionElbowZeta1(int index)
        {
            return Entree_Air.Pb_section[index].PB_Dzeta_coude_1;
        }

        public void AirSectionElbowZeta1(int index, string value)
        {
            Entree_Air.Pb_section[index].PB_Dzeta_coude_1 = value;
        }

        public string AirSectionElbowCount2(int index)
        {
            return Entree_Air.Pb_section[index].PB_Nombre_coude_2;
        }

        public void AirSectionElbowCount2(int index, string value)
        {
            Entree_Air.Pb_section[index].PB_Nombre_coude_2 = value;
        }

        public string AirSectionElbowZeta2(int index)
        {
            return Entree_Air.Pb_section[index].PB_Dzeta_coude_2;
        }

        public void AirSectionElbowZeta2(int index, string value)
        {
            Entree_Air.Pb_section[index].PB_Dzeta_coude_2 = value;
        }

        public string AirSectionElbowCount3(int index)
        {
            return Entree_Air.Pb_section[index].PB_Nombre_coude_3;
        }

        public void AirSectionElbowCount3(int index, string value)
        {
            Entree_Air.Pb_section[index].PB_Nombre_coude_3 = value;
        }

        public string AirSectionElbowZeta3(int index)
        {
            return Entree_Air.Pb_section[index].PB_Dzeta_coude_3;
        }

        public void AirSectionElbowZeta3(int index, string value)
        {
            Entree_Air.Pb_section[index].PB_Dzeta_coude_3 = value;
        }

        public string AirSectionElbowCount4(int index)
        {
            return Entree_Air.Pb_section[index].PB_Nombre_coude_4;
        }

        public void AirSectionElbowCount4(int index, string value)
        {
            Entree_Air.Pb_section[index].PB_Nombre_coude_4 = value;
        }

        public string AirSectionElbowZeta4(int index)
        {
            return Entree_Air.Pb_section[index].PB_Dzeta_coude_4;
        }

        public void AirSectionElbowZeta4(int index, string value)
        {
            Entree_Air.Pb_section[index].PB_Dzeta_coude_4 = value;
        }

        public string AirSectionElbowCount5(int index)
        {
            return Entree_Air.Pb_section[index].PB_Nombre_coude_5;
        }

        public void AirSectionElbowCount5(int index, string value)
        {
            Entree_Air.Pb_section[index].PB_Nombre_coude_5 = value;
        }

        public string AirSectionElbowZeta5(int index)
        {
            return Entree_Air.Pb_section[index].PB_Dzeta_coude_5;
        }

        public void AirSectionElbowZeta5(int index, string value)
        {
            Entree_Air.Pb_section[index].PB_Dzeta_coude_5 = value;
        }

        public string AirSectionZeta(int index)
        {
            // PB_Dzeta is one more stored field. It is not a sum of the five elbow zetas or of the
            // section-variation zeta, and none of these methods recompute it.
            return Entree_Air.Pb_section[index].PB_Dzeta;
        }

        public void AirSectionZeta(int index, string value)
        {
            Entree_Air.Pb_section[index].PB_Dzeta = value;
        }

        [XmlIgnore()]
        public string GeneralAltitude
        {
            // The general-data properties below are thin pass-throughs to Donnees_Generales. They
            // keep no state of their own and store each string unchanged.
            get { return Donnees_Generales.Altitude; }
            set { Donnees_Generales.Altitude = value; }
        }

        [XmlIgnore()]
        public string GeneralEnergy
        {
            get { return Donnees_Generales.Energie; }
            set { Donnees_Generales.Energie = value; }
        }

        [XmlIgnore()]
        public string GeneralOperation
        {
            get { return Donnees_Generales.Fonctionnement; }
            set { Donnees_Generales.Fonctionnement = value; }
        }

        [XmlIgnore()]
        public string GeneralVerticalDepressionCalc
        {
            get { return Donnees_Generales.Calcul_Vertical_depr_surpr; }
            set { Donnees_Generales.Calcul_Vertical_depr_surpr = value; }
        }

        [XmlIgnore()]
        public string GeneralConcentricType
        {
            get { return Donnees_Generales.Type_Concentrique; }
            set { Donnees_Generales.Type_Concentrique = value; }
        }

        [XmlIgnore()]
        public string GeneralDryWetAmbience
        {
            // GetSecondOption returns this value, so changing this mapping also changes what that
            // method reports.
            get { return Donnees_Generales.Ambiance_Seche_Humide; }
            set { Donnees_Generales.Ambiance_Seche_Humide = value; }
        }

        [XmlIgnore()]
        public string GeneralStandardUsed
        {
            get { return Donnees_Generales.Norme_Utilisee; }
            set { Donnees_Generales.Norme_Utilisee = value; }
        }

        [XmlIgnore()]
        public string GeneralSeCoefficient
        {
            get { return Donnees_Generales.Coef_SE; }
            set { Donnees_Generales.Coef_SE = value; }
        }

        [XmlIgnore()]
        public string GeneralSebCoefficient
        {
            get { return Donnees_Generales.Coef_SEB; }
            set { Donnees_Generales.Coef_SEB = value; }
        }

        [XmlIgnore()]
        public string GeneralBoilerRoomTemperature
        {
            get { return Donnees_Generales.Temperature_Chaufferie; }
            set { Donnees_Generales.Temperature_Chaufferie = value; }
        }

        [XmlIgnore()]
        public string GeneralHeatedVolumeTemperature
        {
            get { return Donnees_Generales.Temperature_Volume_Chauffe; }
            set { Donnees_Generales.Temperature_Volume_Chauffe = value; }
        }

        [XmlIgnore()]
        public string GeneralDraftMinimum
        {
            // Minimum and maximum draught are separate fields; nothing here checks that the
            // minimum stays below the maximum.
            get { return Donnees_Generales.TL_Tirage_Mini; }
            set { Donnees_Generales.TL_Tirage_Mini = value; }
        }

        [XmlIgnore()]
        public string GeneralDraftMaximum
        {
            get { return Donnees_Generales.TL_Tirage_Maxi; }
            set { Donnees_Generales.TL_Tirage_Maxi = value; }
        }

        [XmlIgnore()]
        public string GeneralUnheatedVolumeTemperature
        {
            get { return Donnees_Generales.Temperature_Volume_Non_Chauffe; }
            set { Donnees_Generales.Temperature_Volume_Non_Chauffe = value; }
        }

        [XmlIgnore()]
        public string GeneralShMinimum
        {
            get { return Donnees_Generales.SH_Mini; }
            set { Donnees_Generales.SH_Mini = value; }
        }

        [XmlIgnore()]
        public string GeneralShMaximum
        {
            get { return Donnees_Generales.SH_Maxi; }
            set { Donnees_Generales.SH_Maxi = value; }
        }

        [XmlIgnore()]
        public string GeneralDraftRegulation
        {
            // GetFirstOption returns this value, so changing this mapping also changes what that
            // method reports.
            get { return Donnees_Generales.Regul_Tirage; }
            set { Donnees_Generales.Regul_Tirage = value; }
        }

        [XmlIgnore()]
        public string GeneralDraftRegulationGroup
        {
            get { return Donnees_Generales.Groupe_Regul_Tirage; }
            set { Donnees_Generales.Groupe_Regul_Tirage = value; }
        }

        [XmlIgnore()]
        public string GeneralPl
        {
            get { return Donnees_Generales.PL; }
            set { Donnees_Generales.PL = value; }
        }

        public string FlueSectionId(int index)
        {
            // Flue-section indexes run from 0 to carneau.section.Length - 1, as sized by
            // setNbCarneaux or by loaded XML. After setNbCarneaux(2), indexes 0 and 1 work and
            // index 2 throws IndexOutOfRangeException.
            return carneau.section[index].idSection;
        }

        public void FlueSectionId(int index, string value)
        {
            // Only the section's own id field is written. Other sections that point to this one
            // through idSectionAval keep the old id string, since this class never follows or
            // checks those links.
            carneau.section[index].idSection = value;
        }

        public string FlueSectionConnectedChimneyId(int index)
        {
            // The connected-chimney id is a plain string. Nothing here checks that it matches any
            // object in the tree.
            return carneau.section[index].idChRaccordee;
        }

        public void FlueSectionConnectedChimneyId(int index, string value)
        {
            carneau.section[index].idChRaccordee = value;
        }

        public string FlueSectionLength(int index)
        {
            return carneau.section[index].Longueur;
        }

        public void FlueSectionLength(int index, string value)
        {
            carneau.section[index].Longueur = value;
        }

        public string FlueSectionDimension1(int index)
        {
            return carneau.section[index].Dimension1;
        }

        public void FlueSectionDimension1(int index, string value)
        {
            carneau.section[index].Dimension1 = value;
        }

        public string FlueSectionDimension2(int index)
        {
            return carneau.section[index].Dimension2;
        }

        public void FlueSectionDimension2(int index, string value)
        {
            carneau.section[index].Dimension2 = value;
        }

        /// <summary>
        /// The flue hydraulic diameter is stored as given and not derived from Dimension1 and
        /// Dimension2.
        /// </summary>
        public string FlueSectionHydraulicDiameter(int index)
        {
            return carneau.section[index].Diametre_hydraulique;
        }

        public void FlueSectionHydraulicDiameter(int index, string value)
        {
            carneau.section[index].Diametre_hydraulique = value;
        }

        public string FlueSectionRoughness(int index)
        {
            return carneau.section[index].Rugosite;
        }

        public void FlueSectionRoughness(int index, string value)
        {
            carneau.section[index].Rugosite = value;
        }

        /// <summary>
        /// Thickness and Lambda are the inner-wall pair. The *_ext fields further down form a
        /// separate set, so writing one never changes the other.
        /// </summary>
        public string FlueSectionThickness(int index)
        {
            return carneau.section[index].Epaisseur;
        }

        public void FlueSectionThickness(int index, string value)
        {
            carneau.section[index].Epaisseur = value;
        }

        public string FlueSectionLambda(int index)
        {
            return carneau.section[index].Lambda;
        }

        public void FlueSectionLambda(int index, string value)
        {
            carneau.section[index].Lambda = value;
        }

        /// <summary>
        /// As for air sections, each flue section has five fixed elbow slots, numbered 1 to 5, with
        /// a count field and a zeta field per slot.
        /// </summary>
        public string FlueSectionElbowCount1(int index)
        {
            return carneau.section[index].Nombre_coude_1;
        }

        public void FlueSectionElbowCount1(int index, string value)
        {
            carneau.section[index].Nombre_coude_1 = value;
        }

        public string FlueSectionElbowZeta1(int index)
        {
            return carneau.section[index].Dzeta_coude_1;
        }

        public void FlueSectionElbowZeta1(int index, string value)
        {
            carneau.section[index].Dzeta_coude_1 = value;
        }

        public string FlueSectionElbowCount2(int index)
        {
            return carneau.section[index].Nombre_coude_2;
        }

        public void FlueSectionElbowCount2(int index, string value)
        {
            carneau.section[index].Nombre_coude_2 = value;
        }

        public string FlueSectionElbowZeta2(int index)
        {
            return carneau.section[index].Dzeta_coude_2;
        }

        public void FlueSectionElbowZeta2(int index, string value)
        {
            carneau.section[index].Dzeta_coude_2 = value;
        }

        public string FlueSectionElbowCount3(int index)
        {
            return carneau.section[index].Nombre_coude_3;
        }

        public void FlueSectionElbowCount3(int index, string value)
        {
            carneau.section[index].Nombre_coude_3 = value;
        }

        public string FlueSectionElbowZeta3(int index)
        {
            return carneau.section[index].Dzeta_coude_3;
        }

        public void FlueSectionElbowZeta3(int index, string value)
        {
            carneau.section[index].Dzeta_coude_3 = value;
        }

        public string FlueSectionElbowCount4(int index)
        {
            return carneau.section[index].Nombre_coude_4;
        }

        public void FlueSectionElbowCount4(int index, string value)
        {
            carneau.section[index].Nombre_coude_4 = value;
        }

        public string FlueSectionElbowZeta4(int index)
        {
            return carneau.section[index].Dzeta_coude_4;
        }

        public void FlueSectionElbowZeta4(int index, string value)
        {
            carneau.section[index].Dzeta_coude_4 = value;
        }

        public string FlueSectionElbowCount5(int index)
        {
            return carneau.section[index].Nombre_coude_5;
        }

        public void FlueSectionElbowCount5(int index, string value)
        {
            carneau.section[index].Nombre_coude_5 = value;
        }

        public string FlueSectionElbowZeta5(int index)
        {
            return carneau.section[index].Dzeta_coude_5;
        }

        public void FlueSectionElbowZeta5(int index, string value)
        {
            carneau.section[index].Dzeta_coude_5 = value;
        }

        public string FlueSectionSpecialZeta(int index)
        {
            // The special zeta is its own field, distinct from the elbow zetas and the
            // section-variation zeta set through FlueSectionVariationZeta.
            return carneau.section[index].Dzeta_Special;
        }

        public void FlueSectionSpecialZeta(int index, string value)
        {
            carneau.section[index].Dzeta_Special = value;
        }

        public string FlueSectionLevelDifference(int index)
        {
            // The level difference and the position are stored as strings with no check against
            // the section order or against Conduit_Vertical heights.
            return carneau.section[index].Difference_niveau;
        }

        public void FlueSectionLevelDifference(int index, string value)
        {
            carneau.section[index].Difference_niveau = value;
        }

        public string FlueSectionPosition(int index)
        {
            return carneau.section[index].Position;
        }

        public void FlueSectionPosition(int index, string value)
        {
            carneau.section[index].Position = value;
        }

        public string FlueSectionDownstreamId(int index)
        {
            // The downstream id links one section to another by id string rather than by array
            // position. Resizing with setNbCarneaux does not update these links when sections are
            // dropped.
            return carneau.section[index].idSectionAval;
        }

        public void FlueSectionDownstreamId(int index, string value)
        {
            carneau.section[index].idSectionAval = value;
        }

        public string FlueSectionVariationZeta(int index)
        {
            return carneau.section[index].Dzeta_Variation_Section;
        }

        public void FlueSectionVariationZeta(int index, string value)
        {
            carneau.section[index].Dzeta_Variation_Section = value;
        }

        public string FlueSectionExteriorDimension1(int index)
        {
            // The exterior accessors mirror the interior ones one for one, writing the fields with
            // the _ext suffix. Exterior hydraulic diameter, like the interior one, is stored
            // rather than computed.
            return carneau.section[index].Dimension1_ext;
        }

        public void FlueSectionExteriorDimension1(int index, string value)
        {
            carneau.section[index].Dimension1_ext = value;
        }

        public string FlueSectionExteriorDimension2(int index)
        {
            return carneau.section[index].Dimension2_ext;
        }

        public void FlueSectionExteriorDimension2(int index, string value)
        {
            carneau.section[index].Dimension2_ext = value;
        }

        public string FlueSectionExteriorHydraulicDiameter(int index)
        {
            return carneau.section[index].Diametre_hydraulique_ext;
        }

        public void FlueSectionExteriorHydraulicDiameter(int index, string value)
        {
            carneau.section[index].Diametre_hydraulique_ext = value;
        }

        public string FlueSectionExteriorRoughness(int index)
        {
            return carneau.section[index].Rugosite_ext;
        }

        public void FlueSectionExteriorRoughness(int index, string value)
        {
            carneau.section[index].Rugosite_ext = value;
        }

        public string FlueSectionExteriorThickness(int index)
        {
            return carneau.section[index].Epaisseur_ext;
        }

        public void FlueSectionExteriorThickness(int index, string value)
        {
            carneau.section[index].Epaisseur_ext = value;
        }

        public string FlueSectionExteriorLambda(int index)
        {
            return carneau.section[index].Lambda_ext;
        }

        public void FlueSectionExteriorLambda(int index, string value)
        {
            carneau.section[index].Lambda_ext = value;
        }

        [XmlIgnore()]
        public string VerticalConduitType
        {
            // There is one vertical conduit, so its values are plain properties without an index,
            // and they work without any sizing call.
            get { return Conduit_Vertical.Type_Conduit; }
            set { Conduit_Vertical.Type_Conduit = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitDiameter
        {
            // Diametre is written by this property, while Dimension2 has its own property. Nothing
            // here derives Diametre_hydraulique from them.
            get { return Conduit_Vertical.Diametre; }
            set { Conduit_Vertical.Diametre = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitDimension2
        {
            get { return Conduit_Vertical.Dimension2; }
            set { Conduit_Vertical.Dimension2 = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitHydraulicDiameter
        {
            get { return Conduit_Vertical.Diametre_hydraulique; }
            set { Conduit_Vertical.Diametre_hydraulique = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitRoughness
        {
            get { return Conduit_Vertical.Rugosite; }
            set { Conduit_Vertical.Rugosite = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitThickness
        {
            get { return Conduit_Vertical.Epaisseur; }
            set { Conduit_Vertical.Epaisseur = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitLambda
        {
            get { return Conduit_Vertical.Lambda; }
            set { Conduit_Vertical.Lambda = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitBoilerRoomHeight
        {
            // The four zone heights (boiler room, heated, unheated, exterior) are independent
            // fields. Nothing here sums them or checks them against one another.
            get { return Conduit_Vertical.Hauteur_En_Chaufferie; }
            set
            {
                Conduit_Vertical.Hauteur_En_Chaufferie = value;
            }
        }

        [XmlIgnore()]
        public string VerticalConduitHeatedZoneHeight
        {
            get { return Conduit_Vertical.Hauteur_Zone_Chauffee; }
            set { Conduit_Vertical.Hauteur_Zone_Chauffee = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitUnheatedZoneHeight
        {
            get { return Conduit_Vertical.Hauteur_Zone_NC; }
            set
            {
                Conduit_Vertical.Hauteur_Zone_NC = value;
            }
        }

        [XmlIgnore()]
        public string VerticalConduitExteriorHeight
        {
            get { return Conduit_Vertical.Hauteur_Exterieure; }
            set
            {
                Conduit_Vertical.Hauteur_Exterieure = value;
            }
        }

        [XmlIgnore()]
        public string VerticalConduitDevelopedLength
        {
            // The Dev_* values describe a separate stretch of the conduit, with its own length and
            // five elbow count/zeta slots. They are distinct from the per-section elbows of the
            // air and flue arrays.
            get { return Conduit_Vertical.Dev_Long_Dev; }
            set { Conduit_Vertical.Dev_Long_Dev = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitDevElbowCount1
        {
            get { return Conduit_Vertical.Dev_Nombre_coude_1; }
            set { Conduit_Vertical.Dev_Nombre_coude_1 = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitDevElbowZeta1
        {
            get { return Conduit_Vertical.Dev_Dzeta_coude_1; }
            set { Conduit_Vertical.Dev_Dzeta_coude_1 = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitDevElbowCount2
        {
            get { return Conduit_Vertical.Dev_Nombre_coude_2; }
            set { Conduit_Vertical.Dev_Nombre_coude_2 = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitDevElbowZeta2
        {
            get { return Conduit_Vertical.Dev_Dzeta_coude_2; }
            set { Conduit_Vertical.Dev_Dzeta_coude_2 = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitDevElbowCount3
        {
            get { return Conduit_Vertical.Dev_Nombre_coude_3; }
            set { Conduit_Vertical.Dev_Nombre_coude_3 = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitDevElbowZeta3
        {
            get { return Conduit_Vertical.Dev_Dzeta_coude_3; }
            set { Conduit_Vertical.Dev_Dzeta_coude_3 = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitDevElbowCount4
        {
            get { return Conduit_Vertical.Dev_Nombre_coude_4; }
            set { Conduit_Vertical.Dev_Nombre_coude_4 = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitDevElbowZeta4
        {
            get { return Conduit_Vertical.Dev_Dzeta_coude_4; }
            set { Conduit_Vertical.Dev_Dzeta_coude_4 = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitDevElbowCount5
        {
            get { return Conduit_Vertical.Dev_Nombre_coude_5; }
            set { Conduit_Vertical.Dev_Nombre_coude_5 = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitDevElbowZeta5
        {
            get { return Conduit_Vertical.Dev_Dzeta_coude_5; }
            set { Conduit_Vertical.Dev_Dzeta_coude_5 = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitInletElementZeta
        {
            // The inlet-element and outlet-element zeta values are single conduit values, kept
            // apart from the Dev_ elbow zetas.
            get { return Conduit_Vertical.Dzeta_Element_Entree; }
            set { Conduit_Vertical.Dzeta_Element_Entree = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitOutletElementZeta
        {
            get { return Conduit_Vertical.Dzeta_Element_Sortie; }
            set
            {
                Conduit_Vertical.Dzeta_Element_Sortie = value;
            }
        }

        [XmlIgnore()]
        public string VerticalConduitExteriorDiameter
        {
            // The exterior conduit set maps to the _ext fields, with the same independence from
            // the interior fields as for flue sections.
            get { return Conduit_Vertical.Diametre_ext; }
            set { Conduit_Vertical.Diametre_ext = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitExteriorDimension2
        {
            get { return Conduit_Vertical.Dimension2_ext; }
            set { Conduit_Vertical.Dimension2_ext = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitExteriorRoughness
        {
            get { return Conduit_Vertical.Rugosite_ext; }
            set { Conduit_Vertical.Rugosite_ext = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitExteriorThickness
        {
            get { return Conduit_Vertical.Epaisseur_ext; }
            set { Conduit_Vertical.Epaisseur_ext = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitExteriorLambda
        {
            get { return Conduit_Vertical.Lambda_ext; }
            set { Conduit_Vertical.Lambda_ext = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitUnheatedOverInsulationR
        {
            // The two over-insulation R values, for the unheated zone and for the exterior, are
            // separate strings with no link to the thickness or lambda fields.
            get { return Conduit_Vertical.R_Surisolation_Lnc; }
            set
            {
                Conduit_Vertical.R_Surisolation_Lnc = value;
            }
        }

        [XmlIgnore()]
        public string VerticalConduitExteriorOverInsulationR
        {
            get { return Conduit_Vertical.R_Surisolation_Ext; }
            set { Conduit_Vertical.R_Surisolation_Ext = value; }
        }

        [XmlIgnore()]
        public string GeneralTuo
        {
            // Although it sits among the vertical-conduit members, GeneralTuo reads and writes
            // Donnees_Generales, not Conduit_Vertical.
            get { return Donnees_Generales.Tuo; }
            set { Donnees_Generales.Tuo = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitThickness2
        {
            // Epaisseur2/Lambda2 and Epaisseur3/Lambda3 are extra thickness/lambda pairs beside
            // Epaisseur and Lambda. Setting one pair leaves the others unchanged.
            get { return Conduit_Vertical.Epaisseur2; }
            set { Conduit_Vertical.Epaisseur2 = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitLambda2
        {
            get { return Conduit_Vertical.Lambda2; }
            set { Conduit_Vertical.Lambda2 = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitThickness3
        {
            get { return Conduit_Vertical.Epaisseur3; }
            set { Conduit_Vertical.Epaisseur3 = value; }
        }

        [XmlIgnore()]
        public string VerticalConduitLambda3
        {
            get { return Conduit_Vertical.Lambda3; }
            set { Conduit_Vertical.Lambda3 = value; }
        }

        [XmlIgnore()]
        public string AirPressureLocalDrop
        {
            get
            {
                // The local pressure drop belongs to Entree_Air, like the other AirPressure*
                // members, even though it is placed after the conduit members.
                return Entree_Air.PB_Depres_Local;
            }
            set
            {
                Entree_Air.PB_Depres_Local = value;
            }
        }

        [XmlIgnore()]
        public string VerticalConduitHydraulicSection
        {
            // The hydraulic section is stored as given. It is not recomputed when the diameter or
            // Dimension2 changes.
            get { return Conduit_Vertical.Section_hydraulique; }
            set
            {
                Conduit_Vertical.Section_hydraulique = value;
            }
        }
        #endregion

        /// <summary>
        /// The two calculation options the results page reads back from the inputs it sent: the
        /// draught regulator, which spares the maximum-draught check, and the dry or wet
        /// operation, on which ProjectReport makes the outlet temperature Tuo depend.
        /// </summary>
        public string GetFirstOption()
        {
            // Goes through the GeneralDraftRegulation property, so it returns whatever
            // Donnees_Generales.Regul_Tirage currently holds, including null if it was never set.
            return GeneralDraftRegulation;
        }

        public string GetSecondOption()
        {
            // Reads Donnees_Generales.Ambiance_Seche_Humide through GeneralDryWetAmbience at call
            // time. A value set after the call is not reflected in a string already returned.
            return GeneralDryWetAmbience;
        }
    }
}
