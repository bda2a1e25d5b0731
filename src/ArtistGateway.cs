/*
 * Maps one row of the Artist table onto an object: its fields hold that row's id and name,
 * FindById loads them, Insert writes the name and records the new identity, and Delete removes the
 * row by the stored id. All commands run on the SqlConnection taken from a DataConnection, which
 * must already be open before any method here is called.
 */
using System.Data.SqlClient;

namespace DataAccessLayer
{
    public class ArtistGateway
    {
        private int id;
        private string name;
        private SqlConnection connection;

        public ArtistGateway(DataConnection dataConnection) => this.connection = dataConnection.Connection;

        public string Name { get => name; set => name = value; }
        public int Id { get => id; }

        public bool FindById(int id)
        {
            bool result = false;
            SqlDataReader reader = null;
            SqlCommand command = null;
            try
            {
                // Set before querying, so after a miss Id still reports the requested value while
                // Name keeps whatever it held before.
                this.id = id;
                command = new SqlCommand("Select * from Artist where Id = @Id", connection);
                command.Parameters.Add(new SqlParameter("@Id", this.id));
                reader = command.ExecuteReader();
                if (reader.Read())
                {
                    // Column 1 is read as the name; a NULL leaves the field unchanged.
                    if (!reader.IsDBNull(1)) name = reader.GetString(1);
                    result = true;
                }
            }
            finally
            {
                // The reader must be closed before another command runs on the shared connection.
                if (reader != null) reader.Close();
                if (command != null) command.Dispose();
            }
            return result;
        }

        public void Insert()
        {
            SqlCommand command = null;
            try
            {
                command = new SqlCommand(
                  "insert into Artist " +
                  "(Name) " +
                  " values (@Name) " +
                  "Select Cast(@@Identity as Integer)"
                  , connection);

                // A null name is sent as DBNull.
                command.Parameters.Add(new SqlParameter("@Name", (object)name ?? System.DBNull.Value));

                object result = command.ExecuteScalar();
                // A null or non-int scalar sets id to -1.
                if (result != null && result.GetType() == typeof(int)) id = (int)result;
                else id = -1;
            }
            finally
            {
                if (command != null) command.Dispose();
            }
        } 

        public bool Delete()
        {
            bool result = false;
            SqlCommand command = null;
            try
            {
                command = new SqlCommand("delete from Artist where id = @Id", connection);
                command.Parameters.Add(new SqlParameter("@Id", id));
                // Id is 0 unless FindById or Insert set it.
                if (command.ExecuteNonQuery() > 0) result = true;
            }
            finally
            {
                if (command != null) command.Dispose();
            }
            return result;
        }
    }
}
