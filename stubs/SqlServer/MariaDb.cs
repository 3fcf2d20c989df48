// Stand-in for the SQL Server client (System.Data.SqlClient): hands every command to MariaDB through
// MySqlConnector. This file holds what differs between the two: connection strings, T-SQL, errors.
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using MySqlConnector;
using SqlErrorCollection = System.Data.SqlClient.SqlErrorCollection;

namespace SqlServerStub
{
    internal static class MariaDb
    {
        /// <summary>
        /// This version string is fixed and is not read from the MariaDB server it connects to,
        /// where SQL Server's client reports the version of the server it reached.
        /// </summary>
        public const string ServerVersion = "10.00.5500";

        // Data Source ".", ".\NAME", "(local)", "localhost" (optionally "\NAME") is this machine.
        public static string ConnectionString(string sqlServerConnectionString)
        {
            var source = new SqlConnectionStringBuilder(sqlServerConnectionString);
            // Any instance name after a backslash is dropped, where SQL Server's client resolves
            // it to that instance's port; without a ",port" suffix the MariaDB default 3306 is
            // used instead of SQL Server's 1433.
            string host = source.DataSource.Split('\\')[0].Trim();
            uint port = 3306;
            if (host.Contains(","))
            {
                port = uint.Parse(host.Substring(host.IndexOf(',') + 1));
                host = host.Substring(0, host.IndexOf(','));
            }
            if (host == "" || host == "." || host == "(local)" || host.Equals("localhost", StringComparison.OrdinalIgnoreCase))
            {
                host = "127.0.0.1";
            }
            // Only server, port, database, user and password carry over; other keywords such as
            // Integrated Security or Connect Timeout are dropped, and the two environment
            // variables replace the host and port when set.
            var target = new MySqlConnectionStringBuilder
            {
                Server = Environment.GetEnvironmentVariable("SQLSERVERSTUB_HOST") ?? host,
                Port = uint.Parse(Environment.GetEnvironmentVariable("SQLSERVERSTUB_PORT") ?? port.ToString()),
                Database = source.InitialCatalog,
                UserID = source.UserID,
                Password = source.Password,
                CharacterSet = "utf8mb4",
                AllowUserVariables = true,
                Pooling = true,
            };
            return target.ConnectionString;
        }

        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
        private static readonly Regex Dbo = new Regex(@"(?<![\w\]])(?:\[dbo\]|dbo)\.", Options);
        private static readonly Regex NextStatement = new Regex(@"(?<=[^;\s])(\s+)(?=SELECT\b[^;]*(SCOPE_IDENTITY|@@ROWCOUNT))", Options);
        private static readonly Regex Identity = new Regex(@"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", Options);
        private static readonly Regex RowCount = new Regex(@"@@ROWCOUNT\b", Options);
        private static readonly Regex Convert = new Regex(@"\bCONVERT\s*\(\s*(?<type>\w+)\s*(?:\((?<args>[^)]*)\))?\s*,(?<expr>(?>[^()]+|\((?<d>)|\)(?<-d>))*(?(d)(?!)))\)", Options);
        private static readonly Regex GetDate = new Regex(@"\bGETDATE\s*\(\s*\)", Options);
        private static readonly Regex DatePart = new Regex(@"\bDATEPART\s*\(\s*(\w+)\s*,", Options);
        private static readonly Regex Top = new Regex(@"\bSELECT(\s+DISTINCT)?\s+TOP\s*\(?\s*(?<n>@?\w+)\s*\)?(\s+PERCENT)?", Options);
        private static readonly Regex Exec = new Regex(@"^\s*EXEC(?:UTE)?\s+(?:@\w+\s*=\s*)?(?<name>[\w\[\].]+)(?<args>.*)$", Options | RegexOptions.Singleline);

