// Stand-in for SQL Server over MariaDB: the stand-in's own catalogue in the MariaDB database standin_sys
// (original database names, named constraints that MariaDB does not keep, the TDS sessions) and the
// views and functions that answer SQL Server's catalogue names (sysdatabases, sysprocesses, OBJECT_ID...).
using MySqlConnector;

namespace SqlServerStandIn;

public static class Catalog
{
    public const string Db = "standin_sys";
    static bool ready;
    static readonly object gate = new();

    /// <summary>Object ids: a table's is derived from its name, a constraint's from 'c:' + its name.</summary>
    public const string TableIdSql = "(CRC32(LOWER({0})) & 0x7FFFFFFF)";

    public static void Ensure(MySqlConnection c)
    {
        lock (gate)
        {
            if (ready) return;
            var s = Program.Settings;
            string Q(string v) => "'" + v.Replace("'", "''") + "'";
            string[] sql =
            {
                $"CREATE DATABASE IF NOT EXISTS {Db}",
                $"CREATE TABLE IF NOT EXISTS {Db}.dbnames (lname VARCHAR(128) PRIMARY KEY, name VARCHAR(128) NOT NULL)",
                $"CREATE TABLE IF NOT EXISTS {Db}.objects (db VARCHAR(64) NOT NULL, name VARCHAR(128) NOT NULL, tbl VARCHAR(64) NOT NULL, col VARCHAR(64) NULL, type CHAR(2) NOT NULL, expr TEXT NULL, PRIMARY KEY (db, name))",
                $"CREATE TABLE IF NOT EXISTS {Db}.sessions (spid INT PRIMARY KEY, conn_id BIGINT, hostname VARCHAR(128), loginame VARCHAR(128), dbname VARCHAR(128), program_name VARCHAR(128), login_time DATETIME) ENGINE=MEMORY",
                $"DELETE FROM {Db}.sessions",
                $@"CREATE OR REPLACE VIEW {Db}.sysdatabases AS SELECT COALESCE(n.name, s.SCHEMA_NAME) AS name,
                    CAST(CASE LOWER(s.SCHEMA_NAME) WHEN 'master' THEN 1 WHEN 'tempdb' THEN 2 WHEN 'model' THEN 3 WHEN 'msdb' THEN 4 ELSE 5 + CRC32(LOWER(s.SCHEMA_NAME)) % 32000 END AS INT) AS dbid,
                    65544 AS status, 0 AS status2, 0 AS mode, CAST('2026-01-01' AS DATETIME) AS crdate, 150 AS cmptlevel, CAST(NULL AS CHAR(260)) AS filename,
                    CAST(CASE LOWER(s.SCHEMA_NAME) WHEN 'master' THEN 1 WHEN 'tempdb' THEN 2 WHEN 'model' THEN 3 WHEN 'msdb' THEN 4 ELSE 5 + CRC32(LOWER(s.SCHEMA_NAME)) % 32000 END AS INT) AS database_id,
                    'ONLINE' AS state_desc, 0 AS state
                    FROM information_schema.SCHEMATA s LEFT JOIN {Db}.dbnames n ON n.lname = LOWER(s.SCHEMA_NAME)
                    WHERE s.SCHEMA_NAME NOT IN ('information_schema','mysql','performance_schema','sys','{Db}')",
                $@"CREATE OR REPLACE VIEW {Db}.sysprocesses AS SELECT CAST(p.spid AS SIGNED) AS spid, CAST(0 AS SIGNED) AS kpid, CAST(0 AS SIGNED) AS blocked, d.dbid AS dbid,
                    p.hostname, p.program_name, p.loginame, 'sleeping' AS status, 'AWAITING COMMAND' AS cmd, p.login_time, p.login_time AS last_batch
                    FROM {Db}.sessions p LEFT JOIN {Db}.sysdatabases d ON d.name = p.dbname",
                $@"CREATE OR REPLACE FUNCTION {Db}.db_id(n VARCHAR(128)) RETURNS INT READS SQL DATA
                    RETURN (SELECT dbid FROM {Db}.sysdatabases WHERE name = TRIM(BOTH ']' FROM TRIM(BOTH '[' FROM n)))",
                $@"CREATE OR REPLACE FUNCTION {Db}.object_id(db VARCHAR(64), n VARCHAR(300), t VARCHAR(4)) RETURNS INT READS SQL DATA
                    BEGIN
                      SET n = REPLACE(REPLACE(n, '[', ''), ']', '');
                      IF LENGTH(n) - LENGTH(REPLACE(n, '.', '')) >= 2 THEN SET db = SUBSTRING_INDEX(n, '.', 1); END IF;
                      SET n = SUBSTRING_INDEX(n, '.', -1);
                      SET t = UPPER(TRIM(t));
                      IF (t IS NULL OR t = 'U') AND EXISTS (SELECT 1 FROM information_schema.TABLES WHERE TABLE_SCHEMA = db AND TABLE_NAME = n) THEN
                        RETURN {string.Format(TableIdSql, "n")};
                      END IF;
                      IF EXISTS (SELECT 1 FROM {Db}.objects o WHERE o.db = db AND o.name = n AND (t IS NULL AND o.type NOT IN ('CP', 'DI') OR o.type = t)) THEN
                        RETURN {string.Format(TableIdSql, "CONCAT('c:', n)")};
                      END IF;
                      RETURN NULL;
                    END",
                $@"CREATE OR REPLACE FUNCTION {Db}.databaseproperty(n VARCHAR(128), p VARCHAR(128)) RETURNS INT READS SQL DATA
                    RETURN IF(EXISTS (SELECT 1 FROM {Db}.sysdatabases WHERE name = n), 0, NULL)",
                $@"CREATE OR REPLACE FUNCTION {Db}.serverproperty(p VARCHAR(128)) RETURNS VARCHAR(256) DETERMINISTIC
                    RETURN CASE LOWER(p) WHEN 'productversion' THEN {Q(s.ProductVersion)} WHEN 'edition' THEN {Q(s.Edition)}
                      WHEN 'productlevel' THEN 'RTM' WHEN 'servername' THEN {Q(s.ServerName)} WHEN 'machinename' THEN {Q(s.ServerName)}
                      WHEN 'engineedition' THEN {(s.Edition.Contains("Express") ? "'4'" : "'3'")} WHEN 'collation' THEN 'SQL_Latin1_General_CP1_CI_AS'
                      WHEN 'isintegratedsecurityonly' THEN '0' ELSE NULL END",
            };
            foreach (var q in sql) new MySqlCommand(q, c).ExecuteNonQuery();
            ready = true;
        }
    }

