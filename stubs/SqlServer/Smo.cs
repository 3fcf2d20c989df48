// Stand-in for SQL Server Management Objects (SMO): runs a script through the SqlServerStub connection,
// which hands it to MariaDB.
using System.Data;
using System.Text.RegularExpressions;
using SqlServerStub;

namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        private readonly SqlConnection connection;

        public ServerConnection(SqlConnection sqlConnection)
        {
            connection = sqlConnection;
        }

        // Batches are separated by lines holding only GO; each non-empty batch goes as one command.
        public int ExecuteNonQuery(string sqlCommand)
        {
            bool open = connection.State != ConnectionState.Open;
            if (open)
            {
                connection.Open();
            }
            try
            {
                int total = 0;
                foreach (string batch in Regex.Split(sqlCommand, @"^[ \t]*GO[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (Regex.Replace(batch, @"--[^\n]*|/\*.*?\*/", "", RegexOptions.Singleline).Trim().Length > 0)
                    {
                        using (var command = new SqlCommand(batch, connection))
                        {
                            total += command.ExecuteNonQuery();
                        }
                    }
                }
                return total;
            }
            finally
            {
                if (open)
                {
                    connection.Close();
                }
            }
        }
    }
}

namespace Microsoft.SqlServer.Management.Smo
{
    /// <summary>
    /// Only ConnectionContext is present; SMO's Server has many more members.
    /// </summary>
    public class Server
    {
        public Server(Microsoft.SqlServer.Management.Common.ServerConnection serverConnection)
        {
            ConnectionContext = serverConnection;
        }

        public Microsoft.SqlServer.Management.Common.ServerConnection ConnectionContext { get; }
    }
}
