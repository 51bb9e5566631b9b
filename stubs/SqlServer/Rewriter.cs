// Stand-in for SQL Server over MariaDB: rewrites T-SQL text (a range of the parser's tokens) into
// MariaDB SQL: [names] and db..t / db.dbo.t, N'..', TOP n, table hints, OPTION (...), + on strings,
// SELECT @x = ..., the functions the code uses, the types, and SQL Server's catalogue names.
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

public sealed class Rewriter
{
    readonly IList<TSqlParserToken> t;
    readonly Session s;
    public Rewriter(IList<TSqlParserToken> tokens, Session session) { t = tokens; s = session; }

    static readonly HashSet<string> Hints = new(StringComparer.OrdinalIgnoreCase)
    { "NOLOCK", "UPDLOCK", "ROWLOCK", "HOLDLOCK", "READPAST", "TABLOCK", "TABLOCKX", "XLOCK", "PAGLOCK", "READUNCOMMITTED", "READCOMMITTED", "SERIALIZABLE", "REPEATABLEREAD", "NOWAIT", "INDEX", "NOEXPAND", "FORCESEEK" };

    bool Sig(int i) => t[i].TokenType is not (TSqlTokenType.WhiteSpace or TSqlTokenType.SingleLineComment or TSqlTokenType.MultilineComment or TSqlTokenType.EndOfFile);
    int Next(int i, int end) { for (i++; i < end && !Sig(i); i++) ; return i; }
    int Prev(int i, int start) { for (i--; i >= start && !Sig(i); i--) ; return i; }
    TSqlTokenType Type(int i, int end) => i < end && i >= 0 ? t[i].TokenType : TSqlTokenType.EndOfFile;
    bool IsName(int i, int end) => Type(i, end) is TSqlTokenType.Identifier or TSqlTokenType.QuotedIdentifier;
    public static string Q(string name) => "`" + name.Replace("`", "``") + "`";
    public static string Lit(string v) => v == null ? "NULL" : "'" + v.Replace("\\", "\\\\").Replace("'", "''") + "'";
    static bool IsWord(char c) => char.IsLetterOrDigit(c) || c is '_' or '`' or '@' or '\'';
    static bool IsString(TSqlTokenType k) => k is TSqlTokenType.AsciiStringLiteral or TSqlTokenType.UnicodeStringLiteral;

    public string Unquote(int i)
    {
        string x = t[i].Text;
        if (t[i].TokenType == TSqlTokenType.QuotedIdentifier)
            x = x[0] == '[' ? x[1..^1].Replace("]]", "]") : x[1..^1].Replace("\"\"", "\"");
        return x;
    }

    int Match(int open, int end)
    {
        int depth = 0;
        for (int i = open; i < end; i++)
        {
            if (t[i].TokenType == TSqlTokenType.LeftParenthesis) depth++;
            else if (t[i].TokenType == TSqlTokenType.RightParenthesis && --depth == 0) return i;
        }
        return end - 1;
    }

    List<(int a, int b)> Args(int open, int close)
    {
        var l = new List<(int, int)>();
        int depth = 0, st = open + 1;
        for (int i = open + 1; i < close; i++)
        {
            var k = t[i].TokenType;
            if (k == TSqlTokenType.LeftParenthesis) depth++;
            else if (k == TSqlTokenType.RightParenthesis) depth--;
            else if (k == TSqlTokenType.Comma && depth == 0) { l.Add((st, i)); st = i + 1; }
        }
        if (Next(st - 1, close) < close) l.Add((st, close));
        return l;
    }

    public string Text(TSqlFragment f) => f == null ? "" : Text(f.FirstTokenIndex, f.LastTokenIndex + 1);

