// Stand-in for Microsoft SQL Server Compact's ADO.NET provider, written over Mono.Data.Sqlite,
// for running the phone app on Linux.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// The factory that DbProviderFactories hands out for "System.Data.SqlServerCe.3.5".
    /// DbProviderFactories reads the public static Instance field.
    /// </summary>
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection()
        {
            return new SqlCeConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new SqlCeCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new SqliteParameter();
        }
    }
}
