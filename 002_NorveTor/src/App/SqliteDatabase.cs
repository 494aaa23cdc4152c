using SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using NorveTor.Public;
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("NorveTor.Tests")]
namespace App
{
    class SqliteDatabase
    {
        #region Variables
        public static readonly object SyncRoot = new object();
        static SqliteDatabase instance;
        SQLiteConnection sqlCon;
        #endregion
        public static SqliteDatabase Instance
        {
            get
            {
                // This null check is outside SyncRoot, so it does not keep two threads from each
                // creating an instance.
                if (instance == null)
                {
                    instance = new SqliteDatabase();
                }
                return instance;
            }
        }
        public static SQLiteConnection Connection
        {
            get
            {
                return Instance.sqlCon;
            }
        }
        //Initialised SQLite connection with DB
        public SqliteDatabase()
        {
            DatabaseConnectionFactory factory = new DatabaseConnectionFactory();
            sqlCon = factory.ConnectionFor(StringTable.ConfigText18);
        }
        //Create tables
        public void Initialize()
        {
            CreateTableAsync<Chapitre>();
            CreateTableAsync<QuestionList>();
            CreateTableAsync<Reponse>();
            CreateTableAsync<Resultat>();
        }
        //Create Table asynchronously
        public void CreateTableAsync<T>()
        {
            // The work runs on a pool thread, but Wait blocks the caller until the table exists,
            // so Initialize ends only after all its tables are created.
            Task.Run(() =>  { _CreateTable<T>(); }).Wait();
        }
        public void DeleteTable<T>()
        {
            Task.Run(() =>  { _DeleteTable<T>(); }).Wait();
        }
        //Dispose SQLite DB
        public void DisposeInstance()
        {
            // Does nothing when no instance is open.
            instance?.Close();
        }
        //Close DB connection
        public void Close()
        {
            // Closing under the same lock waits for any running call to finish first; clearing
            // instance makes the next Instance access open a new connection.
            lock (SyncRoot)
            {
                sqlCon.Close();
                instance = null;
            }
        }
        //Get number of rows in the table A
        public Task<int> CountAsync<A>() where A : new()
        {
            // The count runs on a pool thread and still takes SyncRoot, so it waits behind any
            // write in progress.
            return Task.Run(() => GetNumberOfRows<A>());
        }

        // Insert or update Batman
        public int SaveItem<A>(A batman, bool IsInsert)
        {
            lock (SyncRoot)
            {
                    // Insert or update by the flag, under SyncRoot so no other call on this
                    // connection runs at the same time; the returned count comes straight from
                    // SQLite-net.
                    return IsInsert ? sqlCon.Insert(batman) : sqlCon.Update(batman);
            }
        }

        //Insert all values from the list
        public Task<int> InsertAllAsync<A>(IList<A> batman)
        {
            return Task.Run(() => { lock (SyncRoot) { return sqlCon.InsertAll(batman); } });
        }

      
        public Task<int> DeleteAsync<A>(A batman)
        {
            return Task.Run(() => { lock (SyncRoot) { return sqlCon.Delete(batman); } });
        }

        //Execute a query
        public void ExecuteSql(string query)
        {
            lock (SyncRoot)
            {
                    sqlCon.Execute(query);
                
            }
   
        }
        #region Private Methods

        //Method to create the table
        private void _CreateTable<A>()
        {
            lock (SyncRoot)
            {
              
                    sqlCon.CreateTable<A>();
                 
            }
        }

        //Method to drop and recreate the table
        private void _DeleteTable<A>()
        {
            lock (SyncRoot)
            {

                    // Dropping and then recreating under one lock means no other call on this
                    // connection sees the table missing; every row is lost.
                    sqlCon.DropTable<A>();
                    sqlCon.CreateTable<A>();
               
            }
        }

        //Method to get the number of rows in the table
        private int GetNumberOfRows<A>() where A : new()
        {
            lock (SyncRoot)
            {
                
                    return sqlCon.Table<A>().Count();
               
            }
        }
        #endregion
    }

    // ouvre la base de données locale
    internal class DatabaseConnectionFactory : ISqliteStore
    {
        private string name;

        /// <summary>
        /// Opens a new connection on the file of that name in the app's data folder (the
        /// NORVETOR_HOME setting, by default ~/.norvetor), creating the file if needed.
        /// </summary>
        public SQLiteConnection ConnectionFor(string fileName)
        {
            name = fileName;
            string folder = Environment.GetEnvironmentVariable("NORVETOR_HOME");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".norvetor");
            Directory.CreateDirectory(folder);
            return new SQLiteConnection(Path.Combine(folder, fileName));
        }

        public string GetName()
        {
            return name;
        }
    }
}
