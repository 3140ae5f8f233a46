// Stand-in for SQL Server: rewrites the T-SQL the project and Mono's LINQ to SQL send into
// PostgreSQL. Only the forms that are actually sent: [brackets] and "quotes" (identifiers fold to
// lower case), N'' literals, @parameters -> $n, T-SQL type names, IDENTITY, TOP n, CONVERT,
// ISNULL, COUNT (as int), GETDATE, DATEADD, DATEDIFF, YEAR/MONTH/DAY, @@IDENTITY, and CREATE
// FUNCTION / CREATE PROCEDURE in their plainest form (one RETURN expression / one SELECT) as PG
// functions.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Npgsql;

namespace SqlServerStandIn
{
    enum TokType { Word, Quoted, String, Number, Var, SysVar, Symbol, Raw }

    sealed class Tok
    {
        public TokType Type;
        public string Text;          // Quoted: the bare name; String: with its quotes; Var: with '@'
        public Tok(TokType type, string text) { Type = type; Text = text; }
        public bool Is(string word) => Type == TokType.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        public bool Sym(string s) => Type == TokType.Symbol && Text == s;
        public bool Name => Type == TokType.Word || Type == TokType.Quoted;
        public override string ToString() => Type switch
        {
            TokType.Quoted => "\"" + Text.ToLowerInvariant().Replace("\"", "\"\"") + "\"",
            _ => Text,
        };
    }

    /// <summary>What a statement does, for the DONE token and for statements answered here.</summary>
    enum StmtKind { Select, Insert, Update, Delete, Exec, Other, Ignore, NoCountOn, NoCountOff }

    /// <summary>A rewritten statement: the PostgreSQL text and the T-SQL parameter names for $1, $2...</summary>
    sealed class PgStatement
    {
        public string Sql;
        public StmtKind Kind;
        public List<string> Parameters = new List<string>();
        public Dictionary<string, string> Names = new Dictionary<string, string>();   // lower -> as written
        public string ReturnVar;                                                       // EXEC @r = proc: gets 0
        public List<(string Column, string Var)> Outputs = new();                      // EXEC proc @a = @v OUTPUT
    }

    static class TSql
    {
        /// <summary>Column and alias names as the schema writes them, to give result columns back
        /// their case (PostgreSQL folds them to lower case).</summary>
        public static readonly System.Collections.Concurrent.ConcurrentDictionary<string, string> SchemaNames = new();

        #region Tokens

