// Stand-in for SQL Server, which can't be had here: a small ADO.NET provider that hands each
// command on to PostgreSQL through Npgsql, after rewriting the T-SQL forms that the page sends
// (IF [NOT] EXISTS(...) with the statements it governs, and isnull). On SQL Server, Web.config
// names System.Data.SqlClient instead and this library is not used.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn
{
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();

        public override DbConnection CreateConnection() => new NpgsqlConnection();
        public override DbCommand CreateCommand() => new StandInCommand();
        public override DbDataAdapter CreateDataAdapter() => new StandInDataAdapter();
    }

    sealed class StandInDataAdapter : DbDataAdapter
    {
    }

    /// <summary>An Npgsql command whose text is rewritten from T-SQL when it runs.</summary>
    sealed class StandInCommand : DbCommand
    {
        readonly NpgsqlCommand inner = new NpgsqlCommand();

        public override string CommandText { get; set; }
        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public override CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get => inner.Connection; set => inner.Connection = (NpgsqlConnection)value; }
        protected override DbParameterCollection DbParameterCollection => inner.Parameters;
        protected override DbTransaction DbTransaction { get => inner.Transaction; set => inner.Transaction = (NpgsqlTransaction)value; }
        public override void Cancel() => inner.Cancel();
        public override void Prepare() => Ready().Prepare();
        protected override DbParameter CreateDbParameter() => inner.CreateParameter();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Ready().ExecuteReader(behavior);
        public override int ExecuteNonQuery() => Ready().ExecuteNonQuery();
        public override object ExecuteScalar() => Ready().ExecuteScalar();

        NpgsqlCommand Ready()
        {
            inner.CommandText = TSql.ToPostgres(CommandText);
            return inner;
        }
    }

    /// <summary>Rewrites the T-SQL forms that the page sends into PostgreSQL's.</summary>
    public static class TSql
    {
        static readonly Regex IfExists = new Regex(@"^\s*if\s+(not\s+)?exists\s*\(", RegexOptions.IgnoreCase);
        static readonly Regex Keyword = new Regex(@"\G(insert|update|delete|select|else)\b", RegexOptions.IgnoreCase);

        /// <summary>
        /// isnull( becomes coalesce(; "if [not] exists(...) S1 [else S2] [S3 ...]" becomes a DO
        /// block in which the IF governs S1 (and S2) only, as in T-SQL, followed by S3 ...
        /// </summary>
        public static string ToPostgres(string sql)
        {
            sql = Regex.Replace(sql, @"\bisnull\s*\(", "coalesce(", RegexOptions.IgnoreCase);
            Match m = IfExists.Match(sql);
            if (!m.Success)
                return sql;
            // parts[0] is the parenthesised condition, parts[1] the statement that the IF governs.
            List<string> parts = Statements(sql.Substring(m.Length - 1));
            string block = "DO $$BEGIN IF " + (m.Groups[1].Success ? "NOT " : "") + "EXISTS" + parts[0] + " THEN " + parts[1] + ";";
            int next = 2;
            if (parts.Count > 3 && parts[2].Equals("else", StringComparison.OrdinalIgnoreCase))
            {
                block += " ELSE " + parts[3] + ";";
                next = 4;
            }
            return block + " END IF; END$$;" + string.Concat(parts.Skip(next).Select(p => " " + p + ";"));
        }

        /// <summary>
        /// Parts the text before each insert, update, delete, select or else that stands outside
        /// quotes and parentheses, also where a ')' or a quote touches the word.
        /// </summary>
        static List<string> Statements(string sql)
        {
            List<string> parts = new List<string>();
            int depth = 0, from = 0;
            bool quoted = false;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'')
                    quoted = !quoted;
                else if (quoted)
                    continue;
                else if (c == '(')
                    depth++;
                else if (c == ')')
                    depth--;
                else if (depth == 0 && i > from && !char.IsLetterOrDigit(sql[i - 1]) && sql[i - 1] != '_' && Keyword.IsMatch(sql, i))
                {
                    parts.Add(sql.Substring(from, i - from).Trim());
                    from = i;
                }
            }
            parts.Add(sql.Substring(from).Trim());
            return parts;
        }
    }
}
