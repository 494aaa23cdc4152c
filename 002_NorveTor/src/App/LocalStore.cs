using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorveTor.Public;
using Xamarin.Auth;

namespace App
{
    internal static class Init_App
    {
        /// <summary>
        /// The one store of customer files, shared by the whole app.
        /// </summary>
        public static readonly DatabaseConfig databaseConfig = new DatabaseConfig();
    }

    /// <summary>
    /// Customer files in the local database, with their answers and chapters. A file is linked to
    /// its answers and chapters by its local key (IdLocalDC), and to the server by IdServerDC.
    /// </summary>
    internal class DatabaseConfig
    {
        /// <summary>
        /// A new file (Id 0) is inserted and gets its key; a stored one is updated.
        /// </summary>
        public int saveDossiersClients(DossierClient dc)
        {
            return SqliteDatabase.Instance.SaveItem(dc, dc.Id == 0);
        }

        public int save<T>(T item, bool isInsert)
        {
            return SqliteDatabase.Instance.SaveItem(item, isInsert);
        }

        /// <summary>
        /// The chapter goes with its question and result rows; the file's answers stay.
        /// </summary>
        public void deleteChapitreReponses(Chapitre chapitre)
        {
            chapitre.delete();
        }

        /// <summary>
        /// Drops that chapter from every stored file, as DossierClient.ResetChapitre does for one
        /// file, so that it is worked out again from the answers: the update from an older build.
        /// </summary>
        public void resetChapitreDossiersClients(int numChapitre)
        {
            List<Chapitre> chapitres;
            lock (SqliteDatabase.SyncRoot)
            {
                chapitres = SqliteDatabase.Connection.Table<Chapitre>().Where(c => c.NumChapitre == numChapitre).ToList();
            }
            foreach (Chapitre chapitre in chapitres)
            {
                deleteChapitreReponses(chapitre);
            }
        }

        /// <summary>
        /// The file of that local key, without its answers and chapters; null when there is none.
        /// </summary>
        public DossierClient getDossierClient(int id)
        {
            lock (SqliteDatabase.SyncRoot)
            {
                return SqliteDatabase.Connection.Find<DossierClient>(id);
            }
        }

        /// <summary>
        /// Each chapter comes with its question list and results.
        /// </summary>
        public List<Chapitre> getChapitresForDossierClient(int idLocalDC)
        {
            List<Chapitre> chapitres;
            lock (SqliteDatabase.SyncRoot)
            {
                chapitres = SqliteDatabase.Connection.Table<Chapitre>().Where(c => c.IdLocalDC == idLocalDC).ToList();
            }
            foreach (Chapitre chapitre in chapitres)
            {
                chapitre.loadFromDatabase();
            }
            return chapitres;
        }

        public List<Reponse> getReponsesForDossierClient(int idLocalDC)
        {
            lock (SqliteDatabase.SyncRoot)
            {
                return SqliteDatabase.Connection.Table<Reponse>().Where(r => r.IdLocalDC == idLocalDC).ToList();
            }
        }

        /// <summary>
        /// Files not deactivated.
        /// </summary>
        public int countDossiersClients()
        {
            lock (SqliteDatabase.SyncRoot)
            {
                return SqliteDatabase.Connection.Table<DossierClient>().Where(d => d.Inactif == false).Count();
            }
        }

        /// <summary>
        /// The files of the list page, deactivated ones left out.
        /// </summary>
        public Task<List<DossierClientWithReponses>> getDossiersClientsAsync()
        {
            return Task.Run(() =>
            {
                lock (SqliteDatabase.SyncRoot)
                {
                    return SqliteDatabase.Connection.Table<DossierClientWithReponses>().Where(d => d.Inactif == false).ToList();
                }
            });
        }

        /// <summary>
        /// Files made on this device and not yet known to the server, with their answers and
        /// chapters, which go to the server with them.
        /// </summary>
        public Task<List<DossierClient>> getDossiersToCreateAsync()
        {
            return Task.Run(() => withChildren(d => d.IdServerDC == 0 && d.ASynchroniser == true));
        }

