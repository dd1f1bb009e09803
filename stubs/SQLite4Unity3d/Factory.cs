// Stands in for the SQLite4Unity3d plug-in: opens a database file, handing the work to sqlite-net.
using System.Collections.Generic;
using System.IO;
using SQLite;

namespace SQLite4Unity3d
{
    public class Factory
    {
        // serialized: the program also reads the tables from worker threads (HeroInfoThread, FightValueThread)
        public ISQLiteConnection Create(string path)
        {
            return new Connection(new SQLiteConnection(path, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.FullMutex));
        }

        // Makes the shipped database file from its SQL text.
        public static void BuildFromSql(string sqlPath, string dbPath)
        {
            if (File.Exists(dbPath)) File.Delete(dbPath);
            using (var db = new SQLiteConnection(dbPath))
            {
                string error;
                if (SQLitePCL.raw.sqlite3_exec(db.Handle, File.ReadAllText(sqlPath), out error) != SQLitePCL.raw.SQLITE_OK)
                    throw SQLiteException.New(SQLite3.Result.Error, sqlPath + ": " + error);
            }
        }

        class Connection : ISQLiteConnection
        {
            readonly SQLiteConnection db;
            public Connection(SQLiteConnection db) { this.db = db; }
            public List<T> Query<T>(string query, params object[] args) where T : new() { return db.Query<T>(query, args); }
            public void Close() { db.Close(); }
        }
    }
}