    static void Exec(Session s, string sql, params (string, object)[] ps)
    {
        using var cmd = new MySqlCommand(sql, s.Conn, s.Tx);
        foreach (var (n, v) in ps) cmd.Parameters.AddWithValue(n, v ?? DBNull.Value);
        cmd.ExecuteNonQuery();
    }

    public static void SessionUpdate(Session s) =>
        Exec(s, $"REPLACE INTO {Db}.sessions VALUES (@spid, @conn, @host, @login, @db, @app, NOW())",
            ("@spid", s.Spid), ("@conn", s.Conn.ServerThread), ("@host", s.Host), ("@login", s.User), ("@db", DbName(s, s.Database)), ("@app", s.App));

    public static void SessionGone(Session s)
    {
        try { if (s.Conn?.State == System.Data.ConnectionState.Open) Exec(s, $"DELETE FROM {Db}.sessions WHERE spid = @spid", ("@spid", s.Spid)); } catch { }
    }

    /// <summary>The database name as it was created (MariaDB keeps it in lower case).</summary>
    public static string DbName(Session s, string name)
    {
        using var cmd = new MySqlCommand($"SELECT name FROM {Db}.dbnames WHERE lname = LOWER(@n)", s.Conn, s.Tx);
        cmd.Parameters.AddWithValue("@n", name);
        return cmd.ExecuteScalar() as string ?? name;
    }

    public static void RememberDb(Session s, string name) =>
        Exec(s, $"REPLACE INTO {Db}.dbnames VALUES (LOWER(@n), @n)", ("@n", name));

    public static void ForgetDb(Session s, string name)
    {
        PadCache = null;
        Exec(s, $"DELETE FROM {Db}.dbnames WHERE lname = LOWER(@n)", ("@n", name));
        Exec(s, $"DELETE FROM {Db}.objects WHERE db = LOWER(@n)", ("@n", name));
    }

