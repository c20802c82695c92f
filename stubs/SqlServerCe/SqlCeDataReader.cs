// Stand-in for Microsoft SQL Server Compact's ADO.NET provider, written over Mono.Data.Sqlite,
// for running the phone app on Linux.
using System.Collections;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Reads query results by forwarding every call to the SQLite data reader. The one change:
    /// a column declared INTEGER is 32-bit in SQL CE but 64-bit to Mono.Data.Sqlite, and the
    /// identity columns that SqlCeCommand turns into INTEGER are int properties, so such columns
    /// are reported and returned as int. LINQ to SQL needs this when it buffers an open reader
    /// into a DataTable and then reads the keys back with GetInt32.
    /// </summary>
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteDataReader inner;

        internal SqlCeDataReader(SqliteDataReader inner)
        {
            this.inner = inner;
        }

        public override int Depth
        {
            get { return inner.Depth; }
        }

        public override int FieldCount
        {
            get { return inner.FieldCount; }
        }

        public override bool HasRows
        {
            get { return inner.HasRows; }
        }

        public override bool IsClosed
        {
            get { return inner.IsClosed; }
        }

        public override int RecordsAffected
        {
            get { return inner.RecordsAffected; }
        }

        public override object this[int ordinal]
        {
            get { return GetValue(ordinal); }
        }

        public override object this[string name]
        {
            get { return GetValue(inner.GetOrdinal(name)); }
        }

        public override bool Read()
        {
            return inner.Read();
        }

        public override bool NextResult()
        {
            return inner.NextResult();
        }

        public override void Close()
        {
            inner.Close();
        }

        public override DataTable GetSchemaTable()
        {
            DataTable schema = inner.GetSchemaTable();
            foreach (DataRow row in schema.Rows)
            {
                if (IsInteger((int)row[SchemaTableColumn.ColumnOrdinal]))
                {
                    row[SchemaTableColumn.DataType] = typeof(int);
                }
            }
            return schema;
        }

        public override bool GetBoolean(int ordinal)
        {
            return inner.GetBoolean(ordinal);
        }

        public override byte GetByte(int ordinal)
        {
            return inner.GetByte(ordinal);
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override char GetChar(int ordinal)
        {
            return inner.GetChar(ordinal);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        /// <summary>
        /// Gives SQLite's declared column type, so a rewritten identity column is named INTEGER
        /// even though GetFieldType reports it as int; SQL CE reports its own type names here.
        /// </summary>
        public override string GetDataTypeName(int ordinal)
        {
            return inner.GetDataTypeName(ordinal);
        }

        public override DateTime GetDateTime(int ordinal)
        {
            return inner.GetDateTime(ordinal);
        }

        public override decimal GetDecimal(int ordinal)
        {
            return inner.GetDecimal(ordinal);
        }

        public override double GetDouble(int ordinal)
        {
            return inner.GetDouble(ordinal);
        }

        public override IEnumerator GetEnumerator()
        {
            return inner.GetEnumerator();
        }

        public override Type GetFieldType(int ordinal)
        {
            return IsInteger(ordinal) ? typeof(int) : inner.GetFieldType(ordinal);
        }

        public override float GetFloat(int ordinal)
        {
            return inner.GetFloat(ordinal);
        }

        public override Guid GetGuid(int ordinal)
        {
            return inner.GetGuid(ordinal);
        }

        public override short GetInt16(int ordinal)
        {
            return inner.GetInt16(ordinal);
        }

        public override int GetInt32(int ordinal)
        {
            return inner.GetInt32(ordinal);
        }

        public override long GetInt64(int ordinal)
        {
            return inner.GetInt64(ordinal);
        }

        public override string GetName(int ordinal)
        {
            return inner.GetName(ordinal);
        }

        public override int GetOrdinal(string name)
        {
            return inner.GetOrdinal(name);
        }

        public override string GetString(int ordinal)
        {
            return inner.GetString(ordinal);
        }

        public override object GetValue(int ordinal)
        {
            object value = inner.GetValue(ordinal);
            if (value is long && IsInteger(ordinal))
            {
                return (int)(long)value;
            }
            return value;
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, inner.FieldCount);
            for (int i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        public override bool IsDBNull(int ordinal)
        {
            return inner.IsDBNull(ordinal);
        }

        private bool IsInteger(int ordinal)
        {
            return string.Equals(inner.GetDataTypeName(ordinal), "INTEGER", StringComparison.OrdinalIgnoreCase);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
