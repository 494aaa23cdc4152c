/*
 * Turns a dossier's country and postal code into a product code in three steps: a location key, a
 * noteur found from that key, then a product found from the noteur. GetDossierCode builds the key:
 * the literal "978" for Monaco, or a slice of Cp for France. It reads the noteur from a fixed
 * string-to-int table. It then maps that noteur through a fixed table when the report has a given
 * field kind, or otherwise through the band table that BuildCodeTable builds from a parsed numeric
 * field. IsSupportedCountry builds the key the same way and tests it against a shorter list
 * without throwing. Each lookup miss in GetDossierCode ends in an ArgumentOutOfRangeException
 * rather than a default code.
 */
using NorveTor.Public;
using System.Collections.Generic;
using static NorveTor.Public.DossierClient;

namespace App
{
    /// <summary>
    /// All members are static and there are no fields, so every call builds its dictionaries anew
    /// and calls share nothing.
    /// </summary>
    internal class CountryCodes
    {
        /// <summary>
        /// Returns the product code for a report's dossier. It throws ArgumentOutOfRangeException
        /// for a country other than Monaco or France, for a key missing from the location table,
        /// and for a noteur missing from whichever second table applies. The result is always a
        /// value taken from a table, never computed.
        /// </summary>
        public static int GetDossierCode(ProjectReport leMetier)
        {
            // Location key, either the literal "978" or a substring of the postal code. It must
            // match a key of the table below exactly, because the default string comparer of
            // Dictionary is ordinal and case-sensitive.
            string l_perimetre;
            // EnumPays is a class, so the countries are told apart by their stored value.
            switch (leMetier.Dossier.Pays.getValue()) 
            {
                case int pays when pays == EnumPays.MONACO.getValue():
                    // Monaco takes no postal-code slice. The same literal is a key of the location
                    // table and an entry of IsSupportedCountry's list, so all three spellings must
                    // stay identical.
                    l_perimetre = "978";
                    break;
                case int pays when pays == EnumPays.FRANCE.getValue():
                    // Substring(start, length) throws ArgumentOutOfRangeException when Cp is
                    // shorter than start plus length, and a null Cp throws NullReferenceException,
                    // both before any table is read. Spaces are not trimmed, so they become part
                    // of the key.
                    l_perimetre = leMetier.Dossier.Cp.Substring(ConstantProvider.c(1), ConstantProvider.c(3));
                    break;

                default:
                    // Any other country ends here and no table is read; IsSupportedCountry returns
                    // a fixed value for such a dossier instead.
                    throw new System.ArgumentOutOfRangeException($"Gestion du pays {leMetier.Dossier.Pays.ToString()} non implémentée ");
            }

            // Location table from key to noteur. Its values are c(6) and c(912) through c(920),
            // and the second-stage tables accept only some of these, so a known key can still fail
            // later. The indexer-style initializer overwrites a repeated key silently instead of
            // throwing as Add would, so a duplicated key keeps only its last value.
            Dictionary<string, int> lDictionnaireRGB_NFE = new Dictionary<string, int>
            {
                [StringResources.a(176107)] = ConstantProvider.c(912),
                [StringResources.a(176110)] = ConstantProvider.c(913),
                [StringResources.a(176109)] = ConstantProvider.c(914),
                [StringResources.a(176096)] = ConstantProvider.c(914),
                [StringResources.a(176103)] = ConstantProvider.c(912),
                ["978"] = ConstantProvider.c(915),
                [StringResources.a(176026)] = ConstantProvider.c(915),
                [StringResources.a(176025)] = ConstantProvider.c(912),
                [StringResources.a(176028)] = ConstantProvider.c(916),
                [StringResources.a(15372)] = ConstantProvider.c(912),
                [StringResources.a(176019)] = ConstantProvider.c(916),
                [StringResources.a(16363)] = ConstantProvider.c(914),
                [StringResources.a(177175)] = ConstantProvider.c(916),
                [StringResources.a(147970)] = ConstantProvider.c(913),
                [StringResources.a(15411)] = ConstantProvider.c(914),
                [StringResources.a(176022)] = ConstantProvider.c(916),
                [StringResources.a(148216)] = ConstantProvider.c(916),
                [StringResources.a(176021)] = ConstantProvider.c(913),
                [StringResources.a(176008)] = ConstantProvider.c(914),
                [StringResources.a(147973)] = ConstantProvider.c(6),
                [StringResources.a(176015)] = ConstantProvider.c(912),
                [StringResources.a(176002)] = ConstantProvider.c(917),
                [StringResources.a(177168)] = ConstantProvider.c(914),
                [StringResources.a(15615)] = ConstantProvider.c(916),
                [StringResources.a(16371)] = ConstantProvider.c(918),
                [StringResources.a(148209)] = ConstantProvider.c(915),
                [StringResources.a(176001)] = ConstantProvider.c(913),
                [StringResources.a(176004)] = ConstantProvider.c(913),
                [StringResources.a(15557)] = ConstantProvider.c(917),
                [StringResources.a(15608)] = ConstantProvider.c(916),
                [StringResources.a(176059)] = ConstantProvider.c(916),
                [StringResources.a(176062)] = ConstantProvider.c(916),
                [StringResources.a(15885)] = ConstantProvider.c(916),
                [StringResources.a(15872)] = ConstantProvider.c(916),
                [StringResources.a(15879)] = ConstantProvider.c(917),
                [StringResources.a(176061)] = ConstantProvider.c(913),
                [StringResources.a(176048)] = ConstantProvider.c(913),
                [StringResources.a(176055)] = ConstantProvider.c(912),
                [StringResources.a(176042)] = ConstantProvider.c(912),
                [StringResources.a(16366)] = ConstantProvider.c(916),
                [StringResources.a(176041)] = ConstantProvider.c(913),
                [StringResources.a(176044)] = ConstantProvider.c(914),
                [StringResources.a(177254)] = ConstantProvider.c(912),
                [StringResources.a(176035)] = ConstantProvider.c(916),
                [StringResources.a(15414)] = ConstantProvider.c(913),
                [StringResources.a(176038)] = ConstantProvider.c(915),
                [StringResources.a(176037)] = ConstantProvider.c(916),
                [StringResources.a(175960)] = ConstantProvider.c(914),
                [StringResources.a(175967)] = ConstantProvider.c(913),
                [StringResources.a(15367)] = ConstantProvider.c(917),
                [StringResources.a(175954)] = ConstantProvider.c(912),
                [StringResources.a(175953)] = ConstantProvider.c(918),
                [StringResources.a(175956)] = ConstantProvider.c(913),
                [StringResources.a(175947)] = ConstantProvider.c(919),
                [StringResources.a(175950)] = ConstantProvider.c(918),
                [StringResources.a(175949)] = ConstantProvider.c(917),
                [StringResources.a(175936)] = ConstantProvider.c(919),
                [StringResources.a(175943)] = ConstantProvider.c(912),
                [StringResources.a(175994)] = ConstantProvider.c(920),
                [StringResources.a(15413)] = ConstantProvider.c(913),
                [StringResources.a(175993)] = ConstantProvider.c(913),
                [StringResources.a(175996)] = ConstantProvider.c(920),
                [StringResources.a(175987)] = ConstantProvider.c(914),
                [StringResources.a(15930)] = ConstantProvider.c(916),
                [StringResources.a(175990)] = ConstantProvider.c(916),
                [StringResources.a(107254)] = ConstantProvider.c(916),
                [StringResources.a(175989)] = ConstantProvider.c(919),
                [StringResources.a(175976)] = ConstantProvider.c(919),
                [StringResources.a(175983)] = ConstantProvider.c(912),
                [StringResources.a(148190)] = ConstantProvider.c(912),
                [StringResources.a(148189)] = ConstantProvider.c(912),
                [StringResources.a(14111)] = ConstantProvider.c(913),
                [StringResources.a(148176)] = ConstantProvider.c(912),
                [StringResources.a(148183)] = ConstantProvider.c(912),
                [StringResources.a(16359)] = ConstantProvider.c(916),
                [StringResources.a(16282)] = ConstantProvider.c(913),
                [StringResources.a(16281)] = ConstantProvider.c(913),
                [StringResources.a(16227)] = ConstantProvider.c(913),
                [StringResources.a(16230)] = ConstantProvider.c(913),
                [StringResources.a(16229)] = ConstantProvider.c(920),
                [StringResources.a(16152)] = ConstantProvider.c(916),
                [StringResources.a(16159)] = ConstantProvider.c(916),
                [StringResources.a(4781)] = ConstantProvider.c(916),
                [StringResources.a(16220)] = ConstantProvider.c(915),
                [StringResources.a(16211)] = ConstantProvider.c(916),
                [StringResources.a(16214)] = ConstantProvider.c(913),
                [StringResources.a(15400)] = ConstantProvider.c(914),
                [StringResources.a(175970)] = ConstantProvider.c(919),
                [StringResources.a(175969)] = ConstantProvider.c(912),
                [StringResources.a(16374)] = ConstantProvider.c(919),
                [StringResources.a(148776)] = ConstantProvider.c(913),
                [StringResources.a(148783)] = ConstantProvider.c(913),
                [StringResources.a(148770)] = ConstantProvider.c(913),
                [StringResources.a(148769)] = ConstantProvider.c(913),
                [StringResources.a(148772)] = ConstantProvider.c(913)
            };
            // Checked before indexing so that an unknown key raises this message instead of the
            // dictionary's KeyNotFoundException.
            if (!lDictionnaireRGB_NFE.ContainsKey(l_perimetre))
            {
                throw new System.ArgumentOutOfRangeException($"le code postal {l_perimetre}  n'existe pas");

            }
            int l_noteur = lDictionnaireRGB_NFE[l_perimetre];
            int l_produit;
            // Chooses between the two product tables: the fixed table when the report has this
            // field kind, otherwise a table picked by a numeric field value. The numeric field is
            // read only on the second path.
            if (leMetier.HasFieldKind((RecordState)ConstantProvider.c(463), (FieldFlags)ConstantProvider.c(3)))
            {
                // Fixed noteur-to-product table with six entries. Noteurs c(912), c(914), c(918)
                // and c(919) from the location table have no entry here and throw below. Both c(6)
                // and c(917) give c(6), so the mapping cannot be reversed.
                Dictionary<int, int> l_DictionnaireNoteurPdbProduit = new Dictionary<int, int>
                {
                    [ConstantProvider.c(6)] = ConstantProvider.c(6),
                    [ConstantProvider.c(917)] = ConstantProvider.c(6),
                    [ConstantProvider.c(916)] = ConstantProvider.c(917),
                    [ConstantProvider.c(915)] = ConstantProvider.c(916),
                    [ConstantProvider.c(913)] = ConstantProvider.c(913),
                    [ConstantProvider.c(920)] = ConstantProvider.c(920)
                };

                if (!l_DictionnaireNoteurPdbProduit.ContainsKey(l_noteur))
                {
                    throw new System.ArgumentOutOfRangeException($"Le noteur {l_noteur} n'existe pas");
                }
                // Traced example: noteur c(915) gives product c(916), while c(913) and c(920) map
                // to themselves.
                l_produit = l_DictionnaireNoteurPdbProduit[l_noteur];
            }
            else
            {
                int l_valeur;
                // The TryParse result is not checked. Text that does not parse, or null text,
                // leaves l_valeur at 0, and 0 is then used as the band value.
                int.TryParse(leMetier.GetFieldText((RecordState)ConstantProvider.c(103)), out l_valeur);
                // The band table's keys depend on the value, so a noteur that has a product for a
                // small value can be missing for a large one.
                Dictionary<int, int> l_DictionnaireValeur = BuildCodeTable(l_valeur);
                if (!l_DictionnaireValeur.ContainsKey(l_noteur))
                {
                    // l_valeur is passed as argument 0 and l_noteur as argument 1 to the resource
                    // format string.
                    throw new System.ArgumentOutOfRangeException(string.Format(StringResources.a(175249), l_valeur, l_noteur));
                }
                l_produit = l_DictionnaireValeur[l_noteur];
            }
            // Traced example: Monaco gives key "978" and noteur c(915). With valeur above c(251)
            // and at most c(574), the band path returns c(913); the fixed path returns c(916).
            return l_produit;
        }