    public string Text(int start, int end)
    {
        var sb = new StringBuilder();
        string limit = null;
        bool ws = false;
        void Emit(string x)
        {
            if (sb.Length > 0 && x.Length > 0 && sb[^1] != ' ' && (ws || IsWord(sb[^1]) && IsWord(x[0]))) sb.Append(' ');
            sb.Append(x); ws = false;
        }
        for (int i = start; i < end; i++)
        {
            if (!Sig(i)) { ws = true; continue; }
            var k = t[i].TokenType;
            int nx = Next(i, end);
            switch (k)
            {
                case TSqlTokenType.Semicolon: continue;
                case TSqlTokenType.LeftParenthesis:
                    {
                        int close = Match(i, end);
                        int first = Next(i, close);
                        if (first < close && IsName(first, close) && Hints.Contains(Unquote(first)) && (IsName(Prev(i, start), end) || Type(Prev(i, start), end) == TSqlTokenType.With))
                        { i = close; continue; }
                        Emit("(" + Text(i + 1, close) + ")");
                        i = close;
                        continue;
                    }
                case TSqlTokenType.With when Type(nx, end) == TSqlTokenType.LeftParenthesis && IsName(Next(nx, end), end) && Hints.Contains(Unquote(Next(nx, end))):
                    i = Match(nx, end); continue;
                case TSqlTokenType.With when Type(nx, end) == TSqlTokenType.Values:
                    i = nx; continue;
                case TSqlTokenType.Option when Type(nx, end) == TSqlTokenType.LeftParenthesis:
                    i = Match(nx, end); continue;
                case TSqlTokenType.Top:
                    if (Type(nx, end) == TSqlTokenType.LeftParenthesis) { int c = Match(nx, end); limit = Text(nx + 1, c); i = c; }
                    else { limit = t[nx].Text; i = nx; }
                    continue;
                case TSqlTokenType.UnicodeStringLiteral or TSqlTokenType.AsciiStringLiteral: // MariaDB reads \ as an escape
                    Emit((k == TSqlTokenType.UnicodeStringLiteral ? t[i].Text[1..] : t[i].Text).Replace("\\", "\\\\")); continue;
                case TSqlTokenType.Plus:
                    Emit(IsString(Type(Prev(i, start), end)) || IsString(Type(nx, end)) ? "||" : "+"); continue;
                case TSqlTokenType.Variable:
                    {
                        string v = t[i].Text;
                        if (v.StartsWith("@@")) { Emit(Global(v[2..].ToUpperInvariant())); continue; }
                        var pk = Type(Prev(i, start), end);
                        if (Type(nx, end) == TSqlTokenType.EqualsSign && pk is TSqlTokenType.Select or TSqlTokenType.Comma)
                        { Emit(v + " :="); i = nx; continue; }
                        Emit(v); continue;
                    }
                case TSqlTokenType.Identifier or TSqlTokenType.QuotedIdentifier:
                    i = Name(i, start, end, Emit); continue;
                case TSqlTokenType.Convert or TSqlTokenType.Coalesce or TSqlTokenType.NullIf or TSqlTokenType.CurrentTimestamp or TSqlTokenType.CurrentUser
                     or TSqlTokenType.SessionUser or TSqlTokenType.SystemUser or TSqlTokenType.User or TSqlTokenType.Left or TSqlTokenType.Right:
                    if (Type(nx, end) == TSqlTokenType.LeftParenthesis) { i = Func(t[i].Text.ToUpperInvariant(), nx, end, Emit); continue; }
                    if (k == TSqlTokenType.CurrentTimestamp) { Emit("NOW(3)"); continue; }
                    if (k is TSqlTokenType.CurrentUser or TSqlTokenType.SessionUser or TSqlTokenType.SystemUser or TSqlTokenType.User) { Emit(Lit(s.User)); continue; }
                    break;
            }
            Emit(t[i].Text);
        }
        if (limit != null) { ws = true; Emit("LIMIT " + limit); }
        return sb.ToString();
    }

    string Global(string v) => v switch
    {
        "ROWCOUNT" => "ROW_COUNT()",
        "IDENTITY" => "LAST_INSERT_ID()",
        "SPID" => s.Spid.ToString(),
        "TRANCOUNT" => s.Tx != null ? "1" : "0",
        "ERROR" => "0",
        "SERVERNAME" => Lit(Program.Settings.ServerName),
        "VERSION" => Lit("Microsoft SQL Server " + Program.Settings.ProductVersion + " " + Program.Settings.Edition),
        _ => "NULL",
    };