        public static List<Tok> Tokenize(string sql)
        {
            var list = new List<Tok>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? n : end + 2; continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'')
                {
                    int j = i + 1;
                    while (j < n && !(sql[j] == '\'' && (j + 1 >= n || sql[j + 1] != '\''))) j += sql[j] == '\'' ? 2 : 1;
                    list.Add(new Tok(TokType.String, sql.Substring(i, Math.Min(j + 1, n) - i)));
                    i = j + 1; continue;
                }
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    var sb = new StringBuilder();
                    int j = i + 1;
                    while (j < n)
                    {
                        if (sql[j] == close) { if (j + 1 < n && sql[j + 1] == close) { sb.Append(close); j += 2; continue; } break; }
                        sb.Append(sql[j++]);
                    }
                    list.Add(new Tok(TokType.Quoted, sb.ToString()));
                    i = j + 1; continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    int j = i;
                    while (j < n && (char.IsDigit(sql[j]) || sql[j] == '.')) j++;
                    if (j < n && (sql[j] == 'e' || sql[j] == 'E') && j + 1 < n && (char.IsDigit(sql[j + 1]) || sql[j + 1] == '-' || sql[j + 1] == '+'))
                    {
                        j += 2;
                        while (j < n && char.IsDigit(sql[j])) j++;
                    }
                    list.Add(new Tok(TokType.Number, sql.Substring(i, j - i)));
                    i = j; continue;
                }
                if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    int j = i + 1;
                    if (c == '@' && j < n && sql[j] == '@') j++;
                    while (j < n && (char.IsLetterOrDigit(sql[j]) || sql[j] == '_' || sql[j] == '#' || sql[j] == '$' || sql[j] == '@')) j++;
                    string w = sql.Substring(i, j - i);
                    list.Add(new Tok(w.StartsWith("@@") ? TokType.SysVar : c == '@' ? TokType.Var : TokType.Word, w));
                    i = j; continue;
                }
                string two = i + 1 < n ? sql.Substring(i, 2) : "";
                if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "||" || two == "::")
                {
                    list.Add(new Tok(TokType.Symbol, two)); i += 2; continue;
                }
                list.Add(new Tok(TokType.Symbol, c.ToString()));
                i++;
            }
            return list;
        }

        public static string Join(IEnumerable<Tok> toks)
        {
            var sb = new StringBuilder();
            Tok prev = null;
            foreach (var t in toks)
            {
                bool space = prev != null && !(prev.Sym("(") || prev.Sym(".") || t.Sym(")") || t.Sym(",") || t.Sym(".") ||
                                               (t.Sym("(") && prev.Type != TokType.Symbol && !IsKeyword(prev)));
                if (space) sb.Append(' ');
                sb.Append(t.ToString());
                prev = t;
            }
            return sb.ToString();
        }

        static readonly HashSet<string> Keywords = new(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "ON", "BY", "SET", "VALUES", "INTO", "IS", "NULL", "IN", "THEN",
            "ELSE", "WHEN", "CASE", "END", "RETURN", "TOP", "DISTINCT", "JOIN", "LIKE", "EXISTS", "UNION", "ALL", "ORDER",
            "GROUP", "HAVING", "BETWEEN", "DESC", "ASC", "INSERT", "UPDATE", "DELETE", "OVER", "PARTITION", "LEFT", "RIGHT",
            "INNER", "OUTER", "CROSS", "DEFAULT", "PRIMARY", "KEY", "REFERENCES", "CONSTRAINT", "CHECK", "UNIQUE",
        };
        static bool IsKeyword(Tok t) => t.Type == TokType.Word && Keywords.Contains(t.Text);

        static int Close(List<Tok> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Sym("(")) depth++;
                else if (t[i].Sym(")") && --depth == 0) return i;
            }
            return t.Count - 1;
        }

        static List<List<Tok>> Args(List<Tok> t, int open, int close)
        {
            var args = new List<List<Tok>> { new List<Tok>() };
            int depth = 0;
            for (int i = open + 1; i < close; i++)
            {
                if (t[i].Sym("(")) depth++;
                if (t[i].Sym(")")) depth--;
                if (depth == 0 && t[i].Sym(",")) { args.Add(new List<Tok>()); continue; }
                args[^1].Add(t[i]);
            }
            return args;
        }

        static Tok Raw(string s) => new Tok(TokType.Raw, s);

        #endregion

        #region Statements

        /// <summary>Splits a batch into statements: at ';' and where a new statement visibly starts
        /// (T-SQL needs no ';', e.g. "INSERT ... VALUES (...) SELECT SCOPE_IDENTITY()").</summary>
        public static List<List<Tok>> Split(string batch)
        {
            var result = new List<List<Tok>>();
            var cur = new List<Tok>();
            int depth = 0;
            foreach (var t in Tokenize(batch))
            {
                if (t.Sym("(")) depth++;
                if (t.Sym(")")) depth--;
                if (depth == 0 && t.Sym(";"))
                {
                    if (cur.Count > 0 && !IsRoutine(cur)) { result.Add(cur); cur = new List<Tok>(); }
                    else if (cur.Count > 0) cur.Add(t);
                    continue;
                }
                if (depth == 0 && cur.Count > 0 && StartsStatement(t, cur)) { result.Add(cur); cur = new List<Tok>(); }
                cur.Add(t);
            }
            if (cur.Count > 0) result.Add(cur);
            return result;
        }

        static bool IsRoutine(List<Tok> s) =>
            s[0].Is("CREATE") && s.Count > 1 && (s[1].Is("FUNCTION") || s[1].Is("PROCEDURE") || s[1].Is("PROC") || s[1].Is("VIEW") || s[1].Is("TRIGGER"));

        static bool StartsStatement(Tok t, List<Tok> cur)
        {
            // A statement that opens with IF takes in everything up to the next ';', and Translate
            // ignores IF statements, so all of that text is skipped. SQL Server would run it.
            if (t.Type != TokType.Word || IsRoutine(cur) || cur[0].Is("IF")) return false;
            Tok prev = cur[^1];
            switch (t.Text.ToUpperInvariant())
            {
                case "SELECT":
                    if (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.Sym("(")) return false;
                    if (cur[0].Is("INSERT") && !cur.Any(x => x.Is("VALUES"))) return false;
                    return true;
                case "INSERT": case "UPDATE": case "DELETE":
                    // not in "ON DELETE CASCADE" / "FOR INSERT"; "SET IDENTITY_INSERT t ON INSERT ..." is two statements
                    return !((prev.Is("ON") && !cur[0].Is("SET")) || prev.Is("FOR") || prev.Is("AFTER") || prev.Is("OF"));
                case "SET":
                    return !(cur[0].Is("UPDATE") || cur[0].Is("ALTER") || cur[0].Is("CREATE") || prev.Is("DELETE") || prev.Is("UPDATE"));
                case "DROP":
                    return !cur[0].Is("ALTER");
                case "DECLARE": case "EXEC": case "EXECUTE": case "CREATE": case "TRUNCATE": case "USE":
                    return true;
            }
            return false;
        }

        /// <summary>Rewrites one statement for PostgreSQL. @names become $1, $2... in order of first
        /// appearance (listed in Parameters). CREATE PROCEDURE needs the connection to learn the
        /// shape of its result.</summary>
        public static PgStatement Translate(List<Tok> stmt, NpgsqlConnection conn)
        {
            var st = new PgStatement();
            foreach (var t in stmt)
                if (t.Name && !st.Names.ContainsKey(t.Text.ToLowerInvariant())) st.Names[t.Text.ToLowerInvariant()] = t.Text;
            Tok first = stmt[0];
            st.Kind = first.Is("SELECT") ? StmtKind.Select : first.Is("INSERT") ? StmtKind.Insert : first.Is("UPDATE") ? StmtKind.Update
                    : first.Is("DELETE") ? StmtKind.Delete : StmtKind.Other;

            if (first.Is("SET") && stmt.Count > 1 && stmt[1].Type == TokType.Word)
            {
                // Session options the client or a script sets; NOCOUNT is kept by the session.
                if (stmt[1].Is("NOCOUNT")) st.Kind = stmt.Count > 2 && stmt[2].Is("ON") ? StmtKind.NoCountOn : StmtKind.NoCountOff;
                else st.Kind = StmtKind.Ignore;
                return st;
            }
            // IF and PRINT are acknowledged without running: no branch of an IF executes and PRINT
            // sends no message. SQL Server evaluates the condition, runs the chosen branch and
            // returns PRINT text as an informational message.
            if (first.Is("USE") || first.Is("IF") || first.Is("PRINT")) { st.Kind = StmtKind.Ignore; return st; }
            if (IsRoutine(stmt) && stmt[1].Is("FUNCTION")) { st.Sql = Function(stmt); return st; }
            if (IsRoutine(stmt) && (stmt[1].Is("PROCEDURE") || stmt[1].Is("PROC"))) { st.Sql = Procedure(stmt, conn); return st; }

            Func<string, string> vars = v =>
            {
                int k = st.Parameters.FindIndex(p => string.Equals(p, v, StringComparison.OrdinalIgnoreCase));
                if (k < 0) { st.Parameters.Add(v); k = st.Parameters.Count - 1; }
                return "$" + (k + 1);
            };
            if (first.Is("EXEC") || first.Is("EXECUTE")) { Exec(stmt, st, vars); return st; }
            st.Sql = Join(Rewrite(stmt, vars));
            return st;
        }

        /// <summary>EXEC [@r =] dbo.P [@a =] value, [@b =] @v OUTPUT (LINQ to SQL calls procedures so)
        /// -> SELECT * FROM dbo.p("a" => value); OUTPUT arguments are read from the result's columns.</summary>
        static void Exec(List<Tok> t, PgStatement st, Func<string, string> vars)
        {
            st.Kind = StmtKind.Exec;
            int i = 1;
            if (t[i].Type == TokType.Var && t[i + 1].Sym("=")) { st.ReturnVar = t[i].Text; i += 2; }
            int nameEnd = i;
            while (nameEnd < t.Count && (t[nameEnd].Name || t[nameEnd].Sym("."))) nameEnd++;
            string name = Join(Rewrite(t.GetRange(i, nameEnd - i), v => v));
            var args = new List<string>();
            if (nameEnd < t.Count)
                foreach (var a in Args(t, nameEnd - 1, t.Count))
                {
                    if (a.Count == 0) continue;
                    int j = 0;
                    string param = null;
                    if (a.Count > 2 && a[0].Type == TokType.Var && a[1].Sym("=")) { param = a[0].Text.TrimStart('@'); j = 2; }
                    bool output = a[^1].Is("OUTPUT") || a[^1].Is("OUT");
                    var value = a.GetRange(j, a.Count - j - (output ? 1 : 0));
                    if (output)
                    {
                        if (param == null || value.Count != 1 || value[0].Type != TokType.Var) throw new NotSupportedException("EXEC: an OUTPUT argument must be written @name = @variable OUTPUT");
                        st.Outputs.Add((param, value[0].Text));
                        continue;
                    }
                    args.Add((param != null ? Quote(param) + " => " : "") + Join(Rewrite(value, vars)));
                }
            st.Sql = "SELECT * FROM " + name + "(" + string.Join(", ", args) + ")";
        }

        #endregion

        #region Expressions and types

        static readonly string[] IntervalUnits =
        {
            "year:year", "yy:year", "yyyy:year", "quarter:3 month", "qq:3 month", "q:3 month", "month:month", "mm:month", "m:month",
            "dayofyear:day", "dy:day", "y:day", "day:day", "dd:day", "d:day", "weekday:day", "dw:day", "w:day", "week:week", "wk:week",
            "ww:week", "hour:hour", "hh:hour", "minute:minute", "mi:minute", "n:minute", "second:second", "ss:second", "s:second",
            "millisecond:millisecond", "ms:millisecond",
        };

        static string Unit(List<Tok> part)
        {
            string p = part.Count == 1 ? part[0].Text.ToLowerInvariant() : "";
            foreach (var u in IntervalUnits)
                if (u.StartsWith(p + ":")) return u.Substring(p.Length + 1);
            throw new NotSupportedException("date part " + p + " is not supported by the stand-in");
        }

        /// <summary>The rewritten tokens of one statement or expression; vars maps "@name" to its
        /// PostgreSQL form.</summary>
        static List<Tok> Rewrite(List<Tok> t, Func<string, string> vars)
        {
            var o = new List<Tok>();
            var limits = new Dictionary<int, List<Tok>>();   // TOP n: LIMIT n goes in before index
            for (int i = 0; i < t.Count; i++)
            {
                if (limits.TryGetValue(i, out var lim)) o.AddRange(lim);
                Tok k = t[i];
                Tok prev = o.Count > 0 ? o[^1] : null;
                bool call = k.Type == TokType.Word && i + 1 < t.Count && t[i + 1].Sym("(") && !(prev != null && prev.Sym("."));

                if (IsTypePosition(prev) && k.Name && !(i + 1 < t.Count && t[i + 1].Sym(".")) && TypeName(t, ref i, out string pgType))
                {
                    o.Add(Raw(pgType));
                    continue;
                }
                if (call)
                {
                    int close = Close(t, i + 1);
                    var args = Args(t, i + 1, close);
                    string R(List<Tok> a) => Join(Rewrite(a, vars));
                    string D(List<Tok> a) => a.Count == 1 && a[0].Type == TokType.Number
                        ? "(TIMESTAMP '1900-01-01' + " + a[0].Text + " * INTERVAL '1 day')"
                        : "CAST(" + R(a) + " AS timestamp)";
                    string done = null;
                    switch (k.Text.ToUpperInvariant())
                    {
                        case "CONVERT":
                            {
                                int j = 0;
                                TypeName(args[0], ref j, out string ty);
                                // A third CONVERT argument, the style, is dropped. Formats SQL
                                // Server would apply, such as style 112 for yyyymmdd, are not
                                // used.
                                done = "CAST(" + R(args[1]) + " AS " + (ty ?? Join(args[0])) + ")";
                                break;
                            }
                        // PostgreSQL's COALESCE resolves a common type of both arguments, while
                        // SQL Server's ISNULL takes the type of the first. Results can therefore
                        // differ in type or length.
                        case "ISNULL": done = "COALESCE(" + R(args[0]) + ", " + R(args[1]) + ")"; break;
                        case "COUNT": done = "CAST(COUNT(" + Join(Rewrite(t.GetRange(i + 2, close - i - 2), vars)) + ") AS int)"; break;
                        case "GETDATE": done = "CAST(statement_timestamp() AS timestamp)"; break;
                        // YEAR(d) / MONTH(d) / DAY(d): the date part as an int (the report procedures' months).
                        case "YEAR": case "MONTH": case "DAY": done = "CAST(EXTRACT(" + k.Text.ToUpperInvariant() + " FROM " + D(args[0]) + ") AS int)"; break;
                        case "DATEADD": done = "(" + D(args[2]) + " + (" + R(args[1]) + ") * INTERVAL '1 " + Unit(args[0]) + "')"; break;
                        case "DATEDIFF":
                            {
                                string u = Unit(args[0]), a = D(args[1]), b = D(args[2]);
                                done = u switch
                                {
                                    "day" => "(CAST(" + b + " AS date) - CAST(" + a + " AS date))",
                                    "year" => "CAST(EXTRACT(YEAR FROM " + b + ") - EXTRACT(YEAR FROM " + a + ") AS int)",
                                    "month" => "CAST((EXTRACT(YEAR FROM " + b + ") - EXTRACT(YEAR FROM " + a + ")) * 12 + EXTRACT(MONTH FROM " + b + ") - EXTRACT(MONTH FROM " + a + ") AS int)",
                                    "hour" or "minute" or "second" => "CAST(FLOOR(EXTRACT(EPOCH FROM date_trunc('" + u + "', " + b + ") - date_trunc('" + u + "', " + a + ")) / " +
                                                                      (u == "hour" ? 3600 : u == "minute" ? 60 : 1) + ") AS int)",
                                    _ => throw new NotSupportedException("DATEDIFF(" + u + ") is not supported by the stand-in"),
                                };
                                break;
                            }
                    }
                    if (done != null) { o.Add(Raw(done)); i = close; continue; }
                }
                // Only TOP after SELECT or DISTINCT is rewritten. TOP ... PERCENT and WITH TIES
                // are not handled, and TOP in INSERT, UPDATE or DELETE passes through as written.
                if (k.Is("TOP") && prev != null && (prev.Is("SELECT") || prev.Is("DISTINCT")))
                {
                    // TOP n / TOP (n) becomes LIMIT n at the end of this SELECT's level.
                    List<Tok> count;
                    if (t[i + 1].Sym("(")) { int c = Close(t, i + 1); count = t.GetRange(i + 2, c - i - 2); i = c; }
                    else { count = new List<Tok> { t[i + 1] }; i++; }
                    int depth = 0, end = i + 1;
                    for (; end < t.Count; end++)
                    {
                        if (t[end].Sym("(")) depth++;
                        else if (t[end].Sym(")") && --depth < 0) break;
                    }
                    var l = new List<Tok> { Raw("LIMIT") };
                    l.AddRange(Rewrite(count, vars));
                    if (!limits.ContainsKey(end)) limits[end] = new List<Tok>();
                    limits[end].AddRange(l);
                    continue;
                }
                if (k.Is("IDENTITY"))
                {
                    if (i + 1 < t.Count && t[i + 1].Sym("(")) i = Close(t, i + 1);
                    o.Add(Raw("GENERATED BY DEFAULT AS IDENTITY"));
                    continue;
                }
                if (k.Is("CLUSTERED") || k.Is("NONCLUSTERED")) continue;
                if ((k.Is("ON") || k.Is("TEXTIMAGE_ON")) && i + 1 < t.Count && t[i + 1].Name &&
                    t[i + 1].Text.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase) && !(i + 2 < t.Count && t[i + 2].Is("KEY")))
                {
                    i++; continue;
                }
                if (k.Type == TokType.Var) { o.Add(Raw(vars(k.Text))); continue; }
                // @@IDENTITY goes to the same function as SCOPE_IDENTITY(). The difference SQL
                // Server makes between the two when a trigger inserts rows is not kept.
                if (k.Type == TokType.SysVar && k.Text.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)) { o.Add(Raw("scope_identity()")); continue; }
                o.Add(k);
            }
            if (limits.TryGetValue(t.Count, out var last)) o.AddRange(last);
            return o;
        }

        static bool IsTypePosition(Tok prev) =>
            prev != null && (prev.Type == TokType.Quoted || prev.Type == TokType.Var || (prev.Type == TokType.Word && !IsKeyword(prev)));

        /// <summary>A T-SQL type name at t[i] (with its "(n)" / "(MAX)") as its PostgreSQL type; i
        /// moves past it. False for names PostgreSQL reads alike (int, decimal(p,s), varchar(n)...).</summary>
        static bool TypeName(List<Tok> t, ref int i, out string pg)
        {
            pg = null;
            string name = t[i].Text.ToLowerInvariant();
            bool args = i + 1 < t.Count && t[i + 1].Sym("(");
            int close = args ? Close(t, i + 1) : i;
            bool max = args && close == i + 3 && t[i + 2].Text.Equals("MAX", StringComparison.OrdinalIgnoreCase);
            string size = args ? Join(t.GetRange(i + 1, close - i)) : "";
            switch (name)
            {
                case "nvarchar": case "varchar": pg = max ? "text" : "varchar" + size; break;
                case "nchar": case "char": pg = "char" + size; break;
                case "ntext": case "text": pg = "text"; break;
                case "datetime": case "datetime2": case "smalldatetime": pg = "timestamp"; break;
                case "datetimeoffset": pg = "timestamptz"; break;
                case "bit": pg = "boolean"; break;
                case "varbinary": case "binary": case "image": pg = "bytea"; break;
                case "money": case "smallmoney": pg = "numeric(19,4)"; break;
                case "uniqueidentifier": pg = "uuid"; break;
                // smallint also accepts negative values and values above 255, both of which SQL
                // Server's tinyint rejects.
                case "tinyint": pg = "smallint"; break;
                case "int": case "integer": case "bigint": case "smallint": case "real": case "date": case "time": case "float":
                case "decimal": case "numeric":
                    pg = name == "float" ? "float8" : name == "time" ? "time" : name + (name == "decimal" || name == "numeric" ? size : ""); break;
                default: return false;
            }
            i = close;
            return true;
        }

        #endregion

        #region Functions and procedures

        /// <summary>A routine's parameter list: "@a DATETIME = NULL OUTPUT, ..." (with or without parentheses).</summary>
        sealed class Param { public string Name, Type, Default; public bool Output; }

        static List<Param> Params(List<Tok> t, ref int i, string stopWord)
        {
            var list = new List<Param>();
            bool paren = t[i].Sym("(");
            int end = paren ? Close(t, i) : t.FindIndex(i, x => x.Is(stopWord));
            int start = paren ? i + 1 : i;
            foreach (var a in Args(t, start - 1, end))
            {
                if (a.Count == 0) continue;
                var p = new Param { Name = a[0].Text.TrimStart('@') };
                int j = 1;
                if (j < a.Count && a[j].Is("AS")) j++;
                int tj = j;
                p.Type = TypeName(a, ref tj, out string pg) ? pg : Join(a.GetRange(j, 1));
                j = tj + 1;
                if (j < a.Count && a[j].Sym("=")) { p.Default = Join(Rewrite(a.GetRange(j + 1, 1), v => v)); j += 2; }
                if (j < a.Count && (a[j].Is("OUTPUT") || a[j].Is("OUT"))) p.Output = true;
                list.Add(p);
            }
            i = paren ? end + 1 : end;
            return list;
        }

        /// <summary>Where a routine's body ends: before the END of each BEGIN between AS and the
        /// body's first token, and before trailing ';'.</summary>
        static int BodyEnd(List<Tok> t, int from, int bodyStart)
        {
            int begins = t.Skip(from).Take(bodyStart - from).Count(x => x.Is("BEGIN"));
            int end = t.Count;
            while (end > bodyStart && (t[end - 1].Sym(";") || (begins > 0 && t[end - 1].Is("END"))))
            {
                if (t[end - 1].Is("END")) begins--;
                end--;
            }
            return end;
        }

        static string Quote(string name) => "\"" + name.ToLowerInvariant() + "\"";

        static string Signature(List<Param> ps, bool outputs) => string.Join(", ", ps.Select(p =>
            (p.Output && outputs ? "OUT " : "") + Quote(p.Name) + " " + p.Type + (p.Default != null && !p.Output ? " DEFAULT " + p.Default : "")));

        static Func<string, string> Positional(List<Param> ps) => v =>
        {
            int k = ps.FindIndex(p => string.Equals("@" + p.Name, v, StringComparison.OrdinalIgnoreCase));
            if (k < 0) throw new InvalidOperationException("Must declare the scalar variable \"" + v + "\".");
            return "$" + (k + 1);
        };

        /// <summary>CREATE FUNCTION dbo.X(@a T, ...) RETURNS T AS BEGIN RETURN expr END
        /// -> CREATE FUNCTION dbo.x(a t, ...) RETURNS t LANGUAGE sql AS $$ SELECT expr $$</summary>
        static string Function(List<Tok> t)
        {
            int i = 2;
            int nameEnd = t.FindIndex(i, x => x.Sym("("));
            string name = Join(Rewrite(t.GetRange(i, nameEnd - i), v => v));
            i = nameEnd;
            var ps = Params(t, ref i, "RETURNS");
            if (!t[i].Is("RETURNS")) throw new NotSupportedException("CREATE FUNCTION without RETURNS");
            i++;
            int ti = i;
            string returns = TypeName(t, ref ti, out string pg) ? pg : t[i].Text;
            int ret = t.FindIndex(ti, x => x.Is("RETURN"));
            if (ret < 0) throw new NotSupportedException("only CREATE FUNCTION ... BEGIN RETURN expression END is supported");
            int end = BodyEnd(t, ti, ret);
            string body = Join(Rewrite(t.GetRange(ret + 1, end - ret - 1), Positional(ps)));
            return "CREATE FUNCTION " + name + "(" + Signature(ps, false) + ") RETURNS " + returns + " LANGUAGE sql STABLE AS $stand_in$ SELECT " + body + " $stand_in$";
        }

        /// <summary>CREATE PROCEDURE dbo.P @a T, @b T OUTPUT AS SELECT ... -> a PG function: with
        /// OUTPUT parameters "SELECT @b = expr ..." fills OUT parameters; without, the SELECT's rows
        /// are returned as a table whose columns PostgreSQL itself types.</summary>
        static string Procedure(List<Tok> t, NpgsqlConnection conn)
        {
            int i = 2;
            int nameEnd = i;
            while (nameEnd < t.Count && !t[nameEnd].Sym("(") && t[nameEnd].Type != TokType.Var && !t[nameEnd].Is("AS")) nameEnd++;
            string name = Join(Rewrite(t.GetRange(i, nameEnd - i), v => v));
            i = nameEnd;
            var ps = t[i].Is("AS") ? new List<Param>() : Params(t, ref i, "AS");
            if (!t[i].Is("AS")) throw new NotSupportedException("CREATE PROCEDURE: AS expected");
            int sel = t.FindIndex(i, x => x.Is("SELECT"));
            if (sel < 0) throw new NotSupportedException("only a procedure whose body is one SELECT is supported");
            int end = BodyEnd(t, i, sel);
            var body = t.GetRange(sel, end - sel);
            var ins = ps.Where(p => !p.Output).ToList();
            var outs = ps.Where(p => p.Output).ToList();

            if (outs.Count > 0)
            {
                // SELECT @b = expr, @c = expr FROM ... -> SELECT expr, expr FROM ... (OUT b, OUT c)
                var items = new List<Tok>();
                int j = 1, depth = 0;
                for (; j < body.Count; j++)
                {
                    if (body[j].Sym("(")) depth++;
                    if (body[j].Sym(")")) depth--;
                    if (depth == 0 && body[j].Is("FROM")) break;
                    if (body[j].Type == TokType.Var && j + 1 < body.Count && body[j + 1].Sym("=") && (j == 1 || body[j - 1].Sym(","))) { j++; continue; }
                    items.Add(body[j]);
                }
                var rewritten = new List<Tok> { body[0] };
                rewritten.AddRange(items);
                rewritten.AddRange(body.Skip(j));
                string sql = Join(Rewrite(rewritten, Positional(ins)));
                return "CREATE FUNCTION " + name + "(" + Signature(ins.Concat(outs).ToList(), true) + ") LANGUAGE sql AS $stand_in$ " + sql + " $stand_in$";
            }

            string select = Join(Rewrite(body, Positional(ins)));
            // The result's column names and types: PostgreSQL types the SELECT in a scratch view.
            string probe = select;
            for (int k = ins.Count; k >= 1; k--) probe = probe.Replace("$" + k, "CAST(NULL AS " + ins[k - 1].Type + ")");
            var columns = new List<string>();
            using (var cmd = new NpgsqlCommand("CREATE TEMP VIEW stand_in_shape AS " + probe, conn)) cmd.ExecuteNonQuery();
            try
            {
                using var cmd = new NpgsqlCommand("SELECT attname, format_type(atttypid, atttypmod) FROM pg_attribute WHERE attrelid = 'pg_temp.stand_in_shape'::regclass AND attnum > 0 ORDER BY attnum", conn);
                using var r = cmd.ExecuteReader();
                while (r.Read())
                {
                    string col = r.GetString(0) == "?column?" ? "column" + (columns.Count + 1) : r.GetString(0);
                    columns.Add(Quote(col) + " " + r.GetString(1));
                }
            }
            finally
            {
                using var drop = new NpgsqlCommand("DROP VIEW pg_temp.stand_in_shape", conn);
                drop.ExecuteNonQuery();
            }
            return "CREATE FUNCTION " + name + "(" + Signature(ins, false) + ") RETURNS TABLE(" + string.Join(", ", columns) + ") LANGUAGE sql AS $stand_in$ " + select + " $stand_in$";
        }

        /// <summary>The call of a stored procedure by name (RPC): SELECT * FROM dbo.p("a" => $1, ...)
        /// with the input parameters; OUTPUT ones come back as the result's columns.</summary>
        public static string ProcedureCall(string procName, IEnumerable<string> inputs)
        {
            string name = Join(Rewrite(Tokenize(procName), v => v));
            return "SELECT * FROM " + name + "(" + string.Join(", ", inputs.Select((p, k) => Quote(p.TrimStart('@')) + " => $" + (k + 1))) + ")";
        }

        #endregion
    }
}
