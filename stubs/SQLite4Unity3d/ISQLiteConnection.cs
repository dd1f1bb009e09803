// Stands in for the SQLite4Unity3d plug-in: the connection DictManager queries.
using System.Collections.Generic;

namespace SQLite4Unity3d
{
    public interface ISQLiteConnection
    {
        List<T> Query<T>(string query, params object[] args) where T : new();
        void Close();
    }
}