    /// <summary>A (possibly dotted) name starting at i; returns the index of its last token.</summary>
    int Name(int i, int start, int end, Action<string> emit)
    {
        var parts = new List<string> { Unquote(i) };
        int last = i;
        while (true)
        {
            int d = Next(last, end);
            if (Type(d, end) != TSqlTokenType.Dot) break;
            int n = Next(d, end);
            if (Type(n, end) == TSqlTokenType.Dot) { parts.Add(""); last = d; continue; }
            if (!IsName(n, end)) break;
            parts.Add(Unquote(n)); last = n;
        }
        int nx = Next(last, end);
        if (parts.Count == 1 && Type(nx, end) == TSqlTokenType.LeftParenthesis)
            return Func(parts[0].ToUpperInvariant(), nx, end, emit);
        if (parts.Count == 4) parts.RemoveAt(0);
        string db = null, key = null;
        if (parts.Count == 3)
        {
            db = parts[0];
            key = (parts[1] is "" || parts[1].Equals("dbo", StringComparison.OrdinalIgnoreCase) ? parts[2] : parts[1] + "." + parts[2]).ToLowerInvariant();
            parts.RemoveAt(1);
        }
        if (parts.Count == 2 && parts[0].Equals("dbo", StringComparison.OrdinalIgnoreCase)) parts.RemoveAt(0);
        var pv = Type(Prev(i, start), end);
        key ??= parts.Count == 1 ? parts[0].ToLowerInvariant() : parts.Count == 2 ? (parts[0] + "." + parts[1]).ToLowerInvariant() : null;
        if (key != null && pv is TSqlTokenType.From or TSqlTokenType.Join or TSqlTokenType.Comma or TSqlTokenType.Exists && CatalogView(key, db) is string view)
        {
            bool alias = IsName(nx, end) && Type(nx, end) != TSqlTokenType.Identifier || Type(nx, end) == TSqlTokenType.As ||
                         Type(nx, end) == TSqlTokenType.Identifier && !Hints.Contains(t[nx].Text) && !t[nx].Text.Equals("LIMIT", StringComparison.OrdinalIgnoreCase);
            emit("(" + view + ")" + (alias ? "" : " AS " + Q(key.Contains('.') ? key[(key.IndexOf('.') + 1)..] : key)));
            return last;
        }
        emit(string.Join(".", parts.Where(p => p != "").Select(p => t[i].TokenType == TSqlTokenType.QuotedIdentifier || parts.Count > 1 || NeedsQuote(p) ? Q(p) : p)));
        return last;
    }

    static readonly HashSet<string> MariaReserved = new(StringComparer.OrdinalIgnoreCase)
    { "RANGE", "DIV", "MOD", "INTERVAL", "LIMIT", "SEPARATOR", "REGEXP", "RLIKE", "SIGNAL", "USAGE", "CONDITION", "LEAVE", "LOOP", "ITERATE", "REPEAT", "READS", "RELEASE", "REQUIRE", "SCHEMA", "SCHEMAS", "ROWS", "RANK", "LAG", "LEAD", "STARTING", "OPTIMIZE", "SPATIAL", "ZEROFILL", "XOR", "ACCESSIBLE", "CHANGE", "DATABASES", "DUAL", "FIELDS", "INFILE", "KEYS", "LINES", "LOAD", "LOCK", "LONG", "OUTFILE", "RETURNING", "SQL", "SSL", "UNDO", "UNSIGNED", "USE", "UTC_DATE", "VARCHARACTER", "WHILE", "WRITE", "YEAR_MONTH" };
    static bool NeedsQuote(string p) => MariaReserved.Contains(p) || p.Any(ch => !(char.IsLetterOrDigit(ch) || ch == '_' || ch == '$'));

