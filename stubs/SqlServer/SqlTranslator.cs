// Part of the SQL Server stand-in: turns the T-SQL that the project sends into SQLite's dialect.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public static class SqlTranslator
    {
        private static readonly Regex Tokens = new Regex(@"'(?:[^']|'')*'|\[[^\]]*\]|@\w+|[A-Za-z_][\w.\[\]]*|\d+(?:\.\d+)?|\s+|.", RegexOptions.Compiled);

        // the product's T-SQL script: identity keys, and text compared without case
        public static string TranslateSchema(string script)
        {
            script = Regex.Replace(script, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "INTEGER", RegexOptions.IgnoreCase);
            return Regex.Replace(script, @"\b(nvarchar\s*\(\s*\d+\s*\)|uniqueidentifier)", "$1 COLLATE NOCASE", RegexOptions.IgnoreCase);
        }

        // splits a batch into statements at the semicolons outside quotes
        public static List<string> Split(string batch)
        {
            List<string> statements = new List<string>();
            StringBuilder current = new StringBuilder();
            foreach (Match token in Tokens.Matches(batch))
            {
                if (token.Value == ";")
                {
                    statements.Add(current.ToString());
                    current.Clear();
                }
                else
                    current.Append(token.Value);
            }
            statements.Add(current.ToString());
            return statements.FindAll(s => s.Trim().Length > 0);
        }

        // DELETE without FROM, the dbo schema, and + between texts
        public static string Translate(string sql, Schema schema, IDictionary<string, object> parameters)
        {
            sql = Regex.Replace(sql, @"^\s*DELETE\s+(?!FROM\b)", "DELETE FROM ", RegexOptions.IgnoreCase);
            List<string> tokens = new List<string>();
            foreach (Match token in Tokens.Matches(sql))
                tokens.Add(token.Value);

            StringBuilder result = new StringBuilder();
            for (int i = 0; i < tokens.Count; i++)
            {
                string token = tokens[i];
                if (token.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase))
                    token = token.Substring(4);
                // The + becomes concatenation when either neighbour is a string literal, a string
                // parameter, or a name whose first-found column is text, so text_column + 1
                // concatenates here, while SQL Server converts the text to int and adds.
                if (token == "+" && (IsText(Neighbour(tokens, i, -1), schema, parameters) || IsText(Neighbour(tokens, i, 1), schema, parameters)))
                    token = "||";
                result.Append(token);
            }
            return result.ToString();
        }

        private static string Neighbour(List<string> tokens, int index, int step)
        {
            for (int i = index + step; i >= 0 && i < tokens.Count; i += step)
                if (tokens[i].Trim().Length > 0)
                    return tokens[i];
            return "";
        }

        private static bool IsText(string token, Schema schema, IDictionary<string, object> parameters)
        {
            if (token.StartsWith("'"))
                return true;
            if (token.StartsWith("@"))
            {
                object value;
                return parameters != null && parameters.TryGetValue(token, out value) && value is string;
            }
            if (token.Length > 0 && (char.IsLetter(token[0]) || token[0] == '_' || token[0] == '['))
            {
                string name = token.Substring(token.LastIndexOf('.') + 1).Trim('[', ']');
                SqlType type = schema.TypeOfColumnName(name);
                return type != null && type.IsText;
            }
            return false;
        }
    }
}
