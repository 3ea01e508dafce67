// Part of the SQL Server stand-in: turns the T-SQL of a batch into PostgreSQL. [name] and "name" become "name" in
// lower case (SQL Server names ignore case, PostgreSQL folds unquoted names to lower case), INFORMATION_SCHEMA.TABLES
// and .COLUMNS read the session's views of the database's own tables, and SELECT TOP n becomes LIMIT n.
using System.Collections.Generic;
using System.Text;

namespace SqlServerStandIn
{
    internal static class SqlTranslator
    {
        private class Token
        {
            public string Text;
            public string Name; // the identifier, in lower case, or null
            public bool Blank;  // white space or a comment
        }

        public static string Translate(string sql)
        {
            List<Token> tokens = Tokenize(sql);
            StringBuilder result = new StringBuilder();
            int depth = 0;
            Dictionary<int, string> limits = new Dictionary<int, string>(); // TOP n of the SELECT at each depth of parentheses
            for (int i = 0; i < tokens.Count; i++)
            {
                Token t = tokens[i];
                int dot = Next(tokens, i), table = Next(tokens, dot);
                // Only the TABLES and COLUMNS views are redirected; any other INFORMATION_SCHEMA
                // view is left for PostgreSQL's own information_schema.
                if (t.Name == "information_schema" && dot < tokens.Count && tokens[dot].Text == "." && table < tokens.Count
                    && (tokens[table].Name == "tables" || tokens[table].Name == "columns"))
                {
                    result.Append("pg_temp.information_schema_" + tokens[table].Name);
                    i = table;
                    continue;
                }
                if (t.Text.ToLowerInvariant() == "top" && t.Name != null && Previous(tokens, i) >= 0
                    && tokens[Previous(tokens, i)].Name == "select" && dot < tokens.Count)
                {
                    // TOP n or TOP (n)
                    int close = Next(tokens, table);
                    // Only a literal row count, bare or in parentheses, becomes a LIMIT; TOP with
                    // a variable or an expression is left in the text as written.
                    if (IsNumber(tokens[dot].Text))
                    {
                        limits[depth] = tokens[dot].Text;
                        i = dot;
                        continue;
                    }
                    if (tokens[dot].Text == "(" && table < tokens.Count && IsNumber(tokens[table].Text) && close < tokens.Count && tokens[close].Text == ")")
                    {
                        limits[depth] = tokens[table].Text;
                        i = close;
                        continue;
                    }
                }
                // The LIMIT is written at the next ')' or ';' of the same depth, or at the end, so
                // in SELECT TOP 1 a FROM t UNION SELECT b FROM u it limits the whole union, while
                // SQL Server's TOP limits only the first SELECT.
                if (t.Text == ")" || t.Text == ";") AppendLimit(result, limits, depth);
                if (t.Text == "(") depth++;
                if (t.Text == ")") depth--;
                result.Append(t.Text);
            }
            AppendLimit(result, limits, depth);
            return result.ToString();
        }

        private static void AppendLimit(StringBuilder result, Dictionary<int, string> limits, int depth)
        {
            string limit;
            if (!limits.TryGetValue(depth, out limit)) return;
            result.Append(" LIMIT " + limit);
            limits.Remove(depth);
        }

        private static int Next(List<Token> tokens, int i)
        {
            do i++; while (i < tokens.Count && tokens[i].Blank);
            return i;
        }

        private static int Previous(List<Token> tokens, int i)
        {
            do i--; while (i >= 0 && tokens[i].Blank);
            return i;
        }

        private static bool IsNumber(string s)
        {
            foreach (char c in s) if (!char.IsDigit(c)) return false;
            return s.Length > 0;
        }

        private static List<Token> Tokenize(string sql)
        {
            List<Token> tokens = new List<Token>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int start = i;
                if (c == '\'' || c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : c;
                    StringBuilder name = new StringBuilder();
                    i++;
                    while (i < sql.Length)
                    {
                        if (sql[i] == close && i + 1 < sql.Length && sql[i + 1] == close) { name.Append(close); i += 2; }
                        else if (sql[i] == close) { i++; break; }
                        else name.Append(sql[i++]);
                    }
                    if (c == '\'')
                        tokens.Add(new Token { Text = sql.Substring(start, i - start) });
                    else
                    {
                        string lower = name.ToString().ToLowerInvariant();
                        tokens.Add(new Token { Text = "\"" + lower.Replace("\"", "\"\"") + "\"", Name = lower });
                    }
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    tokens.Add(new Token { Text = sql.Substring(start, i - start), Blank = true });
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2);
                    i = end < 0 ? sql.Length : end + 2;
                    tokens.Add(new Token { Text = sql.Substring(start, i - start), Blank = true });
                }
                else if (char.IsWhiteSpace(c))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i])) i++;
                    tokens.Add(new Token { Text = sql.Substring(start, i - start), Blank = true });
                }
                else if (char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#')
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                    string word = sql.Substring(start, i - start);
                    tokens.Add(new Token { Text = word, Name = char.IsDigit(c) ? null : word.ToLowerInvariant() });
                }
                else
                {
                    tokens.Add(new Token { Text = c.ToString() });
                    i++;
                }
            }
            return tokens;
        }
    }
}