    /// <summary>A derived table answering one of SQL Server's catalogue names, or null.</summary>
    string CatalogView(string key, string db)
    {
        string D = db == null ? "DATABASE()" : Lit(db);
        string C = Catalog.Db;
        string tid = string.Format(Catalog.TableIdSql, "TABLE_NAME");
        return key switch
        {
            "sysdatabases" or "sys.databases" => $"SELECT * FROM {C}.sysdatabases",
            "sysprocesses" or "sys.sysprocesses" => $"SELECT * FROM {C}.sysprocesses",
            "sys.tables" or "sys.objects" or "sysobjects" => $"SELECT TABLE_NAME AS name, {tid} AS object_id, {tid} AS id, 'U' AS type, 'U' AS xtype, 'USER_TABLE' AS type_desc, 1 AS schema_id FROM information_schema.TABLES WHERE TABLE_SCHEMA = {D} AND TABLE_TYPE = 'BASE TABLE'" +
                (key == "sys.tables" ? "" : $" UNION ALL SELECT o.name, {string.Format(Catalog.TableIdSql, "CONCAT('c:', o.name)")}, {string.Format(Catalog.TableIdSql, "CONCAT('c:', o.name)")}, o.type, o.type, o.type, 1 FROM {C}.objects o WHERE o.db = LOWER({D}) AND o.type NOT IN ('CP', 'DI')"),
            "sys.columns" or "syscolumns" => $"SELECT COLUMN_NAME AS name, {tid} AS object_id, {tid} AS id, ORDINAL_POSITION AS column_id, IS_NULLABLE = 'YES' AS is_nullable, EXTRA LIKE '%auto_increment%' AS is_identity FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = {D}",
            "sys.indexes" => $"SELECT DISTINCT {tid} AS object_id, INDEX_NAME AS name, NON_UNIQUE = 0 AS is_unique, INDEX_NAME = 'PRIMARY' AS is_primary_key, 2 AS type FROM information_schema.STATISTICS WHERE TABLE_SCHEMA = {D}",
            "sys.key_constraints" => $"SELECT COALESCE((SELECT o.name FROM {C}.objects o WHERE o.db = LOWER(k.TABLE_SCHEMA) AND o.tbl = LOWER(k.TABLE_NAME) AND o.type = 'PK' LIMIT 1), CONCAT('PK__', k.TABLE_NAME)) AS name, " +
                $"{string.Format(Catalog.TableIdSql, "k.TABLE_NAME")} AS parent_object_id, 'PK' AS type, 'PRIMARY_KEY_CONSTRAINT' AS type_desc FROM information_schema.TABLE_CONSTRAINTS k WHERE k.TABLE_SCHEMA = {D} AND k.CONSTRAINT_TYPE = 'PRIMARY KEY'" +
                $" UNION ALL SELECT o.name, {string.Format(Catalog.TableIdSql, "o.tbl")}, o.type, 'UNIQUE_CONSTRAINT' FROM {C}.objects o WHERE o.db = LOWER({D}) AND o.type = 'UQ'",
            "sys.foreign_keys" or "sys.default_constraints" or "sys.check_constraints" =>
                $"SELECT o.name, {string.Format(Catalog.TableIdSql, "CONCAT('c:', o.name)")} AS object_id, {string.Format(Catalog.TableIdSql, "o.tbl")} AS parent_object_id, o.type, o.expr AS definition FROM {C}.objects o WHERE o.db = LOWER({D}) AND o.type = '{(key == "sys.foreign_keys" ? "F" : key == "sys.check_constraints" ? "C" : "D")}'",
            "information_schema.columns" => $"SELECT c.TABLE_SCHEMA AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, c.TABLE_NAME, c.COLUMN_NAME, c.ORDINAL_POSITION, " +
                $"(SELECT o.expr FROM {C}.objects o WHERE o.db = LOWER(c.TABLE_SCHEMA) AND o.tbl = LOWER(c.TABLE_NAME) AND o.col = c.COLUMN_NAME AND o.type = 'D' LIMIT 1) AS COLUMN_DEFAULT, " +
                $"c.IS_NULLABLE, c.DATA_TYPE, c.CHARACTER_MAXIMUM_LENGTH, c.NUMERIC_PRECISION, c.NUMERIC_SCALE FROM information_schema.COLUMNS c WHERE c.TABLE_SCHEMA = {D}",
            "information_schema.tables" => $"SELECT TABLE_SCHEMA AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, TABLE_NAME, IF(TABLE_TYPE = 'VIEW', 'VIEW', 'BASE TABLE') AS TABLE_TYPE FROM information_schema.TABLES WHERE TABLE_SCHEMA = {D}",
            "sys.database_files" or "sysfiles" => $"SELECT {D} AS name, CAST(CEIL(GREATEST(COALESCE(SUM(DATA_LENGTH + INDEX_LENGTH), 0), 8388608) / 8192) AS SIGNED) AS size, 1 AS file_id, 0 AS type FROM information_schema.TABLES WHERE TABLE_SCHEMA = {D}" +
                $" UNION ALL SELECT CONCAT({D}, '_log'), 128, 2, 1",
            _ => null,
        };
    }