        /// <summary>
        /// Files known to the server and changed here since they were last sent, with their
        /// answers and chapters.
        /// </summary>
        public List<DossierClient> getDossiersToUpdate()
        {
            return withChildren(d => d.IdServerDC != 0 && d.ASynchroniser == true);
        }

        private List<DossierClient> withChildren(System.Linq.Expressions.Expression<Func<DossierClient, bool>> filter)
        {
            List<DossierClient> dossiers;
            lock (SqliteDatabase.SyncRoot)
            {
                dossiers = SqliteDatabase.Connection.Table<DossierClient>().Where(filter).ToList();
            }
            foreach (DossierClient dossier in dossiers)
            {
                dossier.loadFromDatabase();
            }
            return dossiers;
        }

        /// <summary>
        /// Stores a file received from the server in place of the local copy with the same server
        /// id (or as a new file), with its answers and chapters; nothing of it is left marked for
        /// the next sync.
        /// </summary>
        public Task saveDossierFromServerAsync(DossierClient dc)
        {
            return Task.Run(() =>
            {
                int idServerDC = dc.IdServerDC;
                DossierClient local;
                lock (SqliteDatabase.SyncRoot)
                {
                    local = SqliteDatabase.Connection.Table<DossierClient>().Where(d => d.IdServerDC == idServerDC).FirstOrDefault();
                }
                if (local != null)
                {
                    int idLocalDC = local.Id;
                    dc.Id = idLocalDC;
                    foreach (Chapitre chapitre in getChapitresForDossierClient(idLocalDC))
                    {
                        chapitre.delete();
                    }
                    lock (SqliteDatabase.SyncRoot)
                    {
                        SqliteDatabase.Connection.Table<Reponse>().Delete(r => r.IdLocalDC == idLocalDC);
                    }
                }
                dc.save(false);

                foreach (Reponse reponse in dc.Reponses ?? Enumerable.Empty<Reponse>())
                {
                    reponse.IdLocalDC = dc.Id;
                    reponse.IdServerDC = dc.IdServerDC;
                    reponse.save(false);
                }
                foreach (Chapitre chapitre in dc.Chapitres ?? Enumerable.Empty<Chapitre>())
                {
                    chapitre.IdLocalDC = dc.Id;
                    chapitre.IdServerDC = dc.IdServerDC;
                    chapitre.save(false);
                }
            });
        }
    }

    /// <summary>
    /// The date of the last download of customer files, kept in the saved account.
    /// </summary>
    internal static class UserManager
    {
        private const string LastDateSyncDossierClientKey = "LastDateSyncDossierClient";

        /// <summary>
        /// Time of the request now being answered; it becomes the last sync date once every file
        /// it brought is stored, so a file changed on the server meanwhile comes with the next one.
        /// </summary>
        private static DateTime? requestDate;

        /// <summary>
        /// ISO 8601 UTC; null before the first download, and the server then sends every file.
        /// </summary>
        public static string getLastDateSyncDossierClient()
        {
            requestDate = DateTime.UtcNow;
            Account account = AccountHelper.FindStoredAccount();
            string date = null;
            if (account != null)
            {
                account.Properties.TryGetValue(LastDateSyncDossierClientKey, out date);
            }
            return date;
        }

        public static void setLastDateSyncDossierClient()
        {
            AccountStore store = AccountHelper.GetAccountStore();
            Account account = AccountHelper.FindStoredAccount(store);
            account.Properties[LastDateSyncDossierClientKey] = (requestDate ?? DateTime.UtcNow).ToString("o");
            store.Save(account, StringTable.ConfigText1);
        }
    }

    internal static class FileManager
    {
        /// <summary>
        /// Opens the app's database file and creates every table the app keeps in it that is not
        /// there yet: customer files with their answers and chapters, users and company, catalogue.
        /// </summary>
        public static void InitFileManager()
        {
            // The customer files' table: the list page's class has every column of it.
            SqliteDatabase.Instance.CreateTableAsync<DossierClientWithReponses>();
            SqliteDatabase.Instance.Initialize();
            DatabaseSetup.CreateTablesAsync().Wait();
            DeviceRepository.CreateTablesAsync().Wait();
        }
    }
}
