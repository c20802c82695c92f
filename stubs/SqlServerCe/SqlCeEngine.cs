// Stand-in for Microsoft SQL Server Compact's ADO.NET provider, written over Mono.Data.Sqlite,
// for running the phone app on Linux.
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Creates the database file. LINQ to SQL's DataContext.CreateDatabase finds this type by
    /// reflection next to SqlCeConnection and calls CreateDatabase on it.
    /// </summary>
    public sealed class SqlCeEngine : IDisposable
    {
        private readonly string connectionString;

        public SqlCeEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public void CreateDatabase()
        {
            string path = SqlCeConnection.GetDataSource(connectionString);
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            SqliteConnection.CreateFile(path);
        }

        public void Dispose()
        {
        }
    }
}