    /// <summary>A function call: name, then its parentheses at open; returns the index of the closing one.</summary>
    int Func(string name, int open, int end, Action<string> emit)
    {
        int close = Match(open, end);
        var a = Args(open, close);
        string A(int n) => n < a.Count ? Text(a[n].a, a[n].b) : "NULL";
        string all = string.Join(", ", a.Select(x => Text(x.a, x.b)));
        emit(name switch
        {
            "GETDATE" or "SYSDATETIME" or "CURRENT_TIMESTAMP" => "NOW(3)",
            "GETUTCDATE" or "SYSUTCDATETIME" => "UTC_TIMESTAMP(3)",
            "ISNULL" => $"IFNULL({all})",
            "LEN" => $"CHAR_LENGTH(RTRIM({A(0)}))",
            "DATALENGTH" => $"LENGTH({A(0)})",
            "CHARINDEX" => $"LOCATE({all})",
            "REPLICATE" => $"REPEAT({all})",
            "NEWID" => "UUID()",
            "HOST_NAME" => Lit(s.Host),
            "APP_NAME" => Lit(s.App),
            "SUSER_SNAME" or "SUSER_NAME" or "USER_NAME" or "CURRENT_USER" or "SYSTEM_USER" => Lit(s.User),
            "DB_NAME" => a.Count == 0 ? "DATABASE()" : $"(SELECT name FROM {Catalog.Db}.sysdatabases WHERE dbid = {A(0)})",
            "DB_ID" => $"{Catalog.Db}.db_id({(a.Count == 0 ? "DATABASE()" : A(0))})",
            "OBJECT_ID" => $"{Catalog.Db}.object_id(DATABASE(), {A(0)}, {A(1)})",
            "SERVERPROPERTY" => $"{Catalog.Db}.serverproperty({A(0)})",
            "DATABASEPROPERTY" or "DATABASEPROPERTYEX" => $"{Catalog.Db}.databaseproperty({A(0)}, {A(1)})",
            "SCOPE_IDENTITY" or "IDENT_CURRENT" => "LAST_INSERT_ID()",
            "CONVERT" or "TRY_CONVERT" => $"CAST({A(1)} AS {CastType(a[0].a, a[0].b)})",
            "CAST" or "TRY_CAST" => Cast(open, close),
            "DATEADD" => $"DATE_ADD({A(2)}, INTERVAL {A(1)} {Part(a[0].a, a[0].b)})",
            "DATEDIFF" => $"TIMESTAMPDIFF({Part(a[0].a, a[0].b)}, {A(1)}, {A(2)})",
            "DATEPART" => $"EXTRACT({Part(a[0].a, a[0].b)} FROM {A(1)})",
            "SPACE" or "UPPER" or "LOWER" or "RTRIM" or "LTRIM" or "SUBSTRING" or "REPLACE" or "YEAR" or "MONTH" or "DAY" or "ABS" or "ROUND" or "FLOOR"
                or "CEILING" or "COUNT" or "MAX" or "MIN" or "SUM" or "AVG" or "LEFT" or "RIGHT" or "COALESCE" or "NULLIF" or "POWER" or "SIGN" or "REVERSE" or "ASCII" or "CHAR" or "EXISTS"
                => $"{name}({all})",
            _ => $"{(t[open - 1].TokenType == TSqlTokenType.QuotedIdentifier ? Q(name) : name)}({all})",
        });
        return close;
    }

    string Cast(int open, int close)
    {
        int depth = 0;
        for (int i = open + 1; i < close; i++)
        {
            var k = t[i].TokenType;
            if (k == TSqlTokenType.LeftParenthesis) depth++;
            else if (k == TSqlTokenType.RightParenthesis) depth--;
            else if (k == TSqlTokenType.As && depth == 0) return $"CAST({Text(open + 1, i)} AS {CastType(i + 1, close)})";
        }
        return $"CAST({Text(open + 1, close)})";
    }

    string Part(int a, int b)
    {
        string p = Text(a, b).Trim('`').ToLowerInvariant();
        return p switch
        {
            "yy" or "yyyy" or "year" => "YEAR", "mm" or "m" or "month" => "MONTH", "dd" or "d" or "day" or "dy" or "y" or "dayofyear" => "DAY",
            "hh" or "hour" => "HOUR", "mi" or "n" or "minute" => "MINUTE", "ss" or "s" or "second" => "SECOND", "ms" or "millisecond" => "MICROSECOND",
            "wk" or "ww" or "week" => "WEEK", "qq" or "q" or "quarter" => "QUARTER", _ => p.ToUpperInvariant(),
        };
    }

