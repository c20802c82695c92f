// Stand-in for Microsoft SQL Server Compact's ADO.NET provider, written over Mono.Data.Sqlite,
// for running the phone app on Linux.
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// A command run by SQLite. The text is passed through unchanged except for the three pieces
    /// of SQL CE dialect that LINQ to SQL sends and SQLite does not understand (see Translate).
    /// Parameters are SQLite's own.
    /// </summary>
    public sealed class SqlCeCommand : DbCommand
    {
        private static readonly Regex Identity = new Regex(
            @"\bINT\s+NOT\s+NULL\s+IDENTITY\b", RegexOptions.IgnoreCase);
        private static readonly Regex LastIdentity = new Regex(
            @"\bCONVERT\s*\(\s*INT\s*,\s*@@IDENTITY\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex AddForeignKey = new Regex(
            @"^\s*ALTER\s+TABLE\b.*\bADD\s+CONSTRAINT\b.*\bFOREIGN\s+KEY\b",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly SqliteCommand inner = new SqliteCommand();
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;
        private string commandText = string.Empty;

        public SqlCeCommand()
        {
        }

        public override string CommandText
        {
            get { return commandText; }
            set { commandText = value ?? string.Empty; }
        }

        public override int CommandTimeout
        {
            get { return inner.CommandTimeout; }
            set { inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return inner.CommandType; }
            set { inner.CommandType = value; }
        }

        public override bool DesignTimeVisible
        {
            get { return inner.DesignTimeVisible; }
            set { inner.DesignTimeVisible = value; }
        }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return inner.UpdatedRowSource; }
            set { inner.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set
            {
                connection = (SqlCeConnection)value;
                inner.Connection = connection == null ? null : connection.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set
            {
                transaction = (SqlCeTransaction)value;
                inner.Transaction = transaction == null ? null : transaction.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return inner.Parameters; }
        }

        protected override DbParameter CreateDbParameter()
        {
            return inner.CreateParameter();
        }

        public override void Cancel()
        {
            inner.Cancel();
        }

        public override void Prepare()
        {
        }

        public override int ExecuteNonQuery()
        {
            string sql = Translate(commandText);
            if (sql == null)
            {
                return 0;
            }
            inner.CommandText = sql;
            return inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            inner.CommandText = Translate(commandText);
            return inner.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            inner.CommandText = Translate(commandText);
            return new SqlCeDataReader(inner.ExecuteReader(behavior));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                inner.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rewrites SQL CE text for SQLite. An identity column becomes an INTEGER column, which
        /// SQLite numbers itself when it is the table's only primary key column; the identity
        /// read-back after an insert becomes last_insert_rowid(); and an added foreign key,
        /// which SQLite cannot add to an existing table, returns null so that nothing is run.
        /// </summary>
        private static string Translate(string sql)
        {
            if (AddForeignKey.IsMatch(sql))
            {
                return null;
            }
            sql = Identity.Replace(sql, "INTEGER NOT NULL");
            return LastIdentity.Replace(sql, "last_insert_rowid()");
        }
    }
}
