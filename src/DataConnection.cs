/*
 * Wraps one SqlConnection built from a fixed integrated-security connection string; callers call
 * Open before gateways use Connection, then Close.
 */
using System.Data.SqlClient;

namespace DataAccessLayer
{
    public class DataConnection
    {
        private SqlConnection connection;

        public DataConnection() => connection = new SqlConnection("server=(local);database=testdb;Trusted_Connection=true;");

        public void Open() => connection.Open();

        public void Close() => connection.Close();

        public SqlConnection Connection { get => connection; }
    }
}
