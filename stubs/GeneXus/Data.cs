// Stand-in for the generator's runtime: the data layer over System.Data.SqlClient (data stores set up by the
// program's before-connect procedure, cursors, parameters, statuses, error masks, commit and rollback),
// written from how the procedures of 001/002 call it.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;

namespace GeneXus.Data
{
	[Flags]
	public enum GxErrorMask
	{
		GX_NOMASK = 0,
		/// <summary>"Already exists" errors (table, column, index, constraint, database) are ignored.</summary>
		GX_MASKOBJEXIST = 1,
		/// <summary>"Does not exist" errors (dropping or altering what is not there) are ignored.</summary>
		GX_MASKNOTFOUND = 2,
		/// <summary>Foreign key violations are ignored.</summary>
		GX_MASKFOREIGNKEY = 4,
		/// <summary>Lock timeouts and deadlocks are retried.</summary>
		GX_MASKLOOPLOCK = 32,
		/// <summary>A failing statement is undone back to a savepoint taken just before it.</summary>
		GX_ROLLBACKSAVEPOINT = 64,
	}

	public enum GXType { Int16, Int32, Int64, Number, Decimal, Boolean, Char, NChar, VarChar, NVarChar, Text, LongVarChar, Date, DateTime }

	public enum GxCacheFrequency { OFF = 0 }

	public delegate void ErrorHandler();

	/// <summary>What the error handler of a procedure can read about the last database error.</summary>
	public class GxErrorHandlerInfo
	{
		public int NativeCode { get; internal set; }
		public string Message { get; internal set; } = "";
	}

	public class GxErrorHandler
	{
		readonly ErrorHandler handler;
		public GxErrorHandler() { }
		public GxErrorHandler(ErrorHandler handler, GxErrorHandlerInfo info) { this.handler = handler; }
		internal bool Handle()
		{
			if (handler == null) return false;
			handler();
			return true;
		}
	}

	/// <summary>Raised to leave a procedure from its error handler.</summary>
	public class ReturnInErrorHandlerException : Exception
	{
	}

	/// <summary>A database error that no mask and no error handler took care of.</summary>
	public class GxADOException : Exception
	{
		public GxADOException(string message, Exception inner) : base(message, inner) { }
	}

	/// <summary>The connection settings of a data store, filled by the before-connect procedure.</summary>
	public class GxConnection
	{
		public string UserId { get; set; } = "";
		public string UserPassword { get; set; } = "";
		/// <summary>The rest of the connection string, e.g. "Database=SIPS;Server=host,1433;".</summary>
		public string Data { get; set; } = "";
		public int ShowPrompt { get; set; }
	}

	public interface IGxDataStore
	{
		string Id { get; }
		IGxDataStore Db { get; }
		GxSmartCacheProvider SmartCacheProvider { get; }
		IGxContext Context { get; }
		void Commit();
		void Close();
		SqlCommand NewCommand(string text, bool forWrite);
	}

	/// <summary>Keeps when each table was last written by this process (there is no query cache to refresh).</summary>
	public class GxSmartCacheProvider
	{
		readonly Dictionary<string, DateTime> updated = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
		public void SetUpdated(string table) { updated[table] = DateTime.Now; }
	}

	/// <summary>Classifies a database error by the kind the error masks speak of.</summary>
	internal static class DbErrors
	{
		static bool Has(SqlException e, params int[] numbers)
		{
			foreach (SqlError err in e.Errors)
				if (Array.IndexOf(numbers, err.Number) >= 0) return true;
			return false;
		}
		static bool Says(SqlException e, string pattern) { return Regex.IsMatch(e.Message, pattern, RegexOptions.IgnoreCase); }
		public static bool Duplicate(SqlException e) { return Has(e, 2627, 2601) || Says(e, "duplicate (entry|key)"); }
		public static bool ObjectExists(SqlException e) { return Has(e, 2714, 1913, 2705, 1781, 1801, 2760) || Says(e, "already (exists|an object)|duplicate (column|key) name"); }
		public static bool NotFound(SqlException e) { return Has(e, 3701, 3703, 3728, 4902, 4924, 4922, 15248, 207, 208) || Says(e, "does not exist|doesn't exist|can't drop|unknown (column|table)|not found|cannot find"); }
		public static bool ForeignKey(SqlException e) { return Has(e, 547) || Says(e, "foreign key constraint"); }
		public static bool Lock(SqlException e) { return Has(e, 1205, 1222) || Says(e, "deadlock|lock wait timeout"); }

