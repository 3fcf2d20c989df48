// Stand-in for the SQL Server client (System.Data.SqlClient): hands every command to MariaDB through
// MySqlConnector.
using System;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStub
{
    public class SqlConnection : DbConnection
    {
        private string connectionString = "";

        public SqlConnection()
        {
        }

        public SqlConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        internal MySqlConnection Inner { get; private set; }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                // Replacing the string drops an open connection; SqlConnection throws
                // InvalidOperationException when the connection string is set while open.
                Inner?.Dispose();
                Inner = null;
                connectionString = value ?? "";
            }
        }

        public override string Database => new SqlConnectionStringBuilder(connectionString).InitialCatalog;

        public override string DataSource => new SqlConnectionStringBuilder(connectionString).DataSource;

        public override string ServerVersion => MariaDb.ServerVersion;

        public override ConnectionState State => Inner?.State ?? ConnectionState.Closed;

        // Every session runs in sql_mode MSSQL ([brackets]) and strict (bad values raise errors).
        public override void Open()
        {
            Inner = Inner ?? new MySqlConnection(MariaDb.ConnectionString(connectionString));
            MariaDb.Run(() =>
            {
                Inner.Open();
                using (var command = new MySqlCommand("SET sql_mode='MSSQL,STRICT_ALL_TABLES'", Inner))
                {
                    command.ExecuteNonQuery();
                }
            });
        }

        public override void Close() => Inner?.Close();

        /// <summary>
        /// Before Open, Inner is null, so this throws NullReferenceException; SqlConnection throws
        /// InvalidOperationException for a closed connection.
        /// </summary>
        public override void ChangeDatabase(string databaseName) => MariaDb.Run(() => Inner.ChangeDatabase(databaseName));

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (State != ConnectionState.Open)
            {
                throw new InvalidOperationException("BeginTransaction requires an open connection.");
            }
            return new SqlTransaction(this, MariaDb.Run(() => Inner.BeginTransaction(isolationLevel)));
        }

        protected override DbCommand CreateDbCommand() => new SqlCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner?.Dispose();
                Inner = null;
            }
            base.Dispose(disposing);
        }
    }

    public class SqlTransaction : DbTransaction
    {
        private readonly SqlConnection connection;

        internal SqlTransaction(SqlConnection connection, MySqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        internal MySqlTransaction Inner { get; }

        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;

        protected override DbConnection DbConnection => connection;

        public override void Commit() => MariaDb.Run(() => Inner.Commit());

        public override void Rollback() => MariaDb.Run(() => Inner.Rollback());

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