        // Rewrites the T-SQL that LINQ to SQL and the pages send where MariaDB (sql_mode MSSQL) differs.
        public static string Rewrite(string sql)
        {
            sql = Dbo.Replace(sql, "");
            sql = NextStatement.Replace(sql, ";$1");
            sql = Identity.Replace(sql, "LAST_INSERT_ID()");
            sql = RowCount.Replace(sql, "ROW_COUNT()");
            for (string before = null; before != sql;)
            {
                before = sql;
                sql = Convert.Replace(sql, m => CastType(m.Groups["type"].Value, m.Groups["args"].Value) is string type
                    ? "CAST(" + m.Groups["expr"].Value.Trim() + " AS " + type + ")" : m.Value);
            }
            sql = GetDate.Replace(sql, "NOW()");
            sql = DatePart.Replace(sql, "EXTRACT($1 FROM ");
            for (Match m = Top.Matches(sql).Cast<Match>().LastOrDefault(); m != null; m = Top.Matches(sql).Cast<Match>().LastOrDefault())
            {
                int start = m.Index + m.Length, end = ScopeEnd(sql, start);
                sql = sql.Substring(0, m.Index) + "SELECT" + m.Groups[1].Value + " " + sql.Substring(start, end - start)
                    + " LIMIT " + m.Groups["n"].Value + sql.Substring(end);
            }
            Match exec = Exec.Match(sql);
            if (exec.Success)
            {
                // Argument names and OUTPUT markers are stripped, so arguments are passed by
                // position, where SQL Server matches named arguments by name in any order.
                var args = exec.Groups["args"].Value.Split(',')
                    .Select(a => Regex.Replace(a.Substring(a.IndexOf('=') + 1), @"\s+OUTPUT\s*$", "", Options).Trim())
                    .Where(a => a.Length > 0);
                sql = "CALL " + exec.Groups["name"].Value + "(" + string.Join(", ", args) + ")";
            }
            return sql;
        }

        private static string CastType(string type, string args)
        {
            switch (type.ToLowerInvariant())
            {
                case "bit": case "tinyint": case "smallint": case "int": case "bigint": return "SIGNED";
                case "decimal": case "numeric": return "DECIMAL(" + (args == "" ? "18,0" : args) + ")";
                case "money": return "DECIMAL(19,4)";
                case "float": case "real": return "DOUBLE";
                case "char": case "nchar": case "varchar": case "nvarchar": case "text": case "ntext":
                    return args.Trim().All(char.IsDigit) && args.Trim() != "" ? "CHAR(" + args.Trim() + ")" : "CHAR";
                case "date": return "DATE";
                case "time": return "TIME";
                case "datetime": case "datetime2": case "smalldatetime": return "DATETIME";
                case "uniqueidentifier": return "CHAR(36)";
                default: return null;
            }
        }

        // The end of the SELECT that starts before i: a closing parenthesis or ';' at its level, or the end.
        private static int ScopeEnd(string sql, int i)
        {
            int depth = 0;
            bool quoted = false;
            for (; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'') quoted = !quoted;
                else if (quoted) continue;
                else if (c == '(') depth++;
                else if ((c == ')' && --depth < 0) || (c == ';' && depth == 0)) return i;
            }
            return sql.TrimEnd().Length;
        }

        public static T Run<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (MySqlException e)
            {
                throw Error(e);
            }
        }

        public static void Run(Action action) => Run(() => { action(); return 0; });

        // Mono's SqlException has no public constructor: build it by its internal one. Its Message repeats every
        // error of the collection after the message, so the collection stays empty and the message is MariaDB's.
        public static Exception Error(MySqlException e)
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var errors = (SqlErrorCollection)Activator.CreateInstance(typeof(SqlErrorCollection), true);
            return (Exception)typeof(System.Data.SqlClient.SqlException).GetConstructor(flags, null,
                new[] { typeof(string), typeof(SqlErrorCollection), typeof(Exception), typeof(Guid) }, null)
                .Invoke(new object[] { e.Message, errors, e, Guid.Empty });
        }
    }
}