		public static bool Masked(SqlException e, GxErrorMask mask)
		{
			return (mask & GxErrorMask.GX_MASKOBJEXIST) != 0 && ObjectExists(e)
				|| (mask & GxErrorMask.GX_MASKNOTFOUND) != 0 && NotFound(e)
				|| (mask & GxErrorMask.GX_MASKFOREIGNKEY) != 0 && ForeignKey(e);
		}

		static readonly Regex table = new Regex(@"\b(?:FROM|INTO|UPDATE|TABLE)\s+(?:\[?\w+\]?\.\.)?\[?(\w+)\]?", RegexOptions.IgnoreCase);

		/// <summary>
		/// Runs a statement with the mask's rules: lock errors retried (GX_MASKLOOPLOCK), masked errors ignored,
		/// a duplicate key reported as status 1; any other error fills the context's error fields and goes to the
		/// error handler, or is thrown when there is none. Returns the status (0 done, 1 duplicate key, -1 failed).
		/// </summary>
		public static int Run(IGxDataStore ds, string text, GxErrorMask mask, GxErrorHandler handler, Action<SqlCommand> bind, Action<SqlCommand> work)
		{
			IGxContext context = ds.Context;
			bool write = !text.TrimStart().StartsWith("SELECT", StringComparison.OrdinalIgnoreCase);
			for (int attempt = 1; ; attempt++)
			{
				SqlCommand cmd = ds.NewCommand(text, write);
				bind?.Invoke(cmd);
				string savepoint = null;
				if ((mask & GxErrorMask.GX_ROLLBACKSAVEPOINT) != 0 && cmd.Transaction != null)
				{
					savepoint = "gxsp";
					cmd.Transaction.Save(savepoint);
				}
				try
				{
					work(cmd);
					context.Gx_err = 0;
					return 0;
				}
				catch (SqlException e)
				{
					if (savepoint != null) cmd.Transaction.Rollback(savepoint);
					if (Lock(e) && (mask & GxErrorMask.GX_MASKLOOPLOCK) != 0 && attempt < 10) { Thread.Sleep(500); continue; }
					if (Duplicate(e)) { context.Gx_err = 1; return 1; }
					if (Masked(e, mask)) { context.Gx_err = 0; return 0; }
					context.Gx_err = 1;
					string message = e.Errors.Count > 0 ? e.Errors[0].Message : e.Message;
					context.Gx_dbt = e.Number + ": " + message;
					context.Gx_emsg = message;
					context.Gx_ope = text.TrimStart().Split(' ')[0].ToUpperInvariant();
					Match m = table.Match(text);
					if (bind != null && m.Success) context.Gx_etb = m.Groups[1].Value; // a cursor's table (commands set their own)
					GxErrorHandlerInfo info = context.ErrorHandlerInfo;
					info.NativeCode = e.Number;
					info.Message = e.Message;
					if (handler != null && handler.Handle()) return -1;
					throw new GxADOException("Error in data store " + ds.Id + " running: " + text + " -- " + e.Message, e);
				}
				finally
				{
					cmd.Dispose();
				}
			}
		}
	}
}

namespace GeneXus.Data.ADO
{
	/// <summary>
	/// A data store of a context: one SqlClient connection, opened at first use after the program's
	/// before-connect procedure (appSettings BEFORE_CONNECT) filled its Connection. A transaction starts at the
	/// first write and ends with Commit or Rollback; reads before it run on their own.
	/// </summary>
	public class GxDataStore : IGxDataStore
	{
		SqlConnection connection;
		SqlTransaction transaction;

		public GxDataStore(string id, IGxContext context)
		{
			Id = id;
			Context = context;
		}
		public string Id { get; }
		public IGxContext Context { get; }
		public GxConnection Connection { get; } = new GxConnection();
		public IGxDataStore Db => this;
		public GxSmartCacheProvider SmartCacheProvider { get; } = new GxSmartCacheProvider();

		SqlConnection Open()
		{
			if (connection != null) return connection;
			string name = DataStoreUtil.Setting("BEFORE_CONNECT");
			if (!string.IsNullOrEmpty(name))
			{
				Type t = null;
				foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
					if ((t = asm.GetType(name.Contains(".") ? name : "GeneXus.Programs." + name, false, true)) != null) break;
				if (t == null) throw new TypeLoadException("before-connect procedure not found: " + name);
				object proc = Activator.CreateInstance(t, new object[] { Context });
				object[] args = { this };
				try { t.GetMethod("execute", new[] { typeof(GxDataStore).MakeByRefType() }).Invoke(proc, args); }
				catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			}
			SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(Connection.Data);
			if (!string.IsNullOrEmpty(Connection.UserId)) { b.UserID = Connection.UserId; b.Password = Connection.UserPassword; }
			else b.IntegratedSecurity = true;
			SqlConnection c = new SqlConnection(b.ConnectionString);
			c.Open();
			connection = c;
			return c;
		}

