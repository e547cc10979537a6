// Part of the data engine stand-in: turns the platform's query language into PostgreSQL over one
// flat table per class. A path such as T(SPSAssetClassBase).SKU.Type, [ID] or UEMAssignmentGroup.[ID]
// names one column ("SPSAssetClassBase.SKU.Type", "ID", "UEMAssignmentGroup.ID"); T(<queried class>).
// is dropped. LIKE matches case-insensitively as on the platform's SQL Server, ISNULL becomes COALESCE,
// and each quoted literal becomes a parameter whose type the server infers.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace update4u.SPS.DataLayer
{
    internal class AsqlTranslator
    {
        static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "CASE", "WHEN", "THEN", "ELSE", "END", "AND", "OR", "NOT", "IS", "NULL", "LIKE", "IN", "AS", "BETWEEN", "DISTINCT", "ASC", "DESC"
        };

        static readonly Regex Token = new Regex(
            @"\G(?:(?<ws>\s+)|'(?<text>(?:[^']|'')*)'|(?<path>(?:T\(\s*\w+\s*\)|\[[^\]]+\]|\w+)(?:\s*\.\s*(?:T\(\s*\w+\s*\)|\[[^\]]+\]|\w+))*)|(?<other>.))",
            RegexOptions.Singleline);

        readonly string _baseClass;

        public AsqlTranslator(string baseClass) { _baseClass = baseClass; }

        public List<NpgsqlParameter> Parameters { get; } = new List<NpgsqlParameter>();

        public string Translate(string asql)
        {
            var sql = new StringBuilder();
            for (var match = Token.Match(asql); match.Success && match.Length > 0; match = match.NextMatch())
            {
                if (match.Groups["text"].Success)
                {
                    var name = "p" + Parameters.Count;
                    Parameters.Add(new NpgsqlParameter(name, NpgsqlDbType.Unknown) { Value = match.Groups["text"].Value.Replace("''", "'") });
                    sql.Append('@').Append(name);
                }
                else if (match.Groups["path"].Success)
                {
                    sql.Append(Path(match.Groups["path"].Value, asql, match.Index + match.Length));
                }
                else
                {
                    sql.Append(match.Value);
                }
            }
            return sql.ToString();
        }

        string Path(string path, string asql, int next)
        {
            if (char.IsDigit(path[0])) return path;
            if (Keywords.Contains(path)) return path.Equals("LIKE", StringComparison.OrdinalIgnoreCase) ? "ILIKE" : path.ToUpperInvariant();
            var rest = asql.Substring(next).TrimStart();
            if (rest.StartsWith("(") && !path.Contains(".") && !path.StartsWith("[")) return path.Equals("ISNULL", StringComparison.OrdinalIgnoreCase) ? "COALESCE" : path;
            var parts = new List<string>();
            foreach (var part in Regex.Split(path, @"\s*\.\s*"))
            {
                var klass = Regex.Match(part, @"^T\(\s*(\w+)\s*\)$");
                if (klass.Success)
                {
                    if (parts.Count > 0 || klass.Groups[1].Value != _baseClass) parts.Add(klass.Groups[1].Value);
                }
                else
                {
                    parts.Add(part.Trim('[', ']'));
                }
            }
            return "\"" + string.Join(".", parts).Replace("\"", "\"\"") + "\"";
        }
    }
}