        /// <summary>
        /// Tests whether a dossier's location key is in a fixed list, and throws for no country or
        /// key other than through the Cp slice. It derives the key the same way as GetDossierCode,
        /// so a change to one derivation must be made in both. Every entry in the list is also a
        /// key of GetDossierCode's location table. Each such key's noteur there is one of the six
        /// expressions that key the fixed noteur table.
        /// </summary>
        public static bool IsSupportedCountry(DossierClient dossier)
        {
            string l_perimetre;
            // Compares EnumPays references with ==, whereas GetDossierCode compares getValue()
            // results. The two agree only when each country has a single instance or EnumPays
            // overloads the operator.
            if (dossier.Pays == EnumPays.MONACO)
            {
                l_perimetre = "978";
            }
            else if (dossier.Pays == EnumPays.FRANCE)
            {
                // Same slice as in GetDossierCode, with the same exceptions on a short or null Cp.
                l_perimetre = dossier.Cp.Substring(ConstantProvider.c(1), ConstantProvider.c(3));
            }
            else
            {
                // Every country other than Monaco and France gets this fixed result whatever its
                // postal code, while GetDossierCode throws for the same dossiers.
                return ConstantProvider.c(1) != 0;
            }
            // Contains uses the default string equality, so matching is ordinal and
            // case-sensitive, like the dictionary lookup in GetDossierCode.
            return new List<string>
            {
                StringResources.a(15367),
                StringResources.a(175996),
                StringResources.a(16229),
                StringResources.a(16282),
                StringResources.a(176001),
                StringResources.a(147970),
                StringResources.a(15367),
                StringResources.a(15879),
                StringResources.a(176002),
                StringResources.a(15557),
                StringResources.a(175949),
                StringResources.a(176035),
                StringResources.a(16211),
                StringResources.a(148216),
                StringResources.a(15885),
                StringResources.a(16366),
                StringResources.a(15930),
                StringResources.a(107254),
                StringResources.a(176019),
                StringResources.a(15872),
                StringResources.a(15608),
                StringResources.a(177175),
                StringResources.a(4781),
                "978",
                StringResources.a(147973)
            }.Contains(l_perimetre);
        }