		public SqlCommand NewCommand(string text, bool forWrite)
		{
			SqlConnection c = Open();
			if (forWrite && transaction == null) transaction = c.BeginTransaction();
			return new SqlCommand(text, c, transaction) { CommandTimeout = 0 };
		}

		public void Commit()
		{
			transaction?.Commit();
			transaction = null;
		}
		public void Rollback()
		{
			transaction?.Rollback();
			transaction = null;
		}
		/// <summary>Closes the connection; what was not committed is rolled back.</summary>
		public void Close()
		{
			if (connection == null) return;
			try { Rollback(); } catch (InvalidOperationException) { }
			connection.Dispose();
			connection = null;
		}
	}

	/// <summary>A statement (DDL or other) run as it stands on a data store.</summary>
	public class GxCommand
	{
		readonly IGxDataStore ds;
		readonly string text;
		readonly GxErrorHandler handler;
		public GxErrorMask ErrorMask { get; set; }
		public GxCommand(IGxDataStore db, string statement, IGxDataStore ds, int timeout, bool hold, bool isForFirst, GxErrorHandler errorHandler)
		{
			this.ds = ds;
			text = statement;
			handler = errorHandler;
		}
		public void ExecuteStmt()
		{
			DbErrors.Run(ds, text, ErrorMask, handler, null, c => c.ExecuteNonQuery());
		}
		public void Drop() { }
	}

	public class ParDef
	{
		public string Name { get; }
		public GXType Type { get; }
		public int Length { get; }
		public int Decimals { get; }
		public bool Nullable { get; set; }
		public ParDef(string name, GXType type, int length, int decimals)
		{
			Name = name.StartsWith("@") ? name : "@" + name;
			Type = type;
			Length = length;
			Decimals = decimals;
		}

		internal SqlParameter ToParameter(object value)
		{
			SqlParameter p = new SqlParameter { ParameterName = Name };
			switch (Type)
			{
				case GXType.Int16: p.SqlDbType = SqlDbType.SmallInt; break;
				case GXType.Int32: p.SqlDbType = SqlDbType.Int; break;
				case GXType.Int64: p.SqlDbType = SqlDbType.BigInt; break;
				case GXType.Boolean: p.SqlDbType = SqlDbType.Bit; break;
				case GXType.Number:
				case GXType.Decimal: p.SqlDbType = SqlDbType.Decimal; p.Precision = (byte)Math.Min(38, Math.Max(Length, 1)); p.Scale = (byte)Decimals; break;
				case GXType.Date:
				case GXType.DateTime: p.SqlDbType = SqlDbType.DateTime; break;
				case GXType.Char: p.SqlDbType = SqlDbType.Char; break;
				case GXType.NChar: p.SqlDbType = SqlDbType.NChar; break;
				case GXType.VarChar: p.SqlDbType = SqlDbType.VarChar; break;
				case GXType.Text:
				case GXType.LongVarChar: p.SqlDbType = SqlDbType.VarChar; p.Size = -1; break;
				default: p.SqlDbType = SqlDbType.NVarChar; break;
			}
			if (value is string s)
			{
				if (p.Size == 0) p.Size = Length > 4000 || Length <= 0 ? -1 : Length;
				if (p.Size > 0 && s.Length > p.Size) s = s.Substring(0, p.Size);
				value = s;
			}
			// The empty date is stored as NULL.
			if (value == null || value is DateTime d && d == DateTime.MinValue) value = DBNull.Value;
			p.Value = value;
			return p;
		}
	}
}

