// Stand-in for SQL Server and System.Data.SqlClient, which can't run here: only the members that src/ calls,
// handed on to Microsoft.Data.Sqlite on an in-memory SQLite database named by the connection string's database.
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection : SqliteConnection
    {
        public SqlConnection(string connectionString)
            : base($"Data Source={new DbConnectionStringBuilder { ConnectionString = connectionString }["database"]};Mode=Memory;Cache=Shared") { }
    }

    public class SqlCommand : SqliteCommand
    {
        public SqlCommand(string commandText, SqlConnection connection) : base(ToSqlite(commandText), connection) { }

        // T-SQL as src/ writes it, read as SQLite: an identity column, @@Identity, and a statement that
        // follows another with no semicolon.
        private static string ToSqlite(string sql) => Regex.Replace(
            sql.Replace("int identity primary key", "integer primary key autoincrement").Replace("@@Identity", "last_insert_rowid()"),
            @"\)\s*(?=select\b)", "); ", RegexOptions.IgnoreCase);

        public new SqlDataReader ExecuteReader() => new SqlDataReader(base.ExecuteReader());

        // SQLite gives every integer as a long; SQL Server's int is an int.
        public override object ExecuteScalar() => base.ExecuteScalar() switch { long value => (int)value, var value => value };
    }

    public class SqlParameter : SqliteParameter
    {
        public SqlParameter(string parameterName, object value) : base(parameterName, value) { }
    }

    public class SqlDataReader
    {
        private readonly SqliteDataReader reader;

        internal SqlDataReader(SqliteDataReader reader) => this.reader = reader;

        public bool Read() => reader.Read();

        public bool IsDBNull(int ordinal) => reader.IsDBNull(ordinal);

        public string GetString(int ordinal) => reader.GetString(ordinal);

        public void Close() => reader.Close();
    }
}
