/*
 * Static helpers for a shared SQLite connection: they create or reset the Entreprise and User
 * tables, and read or delete users, enterprises, chapter questions, results and chapters. Every
 * method locks SqliteDatabase.SyncRoot before it touches SqliteDatabase.Connection, so all access
 * through these helpers is serialised on that one object. Table setup and chapter deletion run on
 * the thread pool through Task.Run and return a Task to await. The lookups run synchronously on
 * the calling thread and block while another caller holds the lock.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorveTor.Public;
using SQLite;

namespace App
{
    internal class DatabaseSetup
    {
        /// <summary>
        /// Creates Entreprise before User, both under one lock, so no other helper can run between
        /// the two calls.
        /// </summary>
        public static Task CreateTablesAsync()
        {
            return Task.Run(delegate ()
            {
                object obj = SqliteDatabase.SyncRoot;
                lock (obj)
                {
                    SQLiteConnection sqliteConnection = SqliteDatabase.Connection;
                    sqliteConnection.CreateTable<Entreprise>();
                    sqliteConnection.CreateTable<User>();
                }
            });
        }

        /// <summary>
        /// Empties both tables by dropping and recreating them. Drops go in the reverse of the
        /// creation order, all inside one lock so no reader runs between a drop and its create.
        /// </summary>
        public static Task ResetTablesAsync()
        {
            return Task.Run(delegate ()
            {
                object obj = SqliteDatabase.SyncRoot;
                lock (obj)
                {
                    SQLiteConnection sqliteConnection = SqliteDatabase.Connection;
                    sqliteConnection.DropTable<User>();
                    sqliteConnection.DropTable<Entreprise>();
                    sqliteConnection.CreateTable<Entreprise>();
                    sqliteConnection.CreateTable<User>();
                }
            });
        }

        public static User GetUserByServerId(string idServer)
        {
            int id;
            object obj = SqliteDatabase.SyncRoot;
            User result;
            lock (obj)
            {
                SQLiteConnection sqliteConnection = SqliteDatabase.Connection;
                // If idServer is not a valid integer, TryParse leaves id at 0 and the query then
                // looks for IdServer equal to 0. SingleOrDefault returns null when no user matches
                // and throws if more than one user has that id.
                int.TryParse(idServer, out id);
                result = (from bf in sqliteConnection.Table<User>()
                          where bf.IdServer == id
                          select bf).SingleOrDefault<User>();
            }
            return result;
        }

        public static IList<User> GetAllUsers()
        {
            object obj = SqliteDatabase.SyncRoot;
            IList<User> result;
            lock (obj)
            {
                result = SqliteDatabase.Connection.Table<User>().ToList<User>();
            }
            return result;
        }

        public static int CountUsers()
        {
            object obj = SqliteDatabase.SyncRoot;
            int result;
            lock (obj)
            {
                result = SqliteDatabase.Connection.Table<User>().Count();
            }
            return result;
        }

        public static Entreprise GetEnterpriseByServerId(string idServer)
        {
            object obj = SqliteDatabase.SyncRoot;
            Entreprise result;
            lock (obj)
            {
                // IdServer is compared as a string with no parsing. FirstOrDefault returns null
                // when nothing matches and the first row when several do.
                result = (from entreprise in SqliteDatabase.Connection.Table<Entreprise>()
                          where entreprise.IdServer == idServer
                          select entreprise).FirstOrDefault();
            }
            return result;
        }

        public static List<RecordState> GetAllQuestionsOfChapitre(int idChapitre)
        {
            object obj = SqliteDatabase.SyncRoot;
            List<RecordState> result;
            lock (obj)
            {
                // Filters QuestionList rows by chapter in SQL and materialises them, then projects
                // each row's VariableId in memory into the returned list.
                result = (from question in SqliteDatabase.Connection.Table<QuestionList>()
                          where question.IdChapitre == idChapitre
                          select question).ToList<QuestionList>().Select(question => question.VariableId).ToList<RecordState>();
            }
            return result;
        }

        public static List<Resultat> GetAllResultatOfChapitre(int idChapitre)
        {
            object obj = SqliteDatabase.SyncRoot;
            List<Resultat> result;
            lock (obj)
            {
                result = (from resultat in SqliteDatabase.Connection.Table<Resultat>()
                          where resultat.IdChapitre == idChapitre
                          select resultat).ToList<Resultat>();
            }
            return result;
        }

        public static Task DeleteChapitre(int idChapitre)
        {
            return Task.Run(delegate ()
            {
                object obj = SqliteDatabase.SyncRoot;
                lock (obj)
                {
                    SQLiteConnection sqliteConnection = SqliteDatabase.Connection;
                    // The chapter goes with its question and result rows, inside one lock.
                    sqliteConnection.Table<QuestionList>().Delete(question => question.IdChapitre == idChapitre);
                    sqliteConnection.Table<Resultat>().Delete(resultat => resultat.IdChapitre == idChapitre);
                    // Removes the Chapitre row by its primary key, after its question and result
                    // rows are gone.
                    sqliteConnection.Delete<Chapitre>(idChapitre);
                }
            });
        }
    }
}
