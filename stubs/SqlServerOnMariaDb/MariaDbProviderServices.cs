// Stand-in for SQL Server under Entity Framework 6, which can't be had here: EF's own SqlProviderServices makes each
// command for the SQL Server model (ProviderManifestToken 2012), this class turns the T-SQL into MariaDB's dialect and
// runs it on MariaDB with MySqlConnector. A query that only reads one store function becomes a CALL of the procedure
// that stands in for that table-valued function.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlServerOnMariaDb
{
    public sealed class MariaDbProviderServices : DbProviderServices
    {
        public static readonly MariaDbProviderServices Instance = new MariaDbProviderServices();

        private static readonly Regex StoreFunctionQuery = new Regex(@"^SELECT\s+\[Extent1\]\.\[\w+\] AS \[\w+\]\s+FROM \[dbo\]\.\[(\w+)\]\(([^()]*)\) AS \[Extent1\]\s*$");

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand sqlServerCommand = SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            return new MariaDbCommandDefinition(sqlServerCommand);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "2012";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }

        /// <summary>
        /// Turns EF's T-SQL into MariaDB's dialect.
        /// </summary>
        public static string ToMariaDb(string sql)
        {
            Match function = StoreFunctionQuery.Match(sql);
            if (function.Success)
                return "CALL " + function.Groups[1].Value + "(" + function.Groups[2].Value + ")";
            sql = sql.Replace("[dbo].", "")
                .Replace("@@ROWCOUNT > 0 AND", "ROW_COUNT() > 0 AND")
                .Replace("scope_identity()", "LAST_INSERT_ID()");
            // T-SQL separates an insert from the select of its generated key by a line break only.
            sql = Regex.Replace(sql, @"^(INSERT [^\n]*\n?VALUES [^\n]*)\nSELECT", "$1;\nSELECT");
            sql = Regex.Replace(sql, @"\[([^\]]*)\]", "`$1`");
            return MoveTopToLimit(sql);
        }

        /// <summary>
        /// "SELECT TOP (n) ..." becomes "SELECT ... LIMIT n" at the end of the same (sub)query.
        /// </summary>
        private static string MoveTopToLimit(string sql)
        {
            var top = new Regex(@"SELECT TOP \((\d+)\) ");
            Match match;
            while ((match = top.Match(sql)).Success)
            {
                int depth = 0, end = sql.Length;
                for (int i = match.Index + match.Length; i < sql.Length; i++)
                {
                    if (sql[i] == '\'') { i = sql.IndexOf('\'', i + 1); if (i < 0) break; continue; }
                    if (sql[i] == '(') depth++;
                    if (sql[i] == ')' && depth-- == 0) { end = i; break; }
                }
                sql = sql.Substring(0, match.Index) + "SELECT " + sql.Substring(match.Index + match.Length, end - match.Index - match.Length)
                    + " LIMIT " + match.Groups[1].Value + sql.Substring(end);
            }
            return sql;
        }

        private sealed class MariaDbCommandDefinition : DbCommandDefinition
        {
            private readonly DbCommand prototype;
            private readonly string commandText;

            public MariaDbCommandDefinition(DbCommand prototype)
            {
                this.prototype = prototype;
                commandText = prototype.CommandType == CommandType.StoredProcedure
                    ? prototype.CommandText.Replace("[dbo].", "").Replace("[", "").Replace("]", "")
                    : ToMariaDb(prototype.CommandText);
            }

            public override DbCommand CreateCommand()
            {
                var command = new MySqlCommand(commandText) { CommandType = prototype.CommandType };
                foreach (DbParameter parameter in prototype.Parameters)
                {
                    command.Parameters.Add(new MySqlParameter
                    {
                        ParameterName = parameter.ParameterName,
                        Direction = parameter.Direction,
                        Value = parameter.Value
                    });
                }
                return command;
            }
        }
    }
}
