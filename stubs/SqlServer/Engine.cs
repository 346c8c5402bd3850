// Stand-in for Microsoft SQL Server: runs the T-SQL the project sends through SQLite (one file per
// database), rewriting only the constructs SQLite reads differently, and answers with SQL Server's
// result types and error numbers/texts.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn;

/// <summary>A parameter of an RPC call (sp_executesql), also the target of SET @p = ...</summary>
class Param
{
    public string Name; public TdsType Type; public object Value; public bool Output; public int Ordinal;
}

/// <summary>One connection's database session: the current database and its SQLite connection.</summary>
class Engine : IDisposable
{
    const string Id = @"(?:\[(?:[^\]]|\]\])+\]|""[^""]+""|[A-Za-z_#][\w#$@]*)";
    const string Qn = Id + @"(?:\s*\.\s*" + Id + ")*";
    const string Defaults = "__sqlserver_defaults"; // default-constraint names: SQLite keeps no names for them
    const RegexOptions RxO = RegexOptions.IgnoreCase | RegexOptions.Singleline;

    readonly string dir;
    public string DbName;
    SqliteConnection conn;
    sqlite3 H => conn.Handle;
    public long? ScopeIdentity;
    public string Host = "";
    public bool NoCount;
    static readonly HashSet<string> SingleUser = new(StringComparer.OrdinalIgnoreCase); // databases set to SINGLE_USER (ALTER DATABASE)

    public Engine(string dir) { this.dir = dir; }
    public void Dispose() => conn?.Dispose();
    public void Interrupt() { var c = conn; if (c?.State == System.Data.ConnectionState.Open) raw.sqlite3_interrupt(c.Handle); }

    string FileOf(string db) =>
        db.Length == 0 || db.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || db.StartsWith('.') ? null : Path.Combine(dir, db + ".sqlite");