    /// <summary>The type name and its arguments (in parentheses) in tokens a..b.</summary>
    public (string name, List<string> args) TypeOf(int a, int b)
    {
        int i = Next(a - 1, b);
        string name = Unquote(i).ToLowerInvariant();
        var args = new List<string>();
        int p = Next(i, b);
        if (Type(p, b) == TSqlTokenType.LeftParenthesis)
        {
            int c = Match(p, b);
            foreach (var (x, y) in Args(p, c)) args.Add(string.Concat(Enumerable.Range(x, y - x).Where(Sig).Select(j => t[j].Text)).ToLowerInvariant());
        }
        return (name, args);
    }

    string CastType(int a, int b)
    {
        var (n, args) = TypeOf(a, b);
        string len = args.Count > 0 && args[0] != "max" ? "(" + args[0] + ")" : "";
        return n switch
        {
            "int" or "integer" or "smallint" or "tinyint" or "bigint" => "SIGNED",
            "bit" => "UNSIGNED",
            "decimal" or "numeric" => $"DECIMAL({(args.Count > 0 ? args[0] : "18")},{(args.Count > 1 ? args[1] : "0")})",
            "money" => "DECIMAL(19,4)", "smallmoney" => "DECIMAL(10,4)",
            "float" => "DOUBLE", "real" => "FLOAT",
            "datetime" or "smalldatetime" or "datetime2" => "DATETIME(3)",
            "date" => "DATE", "time" => "TIME(3)",
            "varbinary" or "binary" or "image" => "BINARY",
            "uniqueidentifier" => "CHAR(36)",
            _ => "CHAR" + len,
        };
    }

    /// <summary>The MariaDB column type for a T-SQL column type in tokens a..b.</summary>
    public string ColumnType(int a, int b, bool identity)
    {
        var (n, args) = TypeOf(a, b);
        string A(int i, string def) => args.Count > i ? args[i] : def;
        bool max = args.Count > 0 && args[0] == "max";
        if (identity) return n is "int" or "integer" ? "INT" : n == "smallint" ? "SMALLINT" : "BIGINT";
        return n switch
        {
            "bit" => "TINYINT(1)",
            "tinyint" => "TINYINT UNSIGNED",
            "smallint" or "int" or "bigint" => n.ToUpperInvariant(),
            "integer" => "INT",
            "decimal" or "numeric" or "dec" => $"DECIMAL({A(0, "18")},{A(1, "0")})",
            "money" => "DECIMAL(19,4)", "smallmoney" => "DECIMAL(10,4)",
            "float" => "DOUBLE", "real" => "FLOAT",
            "datetime" or "datetime2" or "smalldatetime" => "DATETIME(3)",
            "date" => "DATE", "time" => "TIME(3)",
            "char" or "character" => int.Parse(A(0, "1")) > 255 ? $"VARCHAR({A(0, "1")}) CHARACTER SET latin1" : $"CHAR({A(0, "1")}) CHARACTER SET latin1",
            "nchar" => int.Parse(A(0, "1")) > 255 ? $"VARCHAR({A(0, "1")})" : $"CHAR({A(0, "1")})",
            "varchar" => max ? "LONGTEXT CHARACTER SET latin1" : $"VARCHAR({A(0, "1")}) CHARACTER SET latin1",
            "nvarchar" => max ? "LONGTEXT" : $"VARCHAR({A(0, "1")})",
            "text" => "LONGTEXT CHARACTER SET latin1", "ntext" or "xml" or "sql_variant" => "LONGTEXT",
            "image" => "LONGBLOB",
            "varbinary" => max ? "LONGBLOB" : $"VARBINARY({A(0, "1")})",
            "binary" => $"BINARY({A(0, "1")})",
            "uniqueidentifier" => "CHAR(36)",
            "timestamp" or "rowversion" => "BINARY(8)",
            _ => throw new SqlError(2715, $"Column, parameter, or variable #1: Cannot find data type {n}."),
        };
    }
}

/// <summary>An error the stand-in raises itself, with SQL Server's number.</summary>
public sealed class SqlError : Exception
{
    public readonly int Number; public readonly bool Abort;
    public SqlError(int number, string message, bool abort = false) : base(message) { Number = number; Abort = abort; }
}