namespace GeneXus.Data.NTier
{
	public static class DataStoreUtil
	{
		/// <summary>A setting of the program's own config file (Programs.exe.config beside it), whichever process hosts it.</summary>
		internal static string Setting(string key)
		{
			var map = new ExeConfigurationFileMap { ExeConfigFilename = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Programs.exe.config") };
			return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings[key]?.Value;
		}

		/// <summary>Adds to the context the data stores named in appSettings "DataStores" (ids separated by ';').</summary>
		public static void LoadDataStores(IGxContext context)
		{
			string names = Setting("DataStores") ?? "";
			foreach (string id in names.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
				if (context.GetDataStore(id.Trim()) == null)
					context.AddDataStore(new GxDataStore(id.Trim(), context));
		}
	}

	public interface ICursor
	{
		GeneXus.Data.NTier.ADO.CursorDef Definition { get; }
		bool IsSelect { get; }
	}
	public interface IFieldGetter
	{
		string getString(int i, int length);
		string getVarchar(int i);
		string getLongVarchar(int i);
		short getShort(int i);
		int getInt(int i);
		long getLong(int i);
		decimal getDecimal(int i);
		bool getBool(int i);
		DateTime getGXDate(int i);
		DateTime getGXDateTime(int i);
		bool wasNull(int i);
		string getBLOBFile(int i, string extension, string name);
	}

	public interface IFieldSetter
	{
		int ParameterCount { get; }
		bool IsNullable(int i);
		/// <summary>Sets the i-th (1-based) parameter of the statement; null stores NULL.</summary>
		void SetParameter(int i, object value);
	}

	public interface IDataStoreHelper
	{
		ICursor[] getCursors();
		void getResults(int cursor, IFieldGetter rslt, object[] buf);
		void setParameters(int cursor, IFieldSetter stmt, object[] parms);
		string getDataStoreName();
	}

	public abstract class DataStoreHelperBase
	{
		public virtual string getDataStoreName() { return "DEFAULT"; }
		/// <summary>Binds the values in ParDef order; a nullable parameter comes as its null flag followed by its value.</summary>
		public void setParameters(int cursor, IFieldSetter stmt, object[] parms)
		{
			int k = 0;
			for (int i = 1; i <= stmt.ParameterCount && k < parms.Length; i++)
			{
				bool isNull = stmt.IsNullable(i) && (bool)parms[k++];
				object value = parms[k++];
				stmt.SetParameter(i, isNull ? null : value);
			}
		}
	}

	class RowGetter : IFieldGetter
	{
		internal object[] Row;
		object V(int i) { object v = Row[i - 1]; return v is DBNull ? null : v; }
		public string getString(int i, int length) { return (Convert.ToString(V(i)) ?? "").PadRight(length); }
		public string getVarchar(int i) { return Convert.ToString(V(i)) ?? ""; }
		public string getLongVarchar(int i) { return getVarchar(i); }
		public short getShort(int i) { return Convert.ToInt16(V(i) ?? 0); }
		public int getInt(int i) { return Convert.ToInt32(V(i) ?? 0); }
		public long getLong(int i) { return Convert.ToInt64(V(i) ?? 0); }
		public decimal getDecimal(int i) { return Convert.ToDecimal(V(i) ?? 0) / 1.000000000000000000000000000000000m; } // without the column's trailing zeros
		public bool getBool(int i) { object v = V(i); return v is string s ? s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) : Convert.ToBoolean(v ?? false); }
		public DateTime getGXDate(int i) { return getGXDateTime(i).Date; }
		public DateTime getGXDateTime(int i) { object v = V(i); return v == null ? DateTime.MinValue : Convert.ToDateTime(v); }
		public bool wasNull(int i) { return V(i) == null; }
		/// <summary>Writes a binary column to a new temporary file with the given extension; its path, or "" when null.</summary>
		public string getBLOBFile(int i, string extension, string name)
		{
			if (!(V(i) is byte[] b)) return "";
			string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), (name == "" ? Guid.NewGuid().ToString("N") : name) + (extension == "" ? "" : "." + extension));
			System.IO.File.WriteAllBytes(path, b);
			return path;
		}
	}

	class CommandSetter : IFieldSetter
	{
		readonly SqlCommand cmd;
		readonly ParDef[] pars;
		internal CommandSetter(SqlCommand cmd, ParDef[] pars) { this.cmd = cmd; this.pars = pars; }
		public int ParameterCount => pars.Length;
		public bool IsNullable(int i) { return pars[i - 1].Nullable; }
		public void SetParameter(int i, object value)
		{
			SqlParameter p = pars[i - 1].ToParameter(value);
			if (cmd.Parameters.Contains(p.ParameterName)) cmd.Parameters[p.ParameterName] = p;
			else cmd.Parameters.Add(p);
		}
	}

	public interface IDataStoreProvider
	{
		void execute(int cursor);
		void execute(int cursor, object[] parms);
		void readNext(int cursor);
		int getStatus(int cursor);
		void close(int cursor);
		void setErrorHandler(GxErrorHandler handler);
	}

	/// <summary>Runs the cursors of one helper on the data store the helper names, filling the given buffers.</summary>
	public class DataStoreProvider : IDataStoreProvider
	{
		readonly IDataStoreHelper helper;
		readonly ICursor[] cursors;
		readonly object[][] buffers;
		readonly IGxDataStore ds;
		readonly int[] status;
		readonly List<object[]>[] rows;
		readonly int[] next;
		readonly RowGetter getter = new RowGetter();
		GxErrorHandler handler;

		public DataStoreProvider(IGxContext context, IDataStoreHelper helper, object[][] buffers)
		{
			this.helper = helper;
			this.buffers = buffers;
			cursors = helper.getCursors();
			ds = context.GetDataStore(helper.getDataStoreName()) ?? throw new InvalidOperationException("no data store " + helper.getDataStoreName() + " in the context");
			status = new int[cursors.Length];
			rows = new List<object[]>[cursors.Length];
			next = new int[cursors.Length];
		}

		public void setErrorHandler(GxErrorHandler handler) { this.handler = handler; }
		public void execute(int cursor) { execute(cursor, new object[0]); }

		public void execute(int cursor, object[] parms)
		{
			CursorDef def = cursors[cursor].Definition;
			Action<SqlCommand> bind = c => helper.setParameters(cursor, new CommandSetter(c, def.Parameters), parms ?? new object[0]);
			if (cursors[cursor].IsSelect)
			{
				List<object[]> list = new List<object[]>();
				int r = DbErrors.Run(ds, def.Statement, def.ErrorMask, handler, bind, c =>
				{
					list.Clear();
					using (SqlDataReader reader = c.ExecuteReader())
						while (reader.Read())
						{
							object[] row = new object[reader.FieldCount];
							reader.GetValues(row);
							list.Add(row);
						}
				});
				rows[cursor] = list;
				next[cursor] = 0;
				if (r != 0) { status[cursor] = r; rows[cursor].Clear(); return; }
				readNext(cursor);
			}
			else
			{
				int affected = 0;
				int r = DbErrors.Run(ds, def.Statement, def.ErrorMask, handler, bind, c => affected = c.ExecuteNonQuery());
				status[cursor] = r != 0 ? r : affected == 0 ? 101 : 0;
			}
		}

		public void readNext(int cursor)
		{
			List<object[]> list = rows[cursor];
			if (list == null || next[cursor] >= list.Count) { status[cursor] = 101; return; }
			getter.Row = list[next[cursor]++];
			helper.getResults(cursor, getter, buffers[cursor]);
			status[cursor] = 0;
		}

		public int getStatus(int cursor) { return status[cursor]; }
		public void close(int cursor) { rows[cursor] = null; }

		/// <summary>The database server's clock.</summary>
		internal DateTime ServerNow()
		{
			DateTime now = DateTime.Now;
			DbErrors.Run(ds, "SELECT GETDATE()", GxErrorMask.GX_NOMASK, null, null, c => now = Convert.ToDateTime(c.ExecuteScalar()));
			return now;
		}
	}
}