        public static int Calculate(double valeur1, double valeur2)
        {
            return ConstantProvider.c(921);
        }

        /// <summary>
        /// Builds the noteur-to-product map for one value band. The if/else chain tests upper
        /// bounds in order and the first bound at or above valeur wins, so the bounds must keep
        /// increasing down the chain for every band to be reachable. A value above the last bound
        /// falls into the final else. Each call returns a new table owned by the caller.
        /// </summary>
        public static Dictionary<int, int> BuildCodeTable(int valeur)
        {
            Dictionary<int, int> l_table = new Dictionary<int, int>();
            if (valeur <= ConstantProvider.c(251))
            {
                // The first band maps each of its ten noteurs to itself, so the product equals the
                // noteur.
                l_table[ConstantProvider.c(6)] = ConstantProvider.c(6);
                l_table[ConstantProvider.c(917)] = ConstantProvider.c(917);
                l_table[ConstantProvider.c(918)] = ConstantProvider.c(918);
                l_table[ConstantProvider.c(920)] = ConstantProvider.c(920);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(912);
                l_table[ConstantProvider.c(914)] = ConstantProvider.c(914);
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(916);
                l_table[ConstantProvider.c(915)] = ConstantProvider.c(915);
                l_table[ConstantProvider.c(919)] = ConstantProvider.c(919);
                l_table[ConstantProvider.c(913)] = ConstantProvider.c(913);
            }
            else if (valeur <= ConstantProvider.c(574))
            {
                // From here on, products move away from the noteur. For example, noteur c(912)
                // gives c(923) in this band and c(918) in the next one.
                l_table[ConstantProvider.c(6)] = ConstantProvider.c(922);
                l_table[ConstantProvider.c(917)] = ConstantProvider.c(916);
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(915);
                l_table[ConstantProvider.c(915)] = ConstantProvider.c(913);
                l_table[ConstantProvider.c(913)] = ConstantProvider.c(914);
                l_table[ConstantProvider.c(914)] = ConstantProvider.c(920);
                l_table[ConstantProvider.c(920)] = ConstantProvider.c(912);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(923);
                l_table[ConstantProvider.c(918)] = ConstantProvider.c(924);
                l_table[ConstantProvider.c(919)] = ConstantProvider.c(919);
            }
            else if (valeur <= ConstantProvider.c(427))
            {
                l_table[ConstantProvider.c(6)] = ConstantProvider.c(917);
                l_table[ConstantProvider.c(917)] = ConstantProvider.c(915);
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(913);
                l_table[ConstantProvider.c(915)] = ConstantProvider.c(914);
                l_table[ConstantProvider.c(913)] = ConstantProvider.c(920);
                l_table[ConstantProvider.c(914)] = ConstantProvider.c(912);
                l_table[ConstantProvider.c(920)] = ConstantProvider.c(923);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(918);
                l_table[ConstantProvider.c(918)] = ConstantProvider.c(925);
                l_table[ConstantProvider.c(919)] = ConstantProvider.c(926);
            }
            else if (valeur <= ConstantProvider.c(617))
            {
                // Same as the previous band except for noteurs c(912), c(918) and c(919).
                l_table[ConstantProvider.c(6)] = ConstantProvider.c(917);
                l_table[ConstantProvider.c(917)] = ConstantProvider.c(915);
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(913);
                l_table[ConstantProvider.c(915)] = ConstantProvider.c(914);
                l_table[ConstantProvider.c(913)] = ConstantProvider.c(920);
                l_table[ConstantProvider.c(914)] = ConstantProvider.c(912);
                l_table[ConstantProvider.c(920)] = ConstantProvider.c(923);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(924);
                l_table[ConstantProvider.c(918)] = ConstantProvider.c(919);
                l_table[ConstantProvider.c(919)] = ConstantProvider.c(927);
            }
            else if (valeur <= ConstantProvider.c(894))
            {
                l_table[ConstantProvider.c(6)] = ConstantProvider.c(916);
                l_table[ConstantProvider.c(917)] = ConstantProvider.c(913);
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(914);
                l_table[ConstantProvider.c(915)] = ConstantProvider.c(912);
                l_table[ConstantProvider.c(913)] = ConstantProvider.c(923);
                l_table[ConstantProvider.c(914)] = ConstantProvider.c(918);
                l_table[ConstantProvider.c(920)] = ConstantProvider.c(924);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(925);
                l_table[ConstantProvider.c(918)] = ConstantProvider.c(926);
                l_table[ConstantProvider.c(919)] = ConstantProvider.c(928);
            }
            else if (valeur <= ConstantProvider.c(47))
            {
                l_table[ConstantProvider.c(6)] = ConstantProvider.c(915);
                l_table[ConstantProvider.c(917)] = ConstantProvider.c(913);
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(914);
                l_table[ConstantProvider.c(915)] = ConstantProvider.c(923);
                l_table[ConstantProvider.c(913)] = ConstantProvider.c(918);
                l_table[ConstantProvider.c(914)] = ConstantProvider.c(924);
                l_table[ConstantProvider.c(920)] = ConstantProvider.c(925);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(919);
                l_table[ConstantProvider.c(918)] = ConstantProvider.c(927);
                l_table[ConstantProvider.c(919)] = ConstantProvider.c(929);
            }
            else if (valeur <= ConstantProvider.c(930))
            {
                // From this band on, c(6), c(917) and c(913) have no entry, so those noteurs make
                // GetDossierCode throw for any value this high. c(915) also loses its entry from
                // the band bounded by c(935).
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(920);
                l_table[ConstantProvider.c(915)] = ConstantProvider.c(918);
                l_table[ConstantProvider.c(914)] = ConstantProvider.c(925);
                l_table[ConstantProvider.c(920)] = ConstantProvider.c(919);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(926);
                l_table[ConstantProvider.c(918)] = ConstantProvider.c(928);
                l_table[ConstantProvider.c(919)] = ConstantProvider.c(931);
            }
            else if (valeur <= ConstantProvider.c(601))
            {
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(920);
                l_table[ConstantProvider.c(915)] = ConstantProvider.c(924);
                l_table[ConstantProvider.c(914)] = ConstantProvider.c(919);
                l_table[ConstantProvider.c(920)] = ConstantProvider.c(926);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(927);
                l_table[ConstantProvider.c(918)] = ConstantProvider.c(929);
                l_table[ConstantProvider.c(919)] = ConstantProvider.c(932);
            }
            else if (valeur <= ConstantProvider.c(933))
            {
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(912);
                l_table[ConstantProvider.c(915)] = ConstantProvider.c(925);
                l_table[ConstantProvider.c(914)] = ConstantProvider.c(926);
                l_table[ConstantProvider.c(920)] = ConstantProvider.c(927);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(928);
                l_table[ConstantProvider.c(918)] = ConstantProvider.c(931);
                l_table[ConstantProvider.c(919)] = ConstantProvider.c(934);
            }
            else if (valeur <= ConstantProvider.c(935))
            {
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(912);
                l_table[ConstantProvider.c(914)] = ConstantProvider.c(927);
                l_table[ConstantProvider.c(920)] = ConstantProvider.c(928);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(929);
                l_table[ConstantProvider.c(918)] = ConstantProvider.c(932);
                l_table[ConstantProvider.c(919)] = ConstantProvider.c(936);
            }
            else if (valeur <= ConstantProvider.c(937))
            {
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(923);
                l_table[ConstantProvider.c(914)] = ConstantProvider.c(928);
                l_table[ConstantProvider.c(920)] = ConstantProvider.c(929);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(931);
                l_table[ConstantProvider.c(918)] = ConstantProvider.c(934);
                l_table[ConstantProvider.c(919)] = ConstantProvider.c(938);
            }
            else if (valeur <= ConstantProvider.c(939))
            {
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(923);
                l_table[ConstantProvider.c(914)] = ConstantProvider.c(929);
                l_table[ConstantProvider.c(920)] = ConstantProvider.c(931);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(932);
                l_table[ConstantProvider.c(918)] = ConstantProvider.c(936);
                l_table[ConstantProvider.c(919)] = ConstantProvider.c(940);
            }
            else if (valeur <= ConstantProvider.c(941))
            {
                // Only four noteurs remain here: c(916), c(912), c(918) and c(919).
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(918);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(934);
                l_table[ConstantProvider.c(918)] = ConstantProvider.c(938);
                l_table[ConstantProvider.c(919)] = ConstantProvider.c(940);
            }
            else if (valeur <= ConstantProvider.c(942))
            {
                // From this band to the final else only c(916) and c(912) have products, and every
                // other noteur throws in GetDossierCode.
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(918);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(936);
            }
            else if (valeur <= ConstantProvider.c(943))
            {
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(918);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(938);
            }
            else if (valeur <= ConstantProvider.c(944))
            {
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(924);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(940);
            }
            else if (valeur <= ConstantProvider.c(945))
            {
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(925);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(946);
            }
            else if (valeur <= ConstantProvider.c(947))
            {
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(925);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(948);
            }
            else if (valeur <= ConstantProvider.c(949))
            {
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(919);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(950);
            }
            else if (valeur <= ConstantProvider.c(951))
            {
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(919);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(952);
            }
            else if (valeur <= ConstantProvider.c(953))
            {
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(926);
                // From this band on, noteur c(912) always gives c(710), and only c(916)'s product
                // keeps changing.
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(710);
            }
            else if (valeur <= ConstantProvider.c(954))
            {
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(927);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(710);
            }
            else if (valeur <= ConstantProvider.c(955))
            {
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(928);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(710);
            }
            else if (valeur <= ConstantProvider.c(956))
            {
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(929);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(710);
            }
            else
            {
                // Catch-all for values above every bound: c(916) gives c(931) and c(912) gives
                // c(710).
                l_table[ConstantProvider.c(916)] = ConstantProvider.c(931);
                l_table[ConstantProvider.c(912)] = ConstantProvider.c(710);
            }
            return l_table;
        }
    }
}