    public IEnumerable<(string Name, long Kb)> Databases() =>
        new DirectoryInfo(dir).GetFiles("*.sqlite").OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase)
            .Select(f => (Path.GetFileNameWithoutExtension(f.Name), f.Length / 1024));

    /// <summary>Makes db the current database; the login's database is created on first use.</summary>
    public void Use(string db, bool create)
    {
        string file = FileOf(db);
        if (file == null || !create && !File.Exists(file))
            throw new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
        conn?.Dispose();
        conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false }.ToString());
        conn.Open();
        conn.CreateFunction("GETDATE", () => DateTime.Now.ToString(Conv.DateFormat, CultureInfo.InvariantCulture));
        conn.CreateFunction("SCOPE_IDENTITY", () => ScopeIdentity);
        conn.CreateFunction("HOST_NAME", () => Host);
        conn.CreateFunction("CONVERT_DATETIME", (string s) => s == null ? null : Conv.ParseDate(s)?.ToString(Conv.DateFormat, CultureInfo.InvariantCulture));
        raw.sqlite3_busy_timeout(H, 30000);
        Query("PRAGMA journal_mode=WAL");
        Query($"CREATE TABLE IF NOT EXISTS {Defaults} (tbl TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE, name TEXT COLLATE NOCASE)");
        Query($"CREATE TEMP VIEW INFORMATION_SCHEMA_TABLES AS SELECT {Literal(db)} AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name COLLATE NOCASE AS TABLE_NAME, " +
              "CASE type WHEN 'view' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE FROM main.sqlite_master " +
              "WHERE type IN ('table','view') AND name NOT LIKE 'sqlite^_%' ESCAPE '^' AND name NOT LIKE '^_^_%' ESCAPE '^'");
        DbName = db;
    }

    public void CreateDatabase(string db)
    {
        string file = FileOf(db) ?? throw new SqlError(102, $"Incorrect syntax near '{db}'.", 15);
        if (File.Exists(file)) throw new SqlError(1801, $"Database '{db}' already exists. Choose a different database name.");
        using var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false }.ToString());
        c.Open();
        using var cmd = c.CreateCommand();
        cmd.CommandText = "PRAGMA user_version = 1";
        cmd.ExecuteNonQuery();
    }

    // ---------------------------------------------------------------- text helpers

    static string Unq(string x)
    {
        x = x.Trim();
        if (x.StartsWith('[')) return x[1..^1].Replace("]]", "]");
        if (x.StartsWith('"')) return x[1..^1];
        return x;
    }

    /// <summary>The object name of a (possibly qualified) name.</summary>
    static string Name(string qn) => Unq(Regex.Match(qn, Id + @"\s*$").Value);
    static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
    static Match Rx(string s, string pattern) => Regex.Match(s, pattern, RxO);

    /// <summary>Splits at top-level separators, outside quotes, brackets, comments and parentheses.</summary>
    public static List<string> SplitTop(string s, char sep)
    {
        var parts = new List<string>();
        int depth = 0, start = 0;
        for (int i = 0; i < s.Length; i++)
        {
            char c = s[i];
            if (c is '\'' or '[' or '"')
            {
                char end = c == '[' ? ']' : c;
                for (i++; i < s.Length; i++)
                    if (s[i] == end) { if (i + 1 < s.Length && s[i + 1] == end) i++; else break; }
            }
            else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; }
            else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? s.Length : e + 1; }
            else if (c == '(') depth++;
            else if (c == ')') depth--;
            else if (c == sep && depth == 0) { parts.Add(s[start..i]); start = i + 1; }
        }
        parts.Add(s[start..]);
        return parts;
    }

    /// <summary>The text without its -- and /* */ comments (kept inside quotes and brackets).</summary>
    static string StripComments(string s)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < s.Length; i++)
        {
            char c = s[i];
            if (c is '\'' or '[' or '"')
            {
                char end = c == '[' ? ']' : c;
                int j = i + 1;
                for (; j < s.Length; j++)
                    if (s[j] == end) { if (j + 1 < s.Length && s[j + 1] == end) j++; else break; }
                sb.Append(s, i, Math.Min(j + 1, s.Length) - i);
                i = j;
            }
            else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; sb.Append(' '); }
            else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? s.Length : e + 1; sb.Append(' '); }
            else sb.Append(c);
        }
        return sb.ToString();
    }

    /// <summary>Tokens: quoted strings, bracketed names, words, parenthesised groups (one token each), other characters.</summary>
    static List<string> Tokens(string s)
    {
        var t = new List<string>();
        for (int i = 0; i < s.Length;)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            int j = i + 1;
            if (c is '\'' or '[' or '"')
            {
                char end = c == '[' ? ']' : c;
                for (; j < s.Length; j++)
                    if (s[j] == end) { if (j + 1 < s.Length && s[j + 1] == end) j++; else { j++; break; } }
            }
            else if (c == '(')
            {
                int depth = 0;
                for (j = i; j < s.Length; j++)
                {
                    if (s[j] == '\'') { j++; while (j < s.Length && s[j] != '\'') j++; }
                    else if (s[j] == '(') depth++;
                    else if (s[j] == ')' && --depth == 0) { j++; break; }
                }
            }
            else if (char.IsLetterOrDigit(c) || c is '_' or '@' or '#' or '$')
                while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] is '_' or '@' or '#' or '$' or '.')) j++;
            t.Add(s[i..Math.Min(j, s.Length)]);
            i = j;
        }
        return t;
    }

    static string Literal(object v) => v switch
    {
        null => "NULL",
        string s => "'" + s.Replace("'", "''") + "'",
        double d => d.ToString("R", CultureInfo.InvariantCulture),
        _ => Convert.ToString(v, CultureInfo.InvariantCulture),
    };

    // ---------------------------------------------------------------- SQLite access

    SqlError Fail() => Map(raw.sqlite3_errmsg(H).utf8_to_string());

    /// <summary>SQLite's complaint worded as SQL Server words it.</summary>
    SqlError Map(string msg)
    {
        Match m;
        if ((m = Rx(msg, @"^no such table: (?:\w+\.)?(.+)$")).Success) return new(208, $"Invalid object name '{m.Groups[1].Value}'.");
        if ((m = Rx(msg, @"^no such column: (?:.*\.)?(.+)$")).Success) return new(207, $"Invalid column name '{m.Groups[1].Value}'.");
        if (Rx(msg, @"has \d+ columns but \d+ values were supplied|\d+ values for \d+ columns").Success)
            return new(213, "Column name or number of supplied values does not match table definition.");
        if ((m = Rx(msg, @"^(?:table|view|index) (\S+) already exists")).Success) return new(2714, $"There is already an object named '{Unq(m.Groups[1].Value)}' in the database.");
        if ((m = Rx(msg, @"^NOT NULL constraint failed: (.+)\.(.+)$")).Success)
            return new(515, $"Cannot insert the value NULL into column '{m.Groups[2].Value}', table '{DbName}.dbo.{m.Groups[1].Value}'; column does not allow nulls. INSERT fails.");
        // Every UNIQUE failure is reported as a primary key violation here; SQL Server names the
        // constraint, and reports a duplicate in a unique index as error 2601.
        if ((m = Rx(msg, @"^UNIQUE constraint failed: (.+?)\.")).Success)
            return new(2627, $"Violation of PRIMARY KEY constraint. Cannot insert duplicate key in object 'dbo.{m.Groups[1].Value}'.", 14);
        // Any CHECK failure becomes the truncation error here, including a CHECK the script
        // declares itself, which SQL Server reports as error 547.
        if (Rx(msg, @"^CHECK constraint failed").Success) return new(8152, "String or binary data would be truncated.");
        if ((m = Rx(msg, @"near ""(.+)"": syntax error")).Success) return new(102, $"Incorrect syntax near '{m.Groups[1].Value}'.", 15);
        if (Rx(msg, "incomplete input").Success) return new(102, "Incorrect syntax near the end of the statement.", 15);
        // Any other SQLite message is passed on with SQLite's own wording under number 50000.
        return new(50000, msg);
    }

    /// <summary>Prepares and steps every statement of sql; onStatement gets each statement with its rows.</summary>
    void Exec(string sql, Dictionary<string, Param> pars, object[] args, Action<sqlite3_stmt, List<object[]>> onStatement)
    {
        for (string rest = sql, text; !string.IsNullOrWhiteSpace(rest);)
        {
            text = rest;
            if (raw.sqlite3_prepare_v2(H, text, out sqlite3_stmt st, out rest) != raw.SQLITE_OK) throw Fail();
            if (st == null || st.IsInvalid)
            {
                if (rest.Length >= text.Length) throw new SqlError(102, "Incorrect syntax near the end of the statement.", 15);
                continue;
            }
            using (st)
            {
                for (int i = 1; i <= raw.sqlite3_bind_parameter_count(st); i++)
                {
                    string name = raw.sqlite3_bind_parameter_name(st, i).utf8_to_string();
                    object v;
                    if (name == null || name.StartsWith('?')) v = args[i - 1];
                    else if (pars != null && pars.TryGetValue(name, out var p)) v = Conv.ToSqlite(p.Value);
                    else throw new SqlError(137, $"Must declare the scalar variable \"{name}\".", 15);
                    switch (v)
                    {
                        case null: raw.sqlite3_bind_null(st, i); break;
                        case long l: raw.sqlite3_bind_int64(st, i, l); break;
                        case double d: raw.sqlite3_bind_double(st, i, d); break;
                        case byte[] b: raw.sqlite3_bind_blob(st, i, b); break;
                        default: raw.sqlite3_bind_text(st, i, Convert.ToString(v, CultureInfo.InvariantCulture)); break;
                    }
                }
                int n = raw.sqlite3_column_count(st), rc;
                var rows = new List<object[]>();
                while ((rc = raw.sqlite3_step(st)) == raw.SQLITE_ROW)
                {
                    var row = new object[n];
                    for (int i = 0; i < n; i++)
                        row[i] = raw.sqlite3_column_type(st, i) switch
                        {
                            raw.SQLITE_INTEGER => raw.sqlite3_column_int64(st, i),
                            raw.SQLITE_FLOAT => raw.sqlite3_column_double(st, i),
                            raw.SQLITE_TEXT => raw.sqlite3_column_text(st, i).utf8_to_string(),
                            raw.SQLITE_BLOB => raw.sqlite3_column_blob(st, i).ToArray(),
                            _ => null,
                        };
                    rows.Add(row);
                }
                if (rc != raw.SQLITE_DONE) throw Fail();
                onStatement?.Invoke(st, rows);
            }
        }
    }

    List<object[]> Query(string sql, Dictionary<string, Param> pars = null, params object[] args)
    {
        var all = new List<object[]>();
        Exec(sql, pars, args, (_, rows) => all.AddRange(rows));
        return all;
    }

    bool TableExists(string t) => Query("SELECT 1 FROM sqlite_master WHERE type='table' AND name=? COLLATE NOCASE", null, t).Count > 0;
    List<object[]> Columns(string t) => Query("SELECT name, type, pk FROM pragma_table_info(?)", null, t);
    bool HasColumn(string t, string c) => Columns(t).Any(r => string.Equals((string)r[0], c, StringComparison.OrdinalIgnoreCase));

    /// <summary>The IDENTITY column (kept as SQLite's INTEGER PRIMARY KEY AUTOINCREMENT), or null.</summary>
    string Identity(string t) => Columns(t).Where(r => (string)r[1] == "INTEGER" && (long)r[2] == 1).Select(r => (string)r[0]).FirstOrDefault();

    string DefaultName(string t, string c) => Query($"SELECT name FROM {Defaults} WHERE tbl=? AND col=?", null, t, c).Select(r => (string)r[0]).FirstOrDefault();

    /// <summary>Changes one column's definition in the stored CREATE TABLE text (SQLite's documented way to change a declared type or default).</summary>
    void EditColumn(string t, string col, Func<string, string> edit)
    {
        Query($"UPDATE {Q(t)} SET {Q(col)} = {Q(col)}"); // rows added before a default changes keep the old default's value
        string sql = (string)Query("SELECT sql FROM sqlite_master WHERE type='table' AND name=? COLLATE NOCASE", null, t)[0][0];
        int open = sql.IndexOf('('), close = sql.LastIndexOf(')');
        var parts = SplitTop(sql[(open + 1)..close], ',').Select(p => p.Trim()).ToList();
        int k = parts.FindIndex(p => string.Equals(Unq(Tokens(p)[0]), col, StringComparison.OrdinalIgnoreCase));
        parts[k] = edit(parts[k]);
        string now = sql[..(open + 1)] + string.Join(", ", parts) + sql[close..];
        long version = (long)Query("PRAGMA schema_version")[0][0];
        Query("PRAGMA writable_schema=ON");
        try
        {
            Query("UPDATE sqlite_master SET sql=? WHERE type='table' AND name=? COLLATE NOCASE", null, now, t);
            Query($"PRAGMA schema_version={version + 1}");
        }
        finally { Query("PRAGMA writable_schema=OFF"); }
    }

    static string DefaultOf(string element)
    {
        int i = element.IndexOf(" DEFAULT ", StringComparison.OrdinalIgnoreCase);
        return i < 0 ? null : element[(i + 9)..];
    }

    // ---------------------------------------------------------------- DDL

    /// <summary>A T-SQL column definition, written back as SQLite DDL that keeps the declared SQL type.</summary>
    class ColDef
    {
        public string Name, Type, Collate, Default, DefaultName;
        public int Length = -1; public bool Identity, NotNull, Pk, Text; public long Seed = 1;
        public List<string> Rest = new();

        public static ColDef Parse(List<string> tok)
        {
            if (tok.Count < 2) throw new SqlError(102, $"Incorrect syntax near '{tok.LastOrDefault()}'.", 15);
            var c = new ColDef { Name = Unq(tok[0]) };
            string type = tok[1].ToLowerInvariant(), args = "";
            int i = 2;
            if (i < tok.Count && tok[i].StartsWith('(')) { args = Regex.Replace(tok[i], @"\s", "").ToLowerInvariant().Replace("max", "-1"); i++; }
            if (type == "integer") type = "int";
            c.Text = type is "varchar" or "char" or "nvarchar" or "nchar" or "text" or "ntext" or "sysname";
            if (c.Text && Regex.Match(args, @"^\((\d+)\)$") is { Success: true } len) c.Length = int.Parse(len.Groups[1].Value);
            c.Type = type + args;
            string constraint = null;
            while (i < tok.Count)
            {
                string u = tok[i].ToUpperInvariant();
                string next = i + 1 < tok.Count ? tok[i + 1].ToUpperInvariant() : "";
                if (u == "IDENTITY")
                {
                    c.Identity = true; i++;
                    // The increment of IDENTITY(seed, increment) is ignored; values always step by
                    // one, unlike SQL Server.
                    if (i < tok.Count && tok[i].StartsWith('(')) { c.Seed = long.Parse(tok[i].Trim('(', ')').Split(',')[0]); i++; }
                }
                else if (u == "NOT" && next == "NULL") { c.NotNull = true; i += 2; }
                else if (u == "NULL") i++;
                else if (u == "CONSTRAINT") { constraint = Unq(tok[i + 1]); i += 2; }
                else if (u == "DEFAULT")
                {
                    string e = tok[++i]; i++;
                    if (e is "-" or "+") e += tok[i++];
                    else if (i < tok.Count && tok[i].StartsWith('(') && Regex.IsMatch(e, @"^[A-Za-z_]\w*$") && e.ToUpperInvariant() != "NULL") e += tok[i++];
                    c.Default = e; c.DefaultName = constraint; constraint = null;
                }
                else if (u == "WITH" && next == "VALUES") i += 2;
                else if (u == "COLLATE") { c.Collate = tok[i + 1].ToUpperInvariant().Contains("_CS") || tok[i + 1].ToUpperInvariant().Contains("BIN") ? "BINARY" : "NOCASE"; i += 2; }
                else if (u == "PRIMARY" && next == "KEY") { c.Pk = true; i += 2; }
                else if (u is "CLUSTERED" or "NONCLUSTERED") i++;
                else c.Rest.Add(tok[i++]);
            }
            return c;
        }

        /// <summary>A default that is not a constant (a function call such as GETDATE()).</summary>
        public bool DefaultIsCall => IsCall(Default);
        static bool IsCall(string e) => e != null && Regex.IsMatch(e, @"^\(*\s*[A-Za-z_]\w*\s*\(");

        public string Sql(string dflt)
        {
            if (Identity) return $"{Q(Name)} INTEGER PRIMARY KEY AUTOINCREMENT" + string.Concat(Rest.Select(r => " " + r));
            var sb = new StringBuilder($"{Q(Name)} {Type}");
            if (Text) sb.Append(" COLLATE ").Append(Collate ?? "NOCASE");
            if (Length > 0) sb.Append($" CHECK(length({Q(Name)})<={Length})");
            if (NotNull) sb.Append(" NOT NULL");
            if (Pk) sb.Append(" PRIMARY KEY");
            foreach (var r in Rest) sb.Append(' ').Append(r);
            if (dflt != null) sb.Append(" DEFAULT ").Append(dflt.StartsWith('(') || !IsCall(dflt) ? dflt : "(" + dflt + ")");
            return sb.ToString();
        }
    }

    void RecordDefault(string t, ColDef c)
    {
        if (c.Default == null) return;
        string name = c.DefaultName ?? $"DF__{t}__{c.Name}__{Guid.NewGuid().ToString("N")[..8].ToUpperInvariant()}";
        Query($"INSERT INTO {Defaults} VALUES (?, ?, ?)", null, t, c.Name, name);
    }

    void CreateTable(string t, string body)
    {
        var cols = new List<ColDef>();
        var elements = new List<string>();
        string identity = null;
        foreach (var part in SplitTop(body, ',').Select(p => p.Trim()).Where(p => p.Length > 0)) // a trailing comma is allowed
        {
            var tok = Tokens(part);
            string first = tok[0].ToUpperInvariant();
            if (first is "CONSTRAINT" or "PRIMARY" or "UNIQUE" or "FOREIGN" or "CHECK")
            {
                if (first == "CONSTRAINT") tok.RemoveRange(0, 2);
                tok.RemoveAll(x => x.ToUpperInvariant() is "CLUSTERED" or "NONCLUSTERED");
                if (tok[0].ToUpperInvariant() == "PRIMARY" && identity != null && string.Equals(Unq(tok[2].Trim('(', ')')), identity, StringComparison.OrdinalIgnoreCase))
                    continue; // the IDENTITY column is already SQLite's primary key
                elements.Add(string.Join(" ", tok));
                continue;
            }
            var c = ColDef.Parse(tok);
            if (c.Identity) identity = c.Name;
            cols.Add(c);
            elements.Add(c.Sql(c.Default));
        }
        Query($"CREATE TABLE {Q(t)} ({string.Join(", ", elements)})");
        foreach (var c in cols) RecordDefault(t, c);
        var id = cols.FirstOrDefault(c => c.Identity);
        if (id != null && id.Seed != 1) Query("INSERT INTO sqlite_sequence (name, seq) VALUES (?, ?)", null, t, id.Seed - 1);
    }

    void AlterTable(string t, string action)
    {
        if (!TableExists(t)) throw new SqlError(4902, $"Cannot find the object \"{t}\" because it does not exist or you do not have permissions.");
        Match m;
        if ((m = Rx(action, $@"^ADD\s+CONSTRAINT\s+({Id})\s+DEFAULT\s+(.+)\s+FOR\s+({Id})$")).Success)
        {
            var c = ColDef.Parse(new List<string> { m.Groups[3].Value, "x" });
            c.Default = m.Groups[2].Value.Trim(); c.DefaultName = Unq(m.Groups[1].Value);
            EditColumn(t, c.Name, e => (DefaultOf(e) is string d ? e[..^(d.Length + 9)] : e) + " DEFAULT " + (c.DefaultIsCall && !c.Default.StartsWith('(') ? "(" + c.Default + ")" : c.Default));
            RecordDefault(t, c);
        }
        else if ((m = Rx(action, @"^ADD\s+(.+)$")).Success)
            foreach (var part in SplitTop(m.Groups[1].Value, ',').Select(p => p.Trim()).Where(p => p.Length > 0))
            {
                var c = ColDef.Parse(Tokens(part));
                if (HasColumn(t, c.Name))
                    throw new SqlError(2705, $"Column names in each table must be unique. Column name '{c.Name}' in table '{t}' is specified more than once.");
                if (c.DefaultIsCall)
                {
                    // SQLite adds no column with a non-constant default: fill the rows with its value now, then keep the expression.
                    object now = Query("SELECT " + c.Default)[0][0];
                    Query($"ALTER TABLE {Q(t)} ADD COLUMN {c.Sql(Literal(now))}");
                    EditColumn(t, c.Name, _ => c.Sql(c.Default));
                }
                else Query($"ALTER TABLE {Q(t)} ADD COLUMN {c.Sql(c.Default)}");
                RecordDefault(t, c);
            }
        else if ((m = Rx(action, @"^ALTER\s+COLUMN\s+(.+)$")).Success)
        {
            var c = ColDef.Parse(Tokens(m.Groups[1].Value));
            if (!HasColumn(t, c.Name))
                throw new SqlError(4924, $"ALTER TABLE ALTER COLUMN failed because column '{c.Name}' does not exist in table '{t}'.");
            EditColumn(t, c.Name, e => c.Sql(DefaultOf(e)));
        }
        else if ((m = Rx(action, @"^DROP\s+COLUMN\s+(.+)$")).Success)
            foreach (var col in SplitTop(m.Groups[1].Value, ',').Select(Unq))
            {
                if (!HasColumn(t, col))
                    throw new SqlError(4924, $"ALTER TABLE DROP COLUMN failed because column '{col}' does not exist in table '{t}'.");
                if (DefaultName(t, col) is string dep)
                    throw new SqlError(5074, $"The object '{dep}' is dependent on column '{col}'.")
                        .Then(4922, $"ALTER TABLE DROP COLUMN {col} failed because one or more objects access this column.");
                Query($"ALTER TABLE {Q(t)} DROP COLUMN {Q(col)}");
            }
        else if ((m = Rx(action, $@"^DROP\s+(?:CONSTRAINT\s+)?({Id})$")).Success) // without COLUMN, SQL Server drops a constraint
        {
            string name = Unq(m.Groups[1].Value);
            // Only default constraints are recorded, so dropping a primary key, unique, check or
            // foreign key constraint by name fails with 3728 here, though SQL Server drops it.
            var row = Query($"SELECT col FROM {Defaults} WHERE tbl=? AND name=?", null, t, name);
            if (row.Count == 0)
                throw new SqlError(3728, $"'{name}' is not a constraint.").Then(3727, "Could not drop constraint. See previous errors.");
            EditColumn(t, (string)row[0][0], e => DefaultOf(e) is string d ? e[..^(d.Length + 9)] : e);
            Query($"DELETE FROM {Defaults} WHERE tbl=? AND name=?", null, t, name);
        }
        else throw new SqlError(102, $"Incorrect syntax near '{Tokens(action).FirstOrDefault()}'.", 15);
    }

    // ---------------------------------------------------------------- statements

    /// <summary>Runs a batch (or the text of sp_executesql), writing result sets and DONE tokens to w.</summary>
    public void Run(string text, Dictionary<string, Param> pars, TdsWriter w, int doneToken)
    {
        ScopeIdentity = null; // every batch / sp_executesql call is a scope of its own
        // Statements are split only at top-level semicolons here; SQL Server also runs statements
        // that simply follow one another without one.
        foreach (var s in SplitTop(StripComments(text), ';').Select(x => x.Trim()).Where(x => x.Length > 0))
            Statement(s, pars, w, doneToken);
    }

    /// <summary>DONE / DONEINPROC; curCmd tells SqlClient whether the count is rows affected (not SELECT, 0xC1).</summary>
    void Done(TdsWriter w, int token, long? count, int curCmd = 0) =>
        w.Done(token, 0x01 | (count != null && !NoCount ? 0x10 : 0), count ?? 0, curCmd);

    void Statement(string s, Dictionary<string, Param> pars, TdsWriter w, int tok)
    {
        Match m;
        if ((m = Rx(s, $@"^CREATE\s+TABLE\s+({Qn})\s*\((.*)\)$")).Success) CreateTable(Name(m.Groups[1].Value), m.Groups[2].Value);
        else if ((m = Rx(s, $@"^CREATE\s+DATABASE\s+({Id})$")).Success) CreateDatabase(Unq(m.Groups[1].Value));
        else if ((m = Rx(s, $@"^USE\s+({Id})$")).Success)
        {
            string was = DbName;
            Use(Unq(m.Groups[1].Value), false);
            w.EnvChange(1, DbName, was);
        }
        else if ((m = Rx(s, $@"^ALTER\s+TABLE\s+({Qn})\s+(.+)$")).Success) AlterTable(Name(m.Groups[1].Value), m.Groups[2].Value.Trim());
        else if ((m = Rx(s, $@"^DROP\s+TABLE\s+({Qn})$")).Success)
        {
            string t = Name(m.Groups[1].Value);
            if (!TableExists(t)) throw new SqlError(3701, $"Cannot drop the table '{t}', because it does not exist or you do not have permission.", 11);
            Query($"DROP TABLE {Q(t)}");
            Query($"DELETE FROM {Defaults} WHERE tbl=?", null, t);
        }
        else if ((m = Rx(s, $@"^TRUNCATE\s+TABLE\s+({Qn})$")).Success)
        {
            string t = Name(m.Groups[1].Value);
            if (!TableExists(t)) throw new SqlError(4701, $"Cannot find the object \"{t}\" because it does not exist or you do not have permissions.");
            Query($"DELETE FROM {Q(t)}");
            // The identity restarts at 1 here even when the column was declared with another seed;
            // SQL Server restarts it at the declared seed.
            if (TableExists("sqlite_sequence")) Query("DELETE FROM sqlite_sequence WHERE name=? COLLATE NOCASE", null, t); // identity restarts
        }
        else if ((m = Rx(s, @"^DBCC\s+CHECKDB\s*\(\s*'((?:[^']|'')*)'\s*(?:,\s*(\w+)\s*)?\)$")).Success)
        {
            string db = m.Groups[1].Value.Replace("''", "'");
            if (!string.Equals(db, DbName, StringComparison.OrdinalIgnoreCase) && !File.Exists(FileOf(db) ?? ""))
                throw new SqlError(2520, $"Could not find database '{db}'. The database either does not exist, or was dropped before a statement tried to use it. Verify if the database exists by querying the sys.databases catalog view.");
            // Any second argument, NOINDEX too, is taken as a repair option and needs single-user
            // mode; in SQL Server only the REPAIR options need it.
            if (m.Groups[2].Success)
            {
                lock (SingleUser)
                    if (!SingleUser.Contains(db)) throw new SqlError(7919, "Repair statement not processed. Database needs to be in single user mode.");
                Query("REINDEX"); // the repair SQLite has: rebuild every index from its table
            }
            // The check always runs on the current connection's database, whichever database the
            // statement names.
            var bad = Query("PRAGMA integrity_check").Select(r => (string)r[0]).Where(x => x != "ok").ToList();
            if (bad.Count > 0)
            {
                var e = new SqlError(8939, "Table error: " + bad[0]);
                foreach (var b in bad.Skip(1)) e.Then(8939, "Table error: " + b);
                throw e.Then(8989, $"CHECKDB found 0 allocation errors and {bad.Count} consistency errors in database '{db}'.");
            }
            w.Message(0xAB, 8989, 0, $"CHECKDB found 0 allocation errors and {bad.Count} consistency errors in database '{db}'.", "");
            w.Message(0xAB, 2528, 0, "DBCC execution completed. If DBCC printed error messages, contact your system administrator.", "");
        }
        else if ((m = Rx(s, $@"^ALTER\s+DATABASE\s+({Id})\s+SET\s+(SINGLE_USER|MULTI_USER)\b.*$")).Success)
        {
            string db = Unq(m.Groups[1].Value);
            if (!File.Exists(FileOf(db) ?? ""))
                throw new SqlError(5011, $"User does not have permission to alter database '{db}', the database does not exist, or the database is not in a state that allows access checks.", 14);
            // SINGLE_USER only marks the name for the CHECKDB repair check; other connections can
            // still open the database, unlike SQL Server.
            lock (SingleUser)
                if (m.Groups[2].Value.ToUpperInvariant() == "SINGLE_USER") SingleUser.Add(db); else SingleUser.Remove(db);
        }
        else if ((m = Rx(s, @"^SET\s+(@\w+)\s*=\s*(.+)$")).Success)
        {
            if (!pars.TryGetValue(m.Groups[1].Value, out var p)) throw new SqlError(137, $"Must declare the scalar variable \"{m.Groups[1].Value}\".", 15);
            p.Value = Query("SELECT " + Rewrite(m.Groups[2].Value, pars), pars)[0][0];
        }
        else if ((m = Rx(s, @"^SET\s+NOCOUNT\s+(ON|OFF)$")).Success) NoCount = m.Groups[1].Value.ToUpperInvariant() == "ON";
        else if (Rx(s, @"^SET\s").Success) { } // session options SQLite has no counterpart for
        else { Dml(s, pars, w, tok); return; }
        Done(w, tok, null);
    }

    /// <summary>The T-SQL that SQLite reads differently, rewritten.</summary>
    string Rewrite(string s, Dictionary<string, Param> pars)
    {
        s = Regex.Replace(s, @"\[?\bINFORMATION_SCHEMA\b\]?\s*\.\s*\[?\bTABLES\b\]?", "INFORMATION_SCHEMA_TABLES", RxO);
        s = Regex.Replace(s, @"\bCONVERT\s*\(\s*DATETIME\s*,", "CONVERT_DATETIME(", RxO);
        // datetime - datetime is a number of days in T-SQL
        s = Regex.Replace(s, @"\(\s*(@\w+)\s*-\s*(\[[^\]]+\]|[A-Za-z_][\w.]*)\s*\)", m =>
            pars != null && pars.TryGetValue(m.Groups[1].Value, out var p) && p.Value is DateTime
                ? $"(julianday({m.Groups[1].Value}) - julianday({m.Groups[2].Value}))" : m.Value);
        Match u = Rx(s, $@"^UPDATE\s+({Qn})\s+(SET\s.*?)\s+FROM\s+({Qn})\s+(WHERE\s.*)$");
        if (u.Success && string.Equals(Name(u.Groups[1].Value), Name(u.Groups[3].Value), StringComparison.OrdinalIgnoreCase))
            s = $"UPDATE {u.Groups[1].Value} {u.Groups[2].Value} {u.Groups[4].Value}"; // UPDATE t ... FROM t: the FROM names the target itself
        Match ins = Rx(s, $@"^INSERT\s+(?:INTO\s+)?({Qn})\s+(VALUES\b.*)$");
        if (ins.Success && Identity(Name(ins.Groups[1].Value)) is string id)
        {
            // a positional INSERT skips the IDENTITY column
            var cols = Columns(Name(ins.Groups[1].Value)).Select(r => (string)r[0]).Where(c => c != id).Select(Q);
            s = $"INSERT INTO {ins.Groups[1].Value} ({string.Join(", ", cols)}) {ins.Groups[2].Value}";
        }
        return s;
    }

    void Dml(string s, Dictionary<string, Param> pars, TdsWriter w, int tok)
    {
        string first = Tokens(s).FirstOrDefault()?.ToUpperInvariant();
        bool counts = first is "INSERT" or "UPDATE" or "DELETE";
        s = Rewrite(s, pars);
        Exec(s, pars, null, (st, rows) =>
        {
            int n = raw.sqlite3_column_count(st);
            if (n == 0) { Done(w, tok, counts ? raw.sqlite3_changes(H) : null, first switch { "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 }); return; }
            var items = SelectItems(s);
            var cols = new List<(string, TdsType)>();
            for (int i = 0; i < n; i++)
            {
                string name = raw.sqlite3_column_name(st, i).utf8_to_string();
                var type = TdsType.FromDecl(raw.sqlite3_column_decltype(st, i).utf8_to_string());
                if (type == null)
                {
                    var item = items != null && items.Count == n ? items[i] : null;
                    type = item != null && item.Any(x => x.ToUpperInvariant() is "SCOPE_IDENTITY" or "@@IDENTITY")
                        ? TdsType.Numeric(38, 0) : TdsType.Infer(rows.Select(r => r[i]));
                    bool named = item != null && (item.Count == 1 ? Regex.IsMatch(item[0], @"^[\[""A-Za-z_]") : Regex.IsMatch(item[^1], @"^[\[""A-Za-z_]"));
                    if (item != null && !named) name = ""; // an expression without alias has no column name
                }
                cols.Add((name, type));
            }
            var values = rows.Select(r => r.Select((v, i) => Conv.Coerce(v, cols[i].Item2)).ToArray()).ToList();
            w.ColMetadata(cols);
            foreach (var r in values) { w.B(0xD1); for (int i = 0; i < n; i++) w.Value(cols[i].Item2, r[i]); }
            Done(w, tok, rows.Count, 0xC1);
        });
        if (first == "INSERT" && Rx(s, $@"^INSERT\s+(?:INTO\s+)?({Qn})") is { Success: true } t && Identity(Name(t.Groups[1].Value)) != null)
            ScopeIdentity = raw.sqlite3_last_insert_rowid(H);
    }

    /// <summary>The token lists of the first SELECT's items, or null where a * makes the columns unknown.</summary>
    static List<List<string>> SelectItems(string sql)
    {
        var tok = Tokens(sql);
        int i = tok.FindIndex(x => x.ToUpperInvariant() == "SELECT");
        if (i < 0) return null;
        var items = new List<List<string>> { new() };
        for (i++; i < tok.Count; i++)
        {
            string u = tok[i].ToUpperInvariant();
            if (u is "FROM" or "WHERE" or "ORDER" or "GROUP" or "UNION" or "HAVING" or "INTO") break;
            if (u is "DISTINCT" or "ALL" && items.Count == 1 && items[0].Count == 0) continue;
            if (u == ",") items.Add(new());
            else items[^1].Add(tok[i]);
        }
        return items.Any(it => it.Count > 0 && it[^1].EndsWith('*')) ? null : items;
    }
}