    public static void AddObject(Session s, string db, string name, string tbl, string col, string type, string expr) =>
        Exec(s, $"REPLACE INTO {Db}.objects VALUES (LOWER(@db), @name, LOWER(@tbl), @col, @type, @expr)",
            ("@db", db), ("@name", name), ("@tbl", tbl), ("@col", col), ("@type", type), ("@expr", expr));

    /// <summary>The named constraint (table, column, type, expression), or null.</summary>
    public static (string tbl, string col, string type, string expr)? FindObject(Session s, string db, string name)
    {
        using var cmd = new MySqlCommand($"SELECT tbl, col, type, expr FROM {Db}.objects WHERE db = LOWER(@db) AND name = @name", s.Conn, s.Tx);
        cmd.Parameters.AddWithValue("@db", db); cmd.Parameters.AddWithValue("@name", name);
        using var r = cmd.ExecuteReader();
        if (!r.Read()) return null;
        return (r.GetString(0), r.IsDBNull(1) ? null : r.GetString(1), r.GetString(2), r.IsDBNull(3) ? null : r.GetString(3));
    }

    public static List<(string name, string type, string expr)> ObjectsOf(Session s, string db, string tbl, string col)
    {
        using var cmd = new MySqlCommand($"SELECT name, type, expr FROM {Db}.objects WHERE db = LOWER(@db) AND tbl = LOWER(@tbl) AND (@col IS NULL OR col = @col)", s.Conn, s.Tx);
        cmd.Parameters.AddWithValue("@db", db); cmd.Parameters.AddWithValue("@tbl", tbl); cmd.Parameters.AddWithValue("@col", (object)col ?? DBNull.Value);
        using var r = cmd.ExecuteReader();
        var l = new List<(string, string, string)>();
        while (r.Read()) l.Add((r.GetString(0), r.GetString(1), r.IsDBNull(2) ? null : r.GetString(2)));
        return l;
    }

    public static Dictionary<string, (string type, int n)> PadCache;

    /// <summary>What MariaDB's type of a column does not tell: 'CP' = a CHAR longer than 255 (padded to n),
    /// 'DI' = a DECIMAL(n) identity (kept as BIGINT); type null for any other column.</summary>
    public static (string type, int n) Hint(Session s, string db, string tbl, string col)
    {
        var cache = PadCache;
        if (cache == null)
        {
            cache = new(StringComparer.OrdinalIgnoreCase);
            using var cmd = new MySqlCommand($"SELECT db, tbl, col, type, expr FROM {Db}.objects WHERE type IN ('CP', 'DI')", s.Conn, s.Tx);
            using var r = cmd.ExecuteReader();
            while (r.Read()) cache[r.GetString(0) + "." + r.GetString(1) + "." + r.GetString(2)] = (r.GetString(3), int.Parse(r.GetString(4)));
            PadCache = cache;
        }
        return cache.TryGetValue(db + "." + tbl + "." + col, out var h) ? h : (null, 0);
    }

    public static void DropObject(Session s, string db, string name) =>
        Exec(s, $"DELETE FROM {Db}.objects WHERE db = LOWER(@db) AND name = @name", ("@db", db), ("@name", name));

    public static void DropObjectsOf(Session s, string db, string tbl, string col)
    {
        PadCache = null;
        Exec(s, $"DELETE FROM {Db}.objects WHERE db = LOWER(@db) AND tbl = LOWER(@tbl) AND (@col IS NULL OR col = @col)", ("@db", db), ("@tbl", tbl), ("@col", (object)col ?? DBNull.Value));
    }

    public static void RenameObjects(Session s, string db, string tbl, string col, string newTbl, string newCol)
    {
        PadCache = null;
        Exec(s, $"UPDATE {Db}.objects SET tbl = LOWER(@nt), col = IF(@col IS NULL, col, @nc) WHERE db = LOWER(@db) AND tbl = LOWER(@tbl) AND (@col IS NULL OR col = @col)",
            ("@db", db), ("@tbl", tbl), ("@col", (object)col ?? DBNull.Value), ("@nt", newTbl), ("@nc", (object)newCol ?? DBNull.Value));
    }
}
