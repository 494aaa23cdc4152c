/*
 * Gives the app its SQLite data access for devices, brands, conduits, accessories, features and
 * designations, all through the one shared SqliteDatabase.Connection. Every method takes
 * SqliteDatabase.SyncRoot before touching the connection, so calls from different threads run one
 * at a time. The Task-returning methods do that work on a thread-pool thread via Task.Run, while
 * the others block their caller. CreateTablesAsync has to run before the queries, since it makes
 * the tables and the JonctionProduitCaracteristique view that GetFeatureNames reads. The Search*
 * methods turn a FieldFlags product into a code with Designation.GetCombustiblePrincipal and hand
 * it, with fixed conduit type and form filters, to QueryBrands or QueryConduits, which build the
 * SQL text and its parameter list.
 */
using NorveTor.Public;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App
{
    internal class DeviceRepository
    {
        /// <summary>
        /// Creates the six tables from their mapped classes and then the view, which selects from
        /// Caracteristique and so has to come after it.
        /// </summary>
        public static Task CreateTablesAsync() => Task.Run(() =>
        {
            lock (SqliteDatabase.SyncRoot)
            {
                var t = SqliteDatabase.Connection;
                t.CreateTable<AppareilBDD>();
                t.CreateTable<Conduit>();
                t.CreateTable<Marque>();
                t.CreateTable<Accessoire>();
                t.CreateTable<Caracteristique>();
                t.CreateTable<Designation>();
                // The product-feature links GetFeatureNames reads: each feature belongs to the
                // product of its IdProduit, so the links follow the features as they are stored.
                t.Execute("create view if not exists JonctionProduitCaracteristique as select IdProduit, Id as IdCaracteristique from Caracteristique");
            }
        });

        /// <summary>
        /// Drops and rebuilds the six tables, which discards all their rows; sqlite-net's DropTable
        /// skips a table that is not there. The view is neither dropped nor created here, so it
        /// comes from CreateTablesAsync, and SQLite resolves it against the rebuilt Caracteristique
        /// table by name.
        /// </summary>
        public static Task RecreateTablesAsync() => Task.Run(() =>
        {
            lock (SqliteDatabase.SyncRoot)
            {
                var t = SqliteDatabase.Connection;
                t.DropTable<AppareilBDD>(); t.DropTable<Conduit>(); t.DropTable<Marque>(); t.DropTable<Accessoire>(); t.DropTable<Caracteristique>(); t.DropTable<Designation>();
                t.CreateTable<AppareilBDD>();
                t.CreateTable<Conduit>();
                t.CreateTable<Marque>();
                t.CreateTable<Accessoire>();
                t.CreateTable<Caracteristique>();
                t.CreateTable<Designation>();
            }
        });

        public static Task<IList<Marque>> GetBrandsAsync() => Task.Run<IList<Marque>>(() =>
        {
            lock (SqliteDatabase.SyncRoot)
            {
                var t = SqliteDatabase.Connection;
                // Inserts the integer values of the Metz and Tubage conduit types into the {0} and
                // {1} placeholders of MarqueConduitAssociation.SqlFormat; no parameters are bound
                // and no ordering is added here.
                return t.Query<Marque>(string.Format(MarqueConduitAssociation.SqlFormat, (int)Conduit.TypeConduit.Metz, (int)Conduit.TypeConduit.Tubage)).ToList();
            }
        });

        public static Task<IList<AppareilBDD>> GetDevicesByBrandAsync(string idMarque) => Task.Run<IList<AppareilBDD>>(() =>
        {
            lock (SqliteDatabase.SyncRoot)
            {
                // sqlite-net turns the Where and OrderBy into SQL; a brand with no devices gives
                // an empty list, sorted by Modele otherwise.
                return SqliteDatabase.Connection.Table<AppareilBDD>().Where(i => i.IdMarque.Equals(idMarque)).OrderBy(i => i.Modele).ToList();
            }
        });

        public static Task<AppareilBDD> GetDeviceByIdAsync(string id) => Task.Run(() =>
        {
            lock (SqliteDatabase.SyncRoot)
            {
                // Returns null when no device has this ID.
                return SqliteDatabase.Connection.Table<AppareilBDD>().FirstOrDefault(i => i.ID.Equals(id));
            }
        });

        public static Task<Conduit> GetConduitByIdAsync(string idConduit) => Task.Run(() =>
        {
            lock (SqliteDatabase.SyncRoot)
            {
                // Returns null when no conduit has this Id.
                return SqliteDatabase.Connection.Table<Conduit>().FirstOrDefault(i => i.Id.Equals(idConduit));
            }
        });

        /// <summary>
        /// Runs synchronously, holding the lock on the caller's thread. Joins the view back to
        /// Caracteristique, sorts by Code and renders each feature as its Di and Libelle joined by
        /// a space, e.g. Di "80" with Libelle "Rigid" gives "80 Rigid".
        /// </summary>
        public static IList<string> GetFeatureNames(string idProduit)
        {
            lock (SqliteDatabase.SyncRoot)
            {
                return SqliteDatabase.Connection.Query<Caracteristique>("select Caracteristique.* from JonctionProduitCaracteristique inner join Caracteristique on JonctionProduitCaracteristique.IdCaracteristique = Caracteristique.Id where JonctionProduitCaracteristique.IdProduit = ? order by Caracteristique.Code asc", idProduit)
                    .ToList()
                    .Select(i => $"{i.Di} {i.Libelle}")
                    .ToList();
            }
        }

        /// <summary>
        /// Returns the CodeTravaux of the one feature of this product whose Di equals conduitID.
        /// None gives null; two or more make SingleOrDefault throw InvalidOperationException, which
        /// is where FindFeatureValues differs.
        /// </summary>
        public static string FindFeatureValue(string idProduit, string conduitID)
        {
            lock (SqliteDatabase.SyncRoot)
            {
                return SqliteDatabase.Connection.Table<Caracteristique>().Where(i => i.IdProduit.Equals(idProduit) && i.Di == conduitID).Select(i => i.CodeTravaux).SingleOrDefault();
            }
        }

        /// <summary>
        /// Same match as FindFeatureValue but reads CodeTarif, with the same null-or-throw rule.
        /// </summary>
        public static string FindProductFeatureValue(string idProduit, string conduitID)
        {
            lock (SqliteDatabase.SyncRoot)
            {
                return SqliteDatabase.Connection.Table<Caracteristique>().Where(i => i.IdProduit.Equals(idProduit) && i.Di == conduitID).Select(i => i.CodeTarif).SingleOrDefault();
            }
        }

        public static List<string> FindFeatureValues(string idProduit, string conduitID)
        {
            lock (SqliteDatabase.SyncRoot)
            {
                // Same lookup as FindFeatureValue, but every matching feature is kept, so several
                // rows give several values and no row gives an empty list.
                return SqliteDatabase.Connection.Table<Caracteristique>().Where(i => i.IdProduit.Equals(idProduit) && i.Di == conduitID).Select(i => i.CodeTravaux).ToList();
            }
        }

        /// <summary>
        /// All accessories whose IdProduit equals idAppareil; empty when there are none.
        /// </summary>
        public static IList<Accessoire> GetAccessoriesForProduct(string idAppareil)
        {
            lock (SqliteDatabase.SyncRoot)
            {
                return SqliteDatabase.Connection.Table<Accessoire>().Where(i => i.IdProduit.Equals(idAppareil)).ToList();
            }
        }

        /// <summary>
        /// Returns null when no accessory has this Id and throws when the Id occurs more than once.
        /// </summary>
        public static Accessoire FindAccessoryById(string id)
        {
            lock (SqliteDatabase.SyncRoot)
            {
                return SqliteDatabase.Connection.Table<Accessoire>().Where(i => i.Id.Equals(id)).SingleOrDefault();
            }
        }

        /// <summary>
        /// Expects at most one designation per product: none gives null, several make
        /// SingleOrDefault throw.
        /// </summary>
        public static Designation FindDesignationForProduct(string idProduit)
        {
            lock (SqliteDatabase.SyncRoot)
            {
                return SqliteDatabase.Connection.Table<Designation>().Where(i => i.IdProduit.Equals(idProduit)).SingleOrDefault();
            }
        }

        /// <summary>
        /// Each SearchBrands* variant differs only in the fixed conduit type, the optional form and
        /// the diameter it passes to QueryBrands with the code from GetCombustiblePrincipal.
        /// </summary>
        public static Task<IList<Marque>> SearchBrandsByTypeOne(FieldFlags produit)
        {
            var forme = Designation.GetCombustiblePrincipal(produit);
            return QueryBrands(forme, new[] { Conduit.TypeConduit.Tubage });
        }

        public static Task<IList<Marque>> SearchBrandsByTypeTwo(FieldFlags produit)
        {
            string forme = Designation.GetCombustiblePrincipal(produit);
            return QueryBrands(forme, new[] { Conduit.TypeConduit.Metz });
        }

        public static Task<IList<Marque>> SearchBrandsByTypeThree(FieldFlags produit)
        {
            string forme = Designation.GetCombustiblePrincipal(produit);
            return QueryBrands(forme, new[] { Conduit.TypeConduit.Isole });
        }

        public static Task<IList<Marque>> SearchBrandsByTypeWithText(FieldFlags produit, string diam)
        {
            string forme = Designation.GetCombustiblePrincipal(produit);
            // All is just one more value in the type list, so it ends up in the C.type in (...)
            // clause as its integer like any other type.
            return QueryBrands(forme, new[] { Conduit.TypeConduit.All }, null, diam);
        }

        public static Task<IList<Marque>> SearchBrandsByTypeSeven(FieldFlags produit, string diam = null)
        {
            string forme = Designation.GetCombustiblePrincipal(produit);
            return QueryBrands(forme, new[] { Conduit.TypeConduit.Ronde }, null, diam);
        }

        public static Task<IList<Marque>> SearchBrandsByTypeAndForm(FieldFlags produit, string diam = null)
        {
            string forme = Designation.GetCombustiblePrincipal(produit);
            // Pairs the Ovale type with the Ovale form, whereas SearchBrandsByTypeAndFormSix pairs
            // the same type with Carre.
            return QueryBrands(forme, new[] { Conduit.TypeConduit.Ovale }, new[] { Conduit.FormeConduit.Ovale }, diam);
        }

        public static Task<IList<Marque>> SearchBrandsByTypeAndFormSix(FieldFlags produit, string diam = null)
        {
            string forme = Designation.GetCombustiblePrincipal(produit);
            return QueryBrands(forme, new[] { Conduit.TypeConduit.Ovale }, new[] { Conduit.FormeConduit.Carre }, diam);
        }

        /// <summary>
        /// Appends conditions to MarqueConduitAssociation.SqlFormat in a fixed order and adds each
        /// bound value to parametres at the same step, so the list matches the ? markers left to
        /// right; moving one without the other binds values to the wrong columns.
        /// </summary>
        public static Task<IList<Marque>> QueryBrands(string idMax, IList<Conduit.TypeConduit> TypeConduit = null, IList<Conduit.FormeConduit> FormeConduit = null, string diam = null)
            => Task.Run<IList<Marque>>(() =>
            {
                lock (SqliteDatabase.SyncRoot)
                {
                    var t = SqliteDatabase.Connection;
                    string requete = MarqueConduitAssociation.SqlFormat;
                    var parametres = new List<object>();
                    if (!string.IsNullOrEmpty(idMax))
                    {
                        // Starts with "and", so it relies on the base text already holding a where
                        // clause.
                        requete += " and P.code_racine = ?";
                        parametres.Add(idMax);
                    }
                    if (diam != null)
                    {
                        // Picks where or and by whether the text "where" already occurs anywhere
                        // in the query; the check is case-sensitive, so an upper-case WHERE would
                        // not count.
                        if (!requete.Contains("where")) requete += " where";
                        else requete += " and";
                        requete += " C.di = ?";
                        parametres.Add(diam);
                    }
                    // idMax is bound a second time, so a row must match it both as P.code_racine
                    // and as P.id. With idMax "X" and diam "150" the parameters are X, 150, X in
                    // that order.
                    if (!string.IsNullOrEmpty(idMax))
                    {
                        if (!requete.Contains("where")) requete += " where";
                        else requete += " and";
                        requete += " P.id = ?";
                        parametres.Add(idMax);
                    }
                    if (TypeConduit != null && TypeConduit.Count > 0)
                    {
                        if (!requete.Contains("where")) requete += " where";
                        else requete += " and";
                        // The types are enum values, written into the text as integers rather than
                        // bound; a null or empty list adds no type filter.
                        requete += string.Format(" C.type in ({0})", string.Join(",", TypeConduit.Cast<int>()));
                    }
                    if (FormeConduit != null && FormeConduit.Count > 0)
                    {
                        if (!requete.Contains("where")) requete += " where";
                        else requete += " and";
                        requete += string.Format(" C.forme in ({0})", string.Join(",", FormeConduit.Cast<int>()));
                    }
                    requete += " order by M.libelle";
                    return t.Query<Marque>(requete, parametres.ToArray());
                }
            });

        /// <summary>
        /// The SearchConduits* variants copy diam to D and pass a fixed type, plus a fixed form for
        /// the two Ovale ones, to QueryConduits; only the last four also accept a brand filter.
        /// </summary>
        public static Task<IList<Conduit>> SearchConduitsByTypeOne(FieldFlags produit, string diam)
        {
            string idMax = Designation.GetCombustiblePrincipal(produit);
            string D = diam;
            var typeConduit = new[] { Conduit.TypeConduit.Tubage };
            return QueryConduits(idMax, D, typeConduit);
        }

        public static Task<IList<Conduit>> SearchConduitsByTypeTwo(FieldFlags produit, string diam)
        {
            string idMax = Designation.GetCombustiblePrincipal(produit);
            string D = diam;
            var typeConduit = new[] { Conduit.TypeConduit.Metz };
            return QueryConduits(idMax, D, typeConduit);
        }

        public static Task<IList<Conduit>> SearchConduitsByTypeThree(FieldFlags produit, string diam)
        {
            string idMax = Designation.GetCombustiblePrincipal(produit);
            string D = diam;
            var typeConduit = new[] { Conduit.TypeConduit.Isole };
            return QueryConduits(idMax, D, typeConduit);
        }

        public static Task<IList<Conduit>> SearchConduitsByTypeWithText(FieldFlags produit, string diam, string idMarque = null)
        {
            string idMax = Designation.GetCombustiblePrincipal(produit);
            string D = diam;
            var typeConduit = new[] { Conduit.TypeConduit.All };
            return QueryConduits(idMax, D, typeConduit, null, idMarque);
        }

        public static Task<IList<Conduit>> SearchConduitsByTypeSeven(FieldFlags produit, string diam, string idMarque = null)
        {
            string idMax = Designation.GetCombustiblePrincipal(produit);
            string D = diam;
            var typeConduit = new[] { Conduit.TypeConduit.Ronde };
            return QueryConduits(idMax, D, typeConduit, null, idMarque);
        }

        public static Task<IList<Conduit>> SearchConduitsByTypeAndForm(FieldFlags produit, string diam, string idMarque = null)
        {
            string idMax = Designation.GetCombustiblePrincipal(produit);
            string D = diam;
            var typeConduit = new[] { Conduit.TypeConduit.Ovale };
            var forme = new[] { Conduit.FormeConduit.Ovale };
            return QueryConduits(idMax, D, typeConduit, forme, idMarque);
        }

        public static Task<IList<Conduit>> SearchConduitsByTypeAndFormSix(FieldFlags produit, string diam, string idMarque = null)
        {
            string idMax = Designation.GetCombustiblePrincipal(produit);
            string D = diam;
            var typeConduit = new[] { Conduit.TypeConduit.Ovale };
            var forme = new[] { Conduit.FormeConduit.Carre };
            return QueryConduits(idMax, D, typeConduit, forme, idMarque);
        }

        /// <summary>
        /// Unlike QueryBrands, every condition here starts with "and", so Conduit.SqlFormat has to
        /// end inside a where clause.
        /// </summary>
        public static Task<IList<Conduit>> QueryConduits(string idMax, string D, IList<Conduit.TypeConduit> TypeConduit = null, IList<Conduit.FormeConduit> FormeConduit = null, string idMarque = null)
            => Task.Run<IList<Conduit>>(() =>
            {
                lock (SqliteDatabase.SyncRoot)
                {
                    var t = SqliteDatabase.Connection;
                    var requete = Conduit.SqlFormat;
                    var parametres = new List<object>();
                    if (!string.IsNullOrEmpty(idMax))
                    {
                        requete += " and R.code_racine = ?";
                        parametres.Add(idMax);
                    }
                    // The brand filter is added only when idMarque is non-null; an empty string is
                    // still bound and matched.
                    if (idMarque != null)
                    {
                        requete += " and C.di_marque = ?";
                        parametres.Add(idMarque);
                    }
                    // The diameter is always bound: with D null the test C.di = NULL is never true
                    // in SQL, so the result is empty.
                    requete += " and C.di = ?";
                    parametres.Add(D);
                    // Type and form values are inlined as integers, as in QueryBrands; null or
                    // empty lists add nothing.
                    if (TypeConduit != null && TypeConduit.Count > 0) requete += string.Format(" and C.type in ({0})", string.Join(",", TypeConduit.Cast<int>()));
                    if (FormeConduit != null && FormeConduit.Count > 0) requete += string.Format(" and C.forme in ({0})", string.Join(",", FormeConduit.Cast<int>()));
                    requete += " order by M.libelle";
                    // Parameters go in the order idMax (when set), idMarque (when set), D,
                    // matching the order the ? markers were appended.
                    return t.Query<Conduit>(requete, parametres.ToArray());
                }
            });

        /// <summary>
        /// Inserts the whole list inside one transaction using INSERT OR REPLACE, so a row whose
        /// primary key already exists is overwritten instead of failing; the result is the count
        /// sqlite-net reports.
        /// </summary>
        public static Task<int> InsertAllItems<T>(IList<T> all)
            => Task.Run(() =>
            {
                lock (SqliteDatabase.SyncRoot)
                {
                    return SqliteDatabase.Connection.InsertAll(all, "OR REPLACE", true);
                }
            });
    }
}
