// Stand-in for SQL Server over MariaDB: runs one T-SQL batch or RPC of a session. The batch is parsed
// (ScriptDom) into statements; control flow (IF/BEGIN/END, DECLARE, EXEC, USE) and the DDL are
// handled here, everything else is rewritten (Rewriter.cs) and sent to MariaDB.
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using MySqlConnector;

namespace SqlServerStandIn;

public sealed class Executor
{
    readonly Session s;
    readonly TdsWriter w;
    Dictionary<string, object> pars = new(StringComparer.OrdinalIgnoreCase);
    bool inProc, anyError;
    int? handle;
    Rewriter rw;
    static string Server => Program.Settings.ServerName;

    public Executor(Session session, TdsWriter writer) { s = session; w = writer; }

    byte DoneToken => inProc ? (byte)0xFF : (byte)0xFD;

    public void Batch(string text, Dictionary<string, object> p)
    {
        RunText(text, p);
        w.Done(0xFD, 0, 0);
    }

    public void Rpc(TdsReader r)
    {
        inProc = true;
        while (r.More)
        {
            int n = r.U16();
            string name = n == 0xFFFF ? r.U16() switch { 10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare", int id => "procid " + id } : r.Chars(n);
            r.U16();
            var ps = new List<(string name, object value)>();
            while (r.More && r.Peek() is not (0x80 or 0xFF)) { var (pn, pv, _) = r.Param(); ps.Add((pn, pv)); }
            try { Proc(name, ps); }
            catch (Exception e) when (e is MySqlException or SqlError) { Error(e); }
            if (r.More) r.B();
        }
        w.ReturnStatus(anyError ? -6 : 0);
        if (handle != null) w.ReturnInt(handle.Value);
        w.Done(0xFE, 0, 0);
    }

    static readonly Regex OdbcCall = new(@"\{\s*CALL\s+([\w\[\]\.#@]+)\s*(?:\((.*?)\))?\s*\}", RegexOptions.IgnoreCase | RegexOptions.Singleline);

    void RunText(string text, Dictionary<string, object> p)
    {
        if (p != null) pars = new(p, StringComparer.OrdinalIgnoreCase);
        text = OdbcCall.Replace(text, m => "EXEC " + m.Groups[1].Value + " " + m.Groups[2].Value);
        var parser = new TSql160Parser(true);
        var frag = parser.Parse(new StringReader(text), out var errors);
        if (errors.Count > 0)
        {
            var e = errors[0];
            Error(new SqlError(102, e.Message.StartsWith("Incorrect syntax") ? e.Message : "Incorrect syntax near '" + Near(text, e.Offset) + "'.", true), e.Line);
            Console.WriteLine($"spid {s.Spid} parse error: {e.Message} <- {(text.Length > 300 ? text[..300] + "..." : text)}");
            return;
        }
        var outer = rw;
        rw = new Rewriter(frag.ScriptTokenStream, s);
        try
        {
            foreach (var b in ((TSqlScript)frag).Batches) // GO-separated batches: an aborted one ends only itself
                foreach (var st in b.Statements)
                    if (!Run(st)) break;
        }
        finally { rw = outer; }
    }

    static string Near(string text, int off)
    {
        var m = Regex.Match(text.Substring(Math.Min(off, text.Length)), @"^\s*(\S+)");
        return m.Success ? m.Groups[1].Value : "";
    }

    void Error(Exception e, int line = 1)
    {
        anyError = true;
        var (num, c0, msg) = e is SqlError se ? (se.Number, 16, se.Message) : Map((MySqlException)e); byte cls = (byte)c0;
        foreach (var part in msg.Split('\n'))
        {
            var m = Regex.Match(part, @"^#(\d+)#(.*)$");
            if (m.Success) w.Message(true, int.Parse(m.Groups[1].Value), cls, m.Groups[2].Value, Server, line);
            else w.Message(true, num, cls, part, Server, line);
        }
        w.Done(DoneToken, TdsWriter.DoneError | TdsWriter.DoneMore, 0);
    }

    static string Between(string msg, string before)
    {
        var m = Regex.Match(msg, Regex.Escape(before) + @"'([^']*)'");
        return m.Success ? m.Groups[1].Value : "";
    }

    static string Last(string dotted) => dotted.Contains('.') ? dotted[(dotted.LastIndexOf('.') + 1)..] : dotted;

    /// <summary>SQL Server's number, class and text for a MariaDB error.</summary>
    static (int, int, string) Map(MySqlException e)
    {
        string m = e.Message;
        return e.ErrorCode switch
        {
            MySqlErrorCode.DuplicateKeyEntry => Between(m, "for key ") is "PRIMARY" or ""
                ? (2627, 14, $"Violation of PRIMARY KEY constraint 'PK'. Cannot insert duplicate key in object. The duplicate key value is ({Between(m, "entry ")}).")
                : (2601, 14, $"Cannot insert duplicate key row in object with unique index '{Last(Between(m, "for key "))}'. The duplicate key value is ({Between(m, "entry ")})."),
            MySqlErrorCode.NoSuchTable => (208, 16, $"Invalid object name '{Last(Between(m, "Table "))}'."),
            MySqlErrorCode.TableExists => (2714, 16, $"There is already an object named '{Between(m, "Table ")}' in the database."),
            MySqlErrorCode.DuplicateFieldName => (2705, 16, $"Column names in each table must be unique. Column name '{Between(m, "column name ")}' is specified more than once."),
            MySqlErrorCode.DuplicateKeyName => (1913, 16, $"The operation failed because an index or statistics with name '{Between(m, "key name ")}' already exists."),
            MySqlErrorCode.BadFieldError => (207, 16, $"Invalid column name '{Last(Between(m, "column "))}'."),
            MySqlErrorCode.CannotDropFieldOrKey => (3701, 11, $"Cannot drop the index '{Between(m, "DROP ")}', because it does not exist or you do not have permission."),
            MySqlErrorCode.BadTable => (3701, 11, $"Cannot drop the table '{Last(Between(m, "table "))}', because it does not exist or you do not have permission."),
            MySqlErrorCode.DatabaseCreateExists => (1801, 16, $"Database '{Between(m, "database ")}' already exists. Choose a different database name."),
            MySqlErrorCode.DatabaseDropExists => (3701, 11, $"Cannot drop the database '{Between(m, "database ")}', because it does not exist or you do not have permission."),
            MySqlErrorCode.UnknownDatabase => (911, 16, $"Database '{Between(m, "database ")}' does not exist. Make sure that the name is entered correctly."),
            MySqlErrorCode.ParseError => (102, 15, "Incorrect syntax: " + m),
            MySqlErrorCode.ColumnCannotBeNull or MySqlErrorCode.NoDefaultForField => (515, 16, $"Cannot insert the value NULL into column '{Between(m, "Field ") + Between(m, "Column ")}'; column does not allow nulls. INSERT fails."),
            MySqlErrorCode.DataTooLong => (8152, 16, "String or binary data would be truncated."),
            MySqlErrorCode.WrongValueCountOnRow => (213, 16, "Column name or number of supplied values does not match table definition."),
            MySqlErrorCode.TruncatedWrongValueForField or MySqlErrorCode.TruncatedWrongValue => (245, 16, "Conversion failed: " + m),
            MySqlErrorCode.KeyColumnDoesNotExist => (1911, 16, $"Column name '{Between(m, "Key column ")}' does not exist in the target table or view."),
            MySqlErrorCode.LockWaitTimeout => (1222, 16, "Lock request time out period exceeded."),
            MySqlErrorCode.LockDeadlock => (1205, 13, "Transaction was deadlocked on lock resources with another process and has been chosen as the deadlock victim. Rerun the transaction."),
            MySqlErrorCode.QueryInterrupted => (3621, 0, "The statement has been terminated."),
            MySqlErrorCode.TableAccessDenied or MySqlErrorCode.DatabaseAccessDenied => (229, 14, "The permission was denied: " + m),
            _ => (50000, 16, m),
        };
    }

    static bool Aborts(Exception e) => e is SqlError se ? se.Abort : ((MySqlException)e).ErrorCode is MySqlErrorCode.NoSuchTable or MySqlErrorCode.BadFieldError or MySqlErrorCode.ParseError;

    bool Run(TSqlStatement st)
    {
        try { Statement(st); return true; }
        catch (Exception e) when (e is MySqlException or SqlError)
        {
            if (e is MySqlException me && me.ErrorCode == MySqlErrorCode.QueryInterrupted) throw;
            if (e is SqlError { Number: 0 }) return false;
            Error(e, st.StartLine);
            string src = string.Concat(Enumerable.Range(st.FirstTokenIndex, st.LastTokenIndex - st.FirstTokenIndex + 1).Select(i => st.ScriptTokenStream[i].Text));
            Console.WriteLine($"spid {s.Spid} [{s.Conn.Database}] error: {e.Message.Replace('\n', ' ')} <- {(src.Length > 300 ? src[..300] + "..." : src)}");
            return !Aborts(e);
        }
    }

    // ---------- MariaDB calls ----------

    /// <summary>A command with the client's parameters and, as @x0, @x1 ..., the values of the stand-in's own queries.</summary>
    MySqlCommand Cmd(string sql, params object[] values)
    {
        var c = new MySqlCommand(sql, s.Conn, s.Tx);
        foreach (var (n, v) in pars) c.Parameters.AddWithValue(n, v ?? DBNull.Value);
        for (int i = 0; i < values.Length; i++) c.Parameters.AddWithValue("@x" + i, values[i] ?? DBNull.Value);
        s.Running = c;
        return c;
    }

    int NonQuery(string sql, params object[] values) { using var c = Cmd(sql, values); return c.ExecuteNonQuery(); }
    object Scalar(string sql, params object[] values) { using var c = Cmd(sql, values); var v = c.ExecuteScalar(); return v is DBNull ? null : v; }

    void DoneOk(bool count, long n) => w.Done(DoneToken, TdsWriter.DoneMore | (count ? TdsWriter.DoneCount : 0), n);

    /// <summary>Runs sql on MariaDB and sends its result sets (or its row count) to the client.</summary>
    void Query(string sql, bool count, params object[] values)
    {
        Catalog.Hint(s, "", "", ""); // loads the column hints before the reader holds the connection
        using var c = Cmd(sql, values);
        using var r = c.ExecuteReader();
        bool any = false;
        do
        {
            if (r.FieldCount == 0) continue;
            any = true;
            var cols = Columns(r);
            w.ColMetadata(cols);
            long n = 0;
            var vals = new object[r.FieldCount];
            while (r.Read()) { r.GetValues(vals); w.Row(cols, vals); n++; }
            DoneOk(true, n);
        } while (r.NextResult());
        if (!any) DoneOk(count, Math.Max(r.RecordsAffected, 0));
    }

    List<Col> Columns(MySqlDataReader r)
    {
        var l = new List<Col>();
        foreach (MySqlDbColumn c in r.GetColumnSchema())
        {
            var col = new Col { Name = c.ColumnName };
            if (string.IsNullOrEmpty(c.BaseColumnName) && c.ColumnName.IndexOfAny(new[] { '(', ' ', '`', '\'' }) >= 0) col.Name = ""; // no alias: SQL Server names it "".
            var hint = c.BaseTableName is { Length: > 0 } bt ? Catalog.Hint(s, c.BaseSchemaName, bt, c.BaseColumnName) : (null, 0);
            int size = c.ColumnSize ?? 0;
            switch (c.ProviderType)
            {
                case MySqlDbType.Bool: col.Type = 0x68; col.Len = 1; break;
                case MySqlDbType.Bit: col.Type = size == 1 ? (byte)0x68 : (byte)0x26; col.Len = size == 1 ? 1 : 8; break;
                case MySqlDbType.UByte: col.Type = 0x26; col.Len = 1; break;
                case MySqlDbType.Byte or MySqlDbType.Int16: col.Type = 0x26; col.Len = 2; break;
                case MySqlDbType.UInt16 or MySqlDbType.Int24 or MySqlDbType.UInt24 or MySqlDbType.Int32: col.Type = 0x26; col.Len = 4; break;
                case MySqlDbType.UInt32 or MySqlDbType.Int64 or MySqlDbType.UInt64 or MySqlDbType.Year: col.Type = 0x26; col.Len = 8; break;
                case MySqlDbType.Decimal or MySqlDbType.NewDecimal:
                    col.Type = 0x6A; col.Prec = (byte)Math.Clamp(c.NumericPrecision ?? 18, 1, 38); col.Scale = (byte)Math.Min(col.Prec, c.NumericScale ?? 0); break;
                case MySqlDbType.Double or MySqlDbType.Float: col.Type = 0x6D; col.Len = 8; break;
                case MySqlDbType.DateTime or MySqlDbType.Timestamp or MySqlDbType.Date or MySqlDbType.Newdate: col.Type = 0x6F; col.Len = 8; break;
                case MySqlDbType.Binary or MySqlDbType.VarBinary or MySqlDbType.TinyBlob or MySqlDbType.Blob or MySqlDbType.MediumBlob or MySqlDbType.LongBlob:
                    col.Type = 0xA5; col.Len = size > 0 && size <= 8000 ? size : -1; break;
                case MySqlDbType.String:
                    col.Type = size > 0 && size <= 4000 ? (byte)0xEF : (byte)0xE7; col.Len = size > 0 && size <= 4000 ? size * 2 : -1; break;
                default:
                    col.Type = 0xE7; col.Len = size > 0 && size <= 4000 ? size * 2 : -1; break;
            }
            if (hint.type == "CP" && col.Type == 0xE7) col.Pad = hint.n;
            if (hint.type == "DI" && col.Type == 0x26) { col.Type = 0x6A; col.Prec = (byte)hint.n; col.Scale = 0; }
            l.Add(col);
        }
        return l;
    }

    // ---------- statements ----------

    string T(TSqlFragment f) => rw.Text(f);

    void Statement(TSqlStatement st)
    {
        later.Clear();
        switch (st)
        {
            case UseStatement u: Use(u.DatabaseName.Value); break;
            case IfStatement i:
                if (Cond(i.Predicate)) { if (!Run(i.ThenStatement)) throw Stop(); }
                else if (i.ElseStatement != null && !Run(i.ElseStatement)) throw Stop();
                break;
            case BeginEndBlockStatement b:
                foreach (var x in b.StatementList.Statements) if (!Run(x)) throw Stop();
                break;
            case WhileStatement wh:
                for (int guard = 0; guard < 100000 && Cond(wh.Predicate); guard++) if (!Run(wh.Statement)) throw Stop();
                break;
            case DeclareVariableStatement d:
                foreach (var e in d.Declarations) NonQuery($"SET {e.VariableName.Value} = {(e.Value == null ? "NULL" : T(e.Value))}");
                break;
            case SetVariableStatement sv:
                NonQuery($"SET {sv.Variable.Name} = {T(sv.Expression)}");
                break;
            case PrintStatement p:
                w.Message(false, 0, 0, Convert.ToString(Scalar("SELECT " + T(p.Expression))) ?? "", Server);
                break;
            case ExecuteStatement ex: Exec(ex.ExecuteSpecification.ExecutableEntity); break;
            case CreateDatabaseStatement cd:
                NonQuery("CREATE DATABASE " + Rewriter.Q(cd.DatabaseName.Value));
                Catalog.RememberDb(s, cd.DatabaseName.Value);
                DoneOk(false, 0);
                break;
            case DropDatabaseStatement dd:
                foreach (var n in dd.Databases) { NonQuery("DROP DATABASE " + (dd.IsIfExists ? "IF EXISTS " : "") + Rewriter.Q(n.Value)); Catalog.ForgetDb(s, n.Value); }
                DoneOk(false, 0);
                break;
            case AlterDatabaseStatement: DoneOk(false, 0); break;
            case CreateTableStatement ct: CreateTable(ct); break;
            case AlterTableAddTableElementStatement add: AlterAdd(add); break;
            case AlterTableAlterColumnStatement alt: AlterColumn(alt); break;
            case AlterTableDropTableElementStatement drop: AlterDrop(drop); break;
            case CreateIndexStatement ci: CreateIndex(ci); break;
            case DropIndexStatement di: DropIndex(di); break;
            case DropTableStatement dt:
                foreach (var o in dt.Objects)
                {
                    var (db, tbl, sql) = Obj(o);
                    NonQuery("DROP TABLE " + (dt.IsIfExists ? "IF EXISTS " : "") + sql);
                    Catalog.DropObjectsOf(s, db, tbl, null);
                }
                DoneOk(false, 0);
                break;
            case RestoreStatement rs: Restore(rs); break;
            case KillStatement k: Kill(Convert.ToInt32(Scalar("SELECT " + T(k.Parameter)))); break;
            case BeginTransactionStatement:
                s.Begin(); w.EnvChangeBytes(8, new byte[] { 1, 0, 0, 0, 0, 0, 0, 0 }, Array.Empty<byte>()); DoneOk(false, 0);
                break;
            case CommitTransactionStatement or RollbackTransactionStatement:
                bool commit = st is CommitTransactionStatement;
                if (s.Tx != null) { if (commit) s.Tx.Commit(); else s.Tx.Rollback(); s.Tx = null; }
                w.EnvChangeBytes(commit ? (byte)9 : (byte)10, Array.Empty<byte>(), new byte[] { 1, 0, 0, 0, 0, 0, 0, 0 });
                DoneOk(false, 0);
                break;
            case SaveTransactionStatement or ReturnStatement or GoToStatement or LabelStatement: break;
            case SelectStatement sel when sel.QueryExpression is QuerySpecification qs && qs.SelectElements.Any(e => e is SelectSetVariable):
                NonQuery(T(st)); break;
            case SelectStatement: Query(T(st), true); break;
            case InsertStatement or UpdateStatement or DeleteStatement: Query(T(st), true); break;
            case TSqlStatement when st.GetType().Name.StartsWith("Set") || st is PredicateSetStatement: DoneOk(false, 0); break;
            default: Query(T(st), false); break;
        }
    }

    static SqlError Stop() => new(0, "", true);

    bool Cond(BooleanExpression p) => Convert.ToInt64(Scalar($"SELECT CASE WHEN {T(p)} THEN 1 ELSE 0 END")) == 1;

    void Use(string db)
    {
        string old = s.Database;
        try { s.Conn.ChangeDatabase(db); }
        catch (MySqlException e) when (e.ErrorCode is MySqlErrorCode.UnknownDatabase or MySqlErrorCode.DatabaseAccessDenied)
        { throw new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.", true); }
        s.Database = Catalog.DbName(s, db);
        Catalog.SessionUpdate(s);
        w.EnvChange(1, s.Database, old);
        w.Message(false, 5701, 0, $"Changed database context to '{s.Database}'.", Server);
        DoneOk(false, 0);
    }

    /// <summary>Database, table and MariaDB text of a table name (db..t, db.dbo.t, dbo.t, t).</summary>
    (string db, string tbl, string sql) Obj(SchemaObjectName n)
    {
        string tbl = n.BaseIdentifier.Value;
        string db = n.DatabaseIdentifier?.Value;
        return (db ?? s.Conn.Database, tbl, db == null ? Rewriter.Q(tbl) : Rewriter.Q(db) + "." + Rewriter.Q(tbl));
    }

    readonly List<Action> later = new();
    void Later(Action a) => later.Add(a);
    /// <summary>Catalogue changes of a DDL statement, made once MariaDB has accepted it.</summary>
    void Commit(bool ok) { if (ok) foreach (var a in later) a(); later.Clear(); }

    static string Hex() => Guid.NewGuid().ToString("N")[..8].ToUpperInvariant();

    string ColDef(ColumnDefinition cd, string db, string tbl, List<string> after, bool add, List<string> tableParts)
    {
        var sb = new StringBuilder(Rewriter.Q(cd.ColumnIdentifier.Value));
        bool identity = cd.IdentityOptions != null;
        sb.Append(' ').Append(cd.DataType == null ? "LONGTEXT" : rw.ColumnType(cd.DataType.FirstTokenIndex, cd.DataType.LastTokenIndex + 1, identity));
        if (cd.DataType != null) Hints(db, tbl, cd.ColumnIdentifier.Value, cd.DataType, identity);
        bool? nullable = null;
        foreach (var c in cd.Constraints)
        {
            if (c is NullableConstraintDefinition nc) nullable = nc.Nullable;
            else if (c is UniqueConstraintDefinition { Columns.Count: > 0 } tu) // "col type PRIMARY KEY (a, b)": a table constraint
                tableParts.Add(Constraint(tu, db, tbl, after));
            else if (c is UniqueConstraintDefinition u)
            {
                sb.Append(u.IsPrimaryKey ? " PRIMARY KEY" : " UNIQUE");
                Later(() => Catalog.AddObject(s, db, u.ConstraintIdentifier?.Value ?? (u.IsPrimaryKey ? "PK__" : "UQ__") + tbl + "__" + Hex(), tbl, cd.ColumnIdentifier.Value, u.IsPrimaryKey ? "PK" : "UQ", null));
            }
            else if (c is ForeignKeyConstraintDefinition fk)
                Later(() => Catalog.AddObject(s, db, fk.ConstraintIdentifier?.Value ?? "FK__" + tbl + "__" + Hex(), tbl, cd.ColumnIdentifier.Value, "F", null));
        }
        if (nullable == false) sb.Append(" NOT NULL"); else if (nullable == true) sb.Append(" NULL");
        if (cd.DefaultConstraint is DefaultConstraintDefinition df)
        {
            string expr = T(df.Expression);
            sb.Append(" DEFAULT (").Append(expr).Append(')');
            Later(() => Catalog.AddObject(s, db, df.ConstraintIdentifier?.Value ?? "DF__" + tbl + "__" + cd.ColumnIdentifier.Value + "__" + Hex(), tbl, cd.ColumnIdentifier.Value, "D", "(" + expr + ")"));
            if (add && nullable != false && !df.WithValues) after.Add($"UPDATE {{0}} SET {Rewriter.Q(cd.ColumnIdentifier.Value)} = NULL");
        }
        if (identity) sb.Append(" AUTO_INCREMENT");
        return sb.ToString();
    }

    /// <summary>MariaDB's CHAR stops at 255 and AUTO_INCREMENT takes no DECIMAL: such columns are VARCHAR and
    /// BIGINT there, and the catalogue keeps what they were, so that values come back padded with spaces or
    /// as decimals, as SQL Server sends them.</summary>
    void Hints(string db, string tbl, string col, DataTypeReference type, bool identity)
    {
        var (n, args) = rw.TypeOf(type.FirstTokenIndex, type.LastTokenIndex + 1);
        int.TryParse(args.Count > 0 ? args[0] : "", out int len);
        string kind = n is "char" or "nchar" or "character" && len > 255 ? "CP" : identity && n is "decimal" or "numeric" ? "DI" : null;
        string name = "hint:" + tbl.ToLowerInvariant() + "." + col;
        if (kind != null) Later(() => Catalog.AddObject(s, db, name, tbl, col, kind, (len > 0 ? len : 18).ToString()));
        else if (Catalog.FindObject(s, db, name) != null) Later(() => Catalog.DropObject(s, db, name));
        else return;
        Later(() => Catalog.PadCache = null);
    }

    string Cols(IEnumerable<ColumnWithSortOrder> cols) =>
        string.Join(", ", cols.Select(c => Rewriter.Q(c.Column.MultiPartIdentifier.Identifiers.Last().Value) + (c.SortOrder == SortOrder.Descending ? " DESC" : "")));

    /// <summary>A table constraint as a MariaDB clause (or null when only the catalogue keeps it).</summary>
    string Constraint(ConstraintDefinition c, string db, string tbl, List<string> after)
    {
        switch (c)
        {
            case UniqueConstraintDefinition u:
                string name = u.ConstraintIdentifier?.Value ?? (u.IsPrimaryKey ? "PK__" : "UQ__") + tbl + "__" + Hex();
                Later(() => Catalog.AddObject(s, db, name, tbl, null, u.IsPrimaryKey ? "PK" : "UQ", null));
                return u.IsPrimaryKey ? $"PRIMARY KEY ({Cols(u.Columns)})" : $"UNIQUE KEY {Rewriter.Q(name)} ({Cols(u.Columns)})";
            case ForeignKeyConstraintDefinition fk:
                Later(() => Catalog.AddObject(s, db, fk.ConstraintIdentifier?.Value ?? "FK__" + tbl + "__" + Hex(), tbl, fk.Columns.FirstOrDefault()?.Value, "F", null));
                return null;
            case DefaultConstraintDefinition df:
                string expr = T(df.Expression);
                Later(() => Catalog.AddObject(s, db, df.ConstraintIdentifier?.Value ?? "DF__" + tbl + "__" + df.Column.Value + "__" + Hex(), tbl, df.Column.Value, "D", "(" + expr + ")"));
                after.Add($"ALTER TABLE {{0}} ALTER COLUMN {Rewriter.Q(df.Column.Value)} SET DEFAULT ({expr})");
                return null;
            case CheckConstraintDefinition ck:
                Later(() => Catalog.AddObject(s, db, ck.ConstraintIdentifier?.Value ?? "CK__" + tbl + "__" + Hex(), tbl, null, "C", T(ck.CheckCondition)));
                return null;
        }
        return null;
    }

    void CreateTable(CreateTableStatement ct)
    {
        var (db, tbl, sql) = Obj(ct.SchemaObjectName);
        if (Exists(db, tbl)) throw new SqlError(2714, $"There is already an object named '{tbl}' in the database.");
        var after = new List<string>();
        var extra = new List<string>();
        var parts = ct.Definition.ColumnDefinitions.Select(cd => ColDef(cd, db, tbl, after, false, extra)).ToList();
        parts.AddRange(extra);
        parts.AddRange(ct.Definition.TableConstraints.Select(c => Constraint(c, db, tbl, after)).Where(x => x != null));
        foreach (var ix in ct.Definition.Indexes)
            parts.Add($"{(ix.Unique ? "UNIQUE " : "")}KEY {Rewriter.Q(ix.Name.Value)} ({Cols(ix.Columns)})");
        try { NonQuery($"CREATE TABLE {sql} ({string.Join(", ", parts)}) DEFAULT CHARSET=utf8mb4"); } catch { Commit(false); throw; }
        Commit(true);
        foreach (var a in after) NonQuery(string.Format(a, sql));
        DoneOk(false, 0);
    }

    bool Exists(string db, string tbl) =>
        Scalar("SELECT 1 FROM information_schema.TABLES WHERE TABLE_SCHEMA = @x0 AND TABLE_NAME = @x1", db, tbl) != null;

    void AlterAdd(AlterTableAddTableElementStatement add)
    {
        var (db, tbl, sql) = Obj(add.SchemaObjectName);
        var after = new List<string>();
        var extra = new List<string>();
        var clauses = add.Definition.ColumnDefinitions.Select(cd => "ADD COLUMN " + ColDef(cd, db, tbl, after, true, extra)).ToList();
        clauses.AddRange(extra.Select(x => "ADD " + x));
        clauses.AddRange(add.Definition.TableConstraints.Select(c => Constraint(c, db, tbl, after)).Where(x => x != null).Select(x => "ADD " + x));
        try { if (clauses.Count > 0) NonQuery($"ALTER TABLE {sql} {string.Join(", ", clauses)}"); } catch { Commit(false); throw; }
        if (clauses.Count == 0 && !Exists(db, tbl)) { Commit(false); throw new SqlError(4902, $"Cannot find the object \"{tbl}\" because it does not exist or you do not have permissions."); }
        Commit(true);
        foreach (var a in after) NonQuery(string.Format(a, sql));
        DoneOk(false, 0);
    }

    void AlterColumn(AlterTableAlterColumnStatement alt)
    {
        var (db, tbl, sql) = Obj(alt.SchemaObjectName);
        string col = alt.ColumnIdentifier.Value;
        if (alt.DataType == null) { DoneOk(false, 0); return; }
        string type = rw.ColumnType(alt.DataType.FirstTokenIndex, alt.DataType.LastTokenIndex + 1, false);
        string def = Catalog.ObjectsOf(s, db, tbl, col).Where(o => o.type == "D").Select(o => o.expr).FirstOrDefault();
        string extra = Convert.ToString(Scalar("SELECT EXTRA FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = @x0 AND TABLE_NAME = @x1 AND COLUMN_NAME = @x2", db, tbl, col));
        if (extra == null || Scalar("SELECT 1 FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = @x0 AND TABLE_NAME = @x1 AND COLUMN_NAME = @x2", db, tbl, col) == null)
            throw new SqlError(4924, $"ALTER TABLE ALTER COLUMN failed because column '{col}' does not exist in table '{tbl}'.");
        bool auto = extra.Contains("auto_increment");
        Hints(db, tbl, col, alt.DataType, auto);
        try { NonQuery($"ALTER TABLE {sql} MODIFY COLUMN {Rewriter.Q(col)} {(auto ? rw.ColumnType(alt.DataType.FirstTokenIndex, alt.DataType.LastTokenIndex + 1, true) : type)}" +
                 $"{(alt.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NotNull || auto ? " NOT NULL" : " NULL")}{(def != null ? " DEFAULT " + def : "")}{(auto ? " AUTO_INCREMENT" : "")}"); } catch { Commit(false); throw; }
        Commit(true);
        DoneOk(false, 0);
    }

    void AlterDrop(AlterTableDropTableElementStatement drop)
    {
        var (db, tbl, sql) = Obj(drop.SchemaObjectName);
        foreach (var el in drop.AlterTableDropTableElements)
        {
            string name = el.Name.Value;
            if (el.TableElementType == TableElementType.Column)
            {
                var dep = Catalog.ObjectsOf(s, db, tbl, name).FirstOrDefault(o => o.type == "D");
                if (dep.name != null)
                    throw new SqlError(5074, $"The object '{dep.name}' is dependent on column '{name}'.\n#4922#ALTER TABLE DROP COLUMN {name} failed because one or more objects access this column.");
                try { NonQuery($"ALTER TABLE {sql} DROP COLUMN {(el.IsIfExists ? "IF EXISTS " : "")}{Rewriter.Q(name)}"); }
                catch (MySqlException e) when (e.ErrorCode == MySqlErrorCode.CannotDropFieldOrKey)
                { throw new SqlError(4924, $"ALTER TABLE DROP COLUMN failed because column '{name}' does not exist in table '{tbl}'."); }
                Catalog.DropObjectsOf(s, db, tbl, name);
                continue;
            }
            var o = Catalog.FindObject(s, db, name);
            bool isPk = o?.type == "PK" || o == null && name.StartsWith("PK__", StringComparison.OrdinalIgnoreCase) && name.Length > 4 &&
                        Scalar("SELECT 1 FROM information_schema.TABLE_CONSTRAINTS WHERE TABLE_SCHEMA = @x0 AND TABLE_NAME = @x1 AND CONSTRAINT_TYPE = 'PRIMARY KEY'", db, tbl) != null
                        && name[4..].StartsWith(tbl, StringComparison.OrdinalIgnoreCase);
            if (o == null && !isPk)
            {
                if (el.IsIfExists) continue;
                throw new SqlError(3728, $"'{name}' is not a constraint.\n#3727#Could not drop constraint. See previous errors.");
            }
            if (o != null && !o.Value.tbl.Equals(tbl, StringComparison.OrdinalIgnoreCase))
                throw new SqlError(3728, $"'{name}' is not a constraint.\n#3727#Could not drop constraint. See previous errors.");
            if (isPk) NonQuery($"ALTER TABLE {sql} DROP PRIMARY KEY");
            else if (o.Value.type == "D") NonQuery($"ALTER TABLE {sql} ALTER COLUMN {Rewriter.Q(o.Value.col)} DROP DEFAULT");
            else if (o.Value.type == "UQ") NonQuery($"ALTER TABLE {sql} DROP INDEX {Rewriter.Q(name)}");
            Catalog.DropObject(s, db, name);
        }
        DoneOk(false, 0);
    }

    void CreateIndex(CreateIndexStatement ci)
    {
        var (db, tbl, sql) = Obj(ci.OnName);
        NonQuery($"CREATE {(ci.Unique ? "UNIQUE " : "")}INDEX {Rewriter.Q(ci.Name.Value)} ON {sql} ({Cols(ci.Columns)})");
        DoneOk(false, 0);
    }

    void DropIndex(DropIndexStatement di)
    {
        foreach (var c in di.DropIndexClauses)
        {
            string idx, sql, tbl;
            if (c is DropIndexClause d) { idx = d.Index.Value; (_, tbl, sql) = Obj(d.Object); }
            else
            {
                var b = ((BackwardsCompatibleDropIndexClause)c).Index;
                idx = b.ChildIdentifier.Value; tbl = b.BaseIdentifier.Value; sql = Rewriter.Q(tbl);
            }
            try { NonQuery($"DROP INDEX {Rewriter.Q(idx)} ON {sql}"); }
            catch (MySqlException e) when (e.ErrorCode is MySqlErrorCode.CannotDropFieldOrKey or MySqlErrorCode.NoSuchTable)
            { throw new SqlError(3701, $"Cannot drop the index '{tbl}.{idx}', because it does not exist or you do not have permission."); }
        }
        DoneOk(false, 0);
    }

    void Restore(RestoreStatement rs)
    {
        string file = rs.Devices.Count > 0 && rs.Devices[0].PhysicalDevice != null ? Convert.ToString(Scalar("SELECT " + T(rs.Devices[0].PhysicalDevice))) : "";
        string kind = rs.Kind == RestoreStatementKind.HeaderOnly ? "HEADERONLY" : rs.Kind == RestoreStatementKind.FileListOnly ? "FILELIST" : rs.Kind.ToString().ToUpperInvariant();
        string first = File.Exists(file)
            ? $"#3241#The media family on device '{file}' is incorrectly formed. SQL Server cannot process this media family."
            : $"#3201#Cannot open backup device '{file}'. Operating system error 2(The system cannot find the file specified.).";
        throw new SqlError(3013, $"{first}\nRESTORE {kind} is terminating abnormally.");
    }

    void Kill(int spid)
    {
        if (spid == s.Spid) throw new SqlError(6104, "Cannot use KILL to kill your own process.");
        if (!Session.All.TryGetValue(spid, out var other)) throw new SqlError(6106, $"Process ID {spid} is not an active process ID.");
        try { NonQuery("KILL " + other.Conn.ServerThread); } catch (MySqlException) { }
        NonQuery($"DELETE FROM {Catalog.Db}.sessions WHERE spid = @x0", spid);
        other.Close();
        DoneOk(false, 0);
    }

    // ---------- procedures ----------

    void Exec(ExecutableEntity ent)
    {
        if (ent is ExecutableStringList sl)
        {
            string text = string.Concat(sl.Strings.Select(x => Convert.ToString(Scalar("SELECT " + T(x)))));
            Nested(text, null);
            return;
        }
        var pr = (ExecutableProcedureReference)ent;
        string name = pr.ProcedureReference?.ProcedureReference?.Name?.BaseIdentifier?.Value ?? "";
        var ps = pr.Parameters.Select(p => (p.Variable?.Name, p.ParameterValue is StringLiteral sv ? sv.Value : Scalar("SELECT " + T(p.ParameterValue)))).ToList();
        Proc(name, ps);
    }

    void Nested(string text, Dictionary<string, object> p)
    {
        var saved = pars;
        try { RunText(text, p ?? saved); } finally { pars = saved; }
    }

    void Proc(string name, List<(string name, object value)> ps)
    {
        object P(int i) => i < ps.Count && ps[i].value is not DBNull ? ps[i].value : null;
        switch (name.ToLowerInvariant())
        {
            case "sp_executesql":
                {
                    string text = Convert.ToString(P(0));
                    var named = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    foreach (var (n, v) in ps.Skip(2)) if (n != null) named[n] = v;
                    if (!string.IsNullOrWhiteSpace(text)) Nested(text, named);
                    break;
                }
            case "sp_prepexec" or "sp_prepare":
                {
                    handle = Interlocked.Increment(ref s.LastHandle);
                    s.Prepared[handle.Value] = Convert.ToString(P(2));
                    if (name == "sp_prepexec") Proc("sp_executesql", new[] { ps[2], ps[1] }.Concat(ps.Skip(3)).ToList());
                    break;
                }
            case "sp_execute":
                Proc("sp_executesql", new List<(string, object)> { (null, s.Prepared.GetValueOrDefault(Convert.ToInt32(P(0)))), (null, null) }.Concat(ps.Skip(1)).ToList());
                break;
            case "sp_unprepare": s.Prepared.Remove(Convert.ToInt32(P(0))); break;
            case "sp_rename":
                {
                    string obj = Convert.ToString(P(0)).Replace("[", "").Replace("]", ""), nw = Convert.ToString(P(1)).Replace("[", "").Replace("]", "");
                    string type = Convert.ToString(P(2))?.ToUpperInvariant() ?? "";
                    var parts = obj.Split('.').Where(x => x != "" && !x.Equals("dbo", StringComparison.OrdinalIgnoreCase)).ToArray();
                    string db = s.Conn.Database;
                    if (type == "COLUMN" && parts.Length >= 2)
                    {
                        NonQuery($"ALTER TABLE {Rewriter.Q(parts[^2])} RENAME COLUMN {Rewriter.Q(parts[^1])} TO {Rewriter.Q(nw)}");
                        Catalog.RenameObjects(s, db, parts[^2], parts[^1], parts[^2], nw);
                    }
                    else if (type == "INDEX" && parts.Length >= 2)
                        NonQuery($"ALTER TABLE {Rewriter.Q(parts[^2])} RENAME INDEX {Rewriter.Q(parts[^1])} TO {Rewriter.Q(nw)}");
                    else
                    {
                        NonQuery($"RENAME TABLE {Rewriter.Q(parts[^1])} TO {Rewriter.Q(nw)}");
                        Catalog.RenameObjects(s, db, parts[^1], null, nw, null);
                    }
                    w.Message(false, 15477, 10, "Caution: Changing any part of an object name could break scripts and stored procedures.", Server);
                    DoneOk(false, 0);
                    break;
                }
            case "sp_who" or "sp_who2":
                Query($"SELECT CAST(spid AS SIGNED) AS spid, 0 AS ecid, 'sleeping' AS status, loginame, hostname, '0' AS blk, dbname, 'AWAITING COMMAND' AS cmd, 0 AS request_id FROM {Catalog.Db}.sessions" +
                      (P(0) != null ? " WHERE loginame = @x0 OR CAST(spid AS CHAR) = @x0" : "") + " ORDER BY spid", true, Convert.ToString(P(0)));
                break;
            default:
                throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
        }
    }
}
