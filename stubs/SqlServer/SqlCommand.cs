// Stand-in for the SQL Server client (System.Data.SqlClient): hands every command to MariaDB through
// MySqlConnector.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using MySqlConnector;

namespace SqlServerStub
{
    public class SqlCommand : DbCommand
    {
        private readonly SqlParameterCollection parameters = new SqlParameterCollection();

        public SqlCommand()
        {
        }

        public SqlCommand(string commandText)
        {
            CommandText = commandText;
        }

        public SqlCommand(string commandText, SqlConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public override string CommandText { get; set; } = "";

        public override int CommandTimeout { get; set; } = 30;

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection { get; set; }

        protected override DbTransaction DbTransaction { get; set; }

        protected override DbParameterCollection DbParameterCollection => parameters;

        /// <summary>
        /// Does nothing; SqlCommand.Cancel asks the server to stop the running command.
        /// </summary>
        public override void Cancel()
        {
        }

        /// <summary>
        /// Does nothing; SqlCommand.Prepare prepares the statement on the server.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter() => new SqlParameter();

        public override int ExecuteNonQuery() => Run(command => command.ExecuteNonQuery());

        public override object ExecuteScalar() => Run(command => command.ExecuteScalar());

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Run(command => command.ExecuteReader(behavior));

        // Output and return value parameters are not sent; they get 0. DateTime values go in whole seconds,
        // as DATETIME columns keep them, so that LINQ to SQL's "WHERE [At] = @p3" finds the row it wrote
        // (SQL Server converts a datetime parameter to the column's precision likewise).
        private T Run<T>(Func<MySqlCommand, T> execute)
        {
            var connection = DbConnection as SqlConnection;
            if (connection == null || connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("The command requires an open connection.");
            }
            var command = new MySqlCommand(MariaDb.Rewrite(CommandText), connection.Inner, (DbTransaction as SqlTransaction)?.Inner)
            {
                CommandTimeout = CommandTimeout,
                CommandType = CommandType,
            };
            foreach (SqlParameter p in parameters)
            {
                if (p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput)
                {
                    object value = p.Value is DateTime time ? time.AddTicks(-(time.Ticks % TimeSpan.TicksPerSecond)) : p.Value;
                    // A null Value is sent as DBNull here, whereas SqlCommand treats it as not
                    // supplied and the query fails.
                    command.Parameters.AddWithValue("@" + p.ParameterName.TrimStart('@'), value ?? DBNull.Value);
                }
                else
                {
                    p.Value = 0;
                }
            }
            return MariaDb.Run(() => execute(command));
        }
    }

    public class SqlParameter : DbParameter
    {
        private string parameterName = "";

        public SqlParameter()
        {
        }

        public SqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        /// <summary>
        /// Stays String when Value is set, unlike SqlParameter, which infers its type from the
        /// value.
        /// </summary>
        public override DbType DbType { get; set; } = DbType.String;

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; }

        public override string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value ?? ""; }
        }

        public override int Size { get; set; }

        public override string SourceColumn { get; set; } = "";

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

        public override object Value { get; set; }

        public override void ResetDbType() => DbType = DbType.String;
    }

    public class SqlParameterCollection : DbParameterCollection
    {
        private readonly List<SqlParameter> items = new List<SqlParameter>();

        public override int Count => items.Count;

        public override object SyncRoot => items;

        /// <summary>
        /// Null, or a parameter already held by another collection, is added as it is;
        /// SqlParameterCollection throws for both.
        /// </summary>
        public override int Add(object value)
        {
            items.Add((SqlParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values) => items.AddRange(values.Cast<SqlParameter>());

        public override void Clear() => items.Clear();

        public override bool Contains(object value) => items.Contains(value as SqlParameter);

        public override bool Contains(string value) => IndexOf(value) >= 0;

        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);

        public override IEnumerator GetEnumerator() => items.GetEnumerator();

        public override int IndexOf(object value) => items.IndexOf(value as SqlParameter);

        // Names match with or without the leading @.
        public override int IndexOf(string parameterName) => items.FindIndex(p =>
            string.Equals(p.ParameterName.TrimStart('@'), (parameterName ?? "").TrimStart('@'), StringComparison.OrdinalIgnoreCase));

        public override void Insert(int index, object value) => items.Insert(index, (SqlParameter)value);

        public override void Remove(object value) => items.Remove(value as SqlParameter);

        public override void RemoveAt(int index) => items.RemoveAt(index);

        public override void RemoveAt(string parameterName) => items.RemoveAt(IndexOf(parameterName));

        protected override DbParameter GetParameter(int index) => items[index];

        protected override DbParameter GetParameter(string parameterName) => items[IndexOf(parameterName)];

        protected override void SetParameter(int index, DbParameter value) => items[index] = (SqlParameter)value;

        protected override void SetParameter(string parameterName, DbParameter value) => items[IndexOf(parameterName)] = (SqlParameter)value;
    }
}