namespace GeneXus.Data.NTier.ADO
{
	public class CursorDef
	{
		public string Statement { get; }
		public GxErrorMask ErrorMask { get; }
		public ParDef[] Parameters { get; }
		public CursorDef(string name, string statement, bool hold, GxErrorMask errorMask, bool isForFirst, IDataStoreHelper helper, object[] parameters, int blockSize, GxCacheFrequency cacheFrequency, bool hasNullableParms, bool isForUpdate)
			: this(name, statement, errorMask, parameters) { }
		public CursorDef(string name, string statement, GxErrorMask errorMask, object[] parameters)
		{
			Statement = statement;
			ErrorMask = errorMask;
			Parameters = parameters == null ? new ParDef[0] : Array.ConvertAll(parameters, p => (ParDef)p);
		}
	}

	public abstract class Cursor : ICursor
	{
		protected Cursor(CursorDef def) { Definition = def; }
		public CursorDef Definition { get; }
		public abstract bool IsSelect { get; }
	}
	/// <summary>A SELECT: its rows are read at execute and handed out by readNext.</summary>
	public class ForEachCursor : Cursor
	{
		public ForEachCursor(CursorDef def) : base(def) { }
		public override bool IsSelect => true;
	}
	/// <summary>An INSERT, UPDATE or DELETE: status 101 when it touched no row, 1 on a duplicate key, -1 after an error its handler took.</summary>
	public class UpdateCursor : Cursor
	{
		public UpdateCursor(CursorDef def) : base(def) { }
		public override bool IsSelect => false;
	}
}
