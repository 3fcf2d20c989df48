// Stand-in for the SQL Server client (System.Data.SqlClient): hands every command to MariaDB through
// MySqlConnector.
using System;
using System.Data;
using System.Data.Common;

namespace SqlServerStub
{
    public class SqlDataAdapter : DbDataAdapter
    {
        public SqlDataAdapter()
        {
        }

        public SqlDataAdapter(SqlCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        protected override int Fill(DataSet dataSet, int startRecord, int maxRecords, string srcTable, IDbCommand command, CommandBehavior behavior)
            => MariaDb.Run(() => base.Fill(dataSet, startRecord, maxRecords, srcTable, command, behavior));

        protected override int Fill(DataTable[] dataTables, int startRecord, int maxRecords, IDbCommand command, CommandBehavior behavior)
            => MariaDb.Run(() => base.Fill(dataTables, startRecord, maxRecords, command, behavior));
    }

    /// <summary>
    /// Any keyword is accepted, while SqlConnectionStringBuilder throws ArgumentException for one
    /// it does not support.
    /// </summary>
    public class SqlConnectionStringBuilder : DbConnectionStringBuilder
    {
        public SqlConnectionStringBuilder()
        {
        }

        public SqlConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string DataSource
        {
            get { return Get("Data Source", "Server", "Address", "Addr", "Network Address"); }
            // Writes the Data Source key even when the string holds a synonym such as Server,
            // leaving both; SqlConnectionStringBuilder maps synonyms to one keyword.
            set { this["Data Source"] = value; }
        }

        public string InitialCatalog
        {
            get { return Get("Initial Catalog", "Database"); }
            set { this["Initial Catalog"] = value; }
        }

        public string UserID
        {
            get { return Get("User ID", "UID", "User"); }
            set { this["User ID"] = value; }
        }

        public string Password
        {
            get { return Get("Password", "PWD"); }
            set { this["Password"] = value; }
        }

        private string Get(params string[] keys)
        {
            foreach (string key in keys)
            {
                if (TryGetValue(key, out object value))
                {
                    return Convert.ToString(value);
                }
            }
            return "";
        }
    }

    public sealed class SqlClientFactory : DbProviderFactory
    {
        public static readonly SqlClientFactory Instance = new SqlClientFactory();

        private SqlClientFactory()
        {
        }

        public override DbConnection CreateConnection() => new SqlConnection();

        public override DbCommand CreateCommand() => new SqlCommand();

        public override DbParameter CreateParameter() => new SqlParameter();

        public override DbDataAdapter CreateDataAdapter() => new SqlDataAdapter();

        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new SqlConnectionStringBuilder();
    }
}
