// Stand-in for the generator's runtime: procedure base, context, session, messages and delimited-file reads,
// written from how the procedures of 001/002 call them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Utils;

namespace GeneXus.Http
{
	public interface IGxSession
	{
		string Get(string key);
		void Set(string key, string value);
	}

	/// <summary>Session of a console run: one store shared by every procedure of the process.</summary>
	public class GxProcessSession : IGxSession
	{
		internal static readonly GxProcessSession Instance = new GxProcessSession();
		readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		public string Get(string key) { lock (values) return values.TryGetValue(key, out string v) ? v : ""; }
		public void Set(string key, string value) { lock (values) values[key] = value ?? ""; }
	}
}

namespace GeneXus.Http.Server
{
	/// <summary>The request of a console run: there is no virtual folder, so the script path is the root.</summary>
	public class GxHttpRequest
	{
		public GxHttpRequest(GeneXus.Application.IGxContext context) { }
		public string ScriptPath => "/";
	}

	/// <summary>The response of a console run is the start's output: "name: value" header lines, a blank line, the body.</summary>
	public class GxHttpResponse
	{
		bool body;
		public GxHttpResponse(GeneXus.Application.IGxContext context) { }
		public void AddHeader(string name, string value) { Console.WriteLine(name + ": " + value); }
		public void AddFile(string path)
		{
			byte[] bytes = File.ReadAllBytes(path);
			if (!body) Console.WriteLine();
			body = true;
			Console.Out.Flush();
			Stream output = Console.OpenStandardOutput();
			output.Write(bytes, 0, bytes.Length);
			output.Flush();
		}
	}
}

namespace GeneXus.Application
{
	public interface IGxContext
	{
		short Gx_err { get; set; }
		string Gx_emsg { get; set; }
		string Gx_etb { get; set; }
		string Gx_dbt { get; set; }
		string Gx_ope { get; set; }
		short Gx_eop { get; set; }
		GxErrorHandlerInfo ErrorHandlerInfo { get; }
		LocalUtil localUtil { get; }
		GxFileIO FileIOInstance { get; }
		IGxDataStore GetDataStore(string id);
		void AddDataStore(IGxDataStore ds);
		void CommitDataStores(string callerName, params IDataStoreProvider[] providers);
		void CloseConnections();
		void SetDefaultTheme(string theme);
		void SetSubmitInitialConfig(IGxContext caller);
		string GetPhysicalPath();
		int FileExists(string path);
		IGxSession GetSession();
		string GetCookie(string name);
		short SetCookie(string name, string value, string path, DateTime expires, string domain, int secure);
		int GetHttpSecure();
		string GetRemoteAddress();
		string GetMessage(string id, string lang);
		void PopUp(string url, object[] args);
		GeneXus.Procedure.msglist GX_msglist { get; }
	}

	public class GxContext : IGxContext
	{
		readonly List<IGxDataStore> dataStores = new List<IGxDataStore>();
		static readonly Dictionary<string, string> cookies = new Dictionary<string, string>();
		public short Gx_err { get; set; }
		public string Gx_emsg { get; set; } = "";
		public string Gx_etb { get; set; } = "";
		public string Gx_dbt { get; set; } = "";
		public string Gx_ope { get; set; } = "";
		public short Gx_eop { get; set; }
		public GxErrorHandlerInfo ErrorHandlerInfo { get; } = new GxErrorHandlerInfo();
		public LocalUtil localUtil { get; } = new LocalUtil();
		public GxFileIO FileIOInstance { get; } = new GxFileIO();
		/// <summary>The messages for the user of every procedure run in this context (the page shows them).</summary>
		public GeneXus.Procedure.msglist GX_msglist { get; } = new GeneXus.Procedure.msglist();

		public IGxDataStore GetDataStore(string id)
		{
			foreach (IGxDataStore ds in dataStores)
				if (string.Equals(ds.Id, id, StringComparison.OrdinalIgnoreCase)) return ds;
			return null;
		}
		public void AddDataStore(IGxDataStore ds) { dataStores.Add(ds); }
		public void CommitDataStores(string callerName, params IDataStoreProvider[] providers)
		{
			foreach (IGxDataStore ds in dataStores) ds.Commit();
		}
		/// <summary>Closes every connection; work not committed is rolled back.</summary>
		public void CloseConnections()
		{
			foreach (IGxDataStore ds in dataStores) ds.Close();
		}
		public void SetDefaultTheme(string theme) { }
		/// <summary>A submitted copy shares the caller's data store settings (it opens its own connections).</summary>
		public void SetSubmitInitialConfig(IGxContext caller) { }
		/// <summary>The application folder (where Programs.exe stands), with a trailing separator.</summary>
		public string GetPhysicalPath()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			return dir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? dir : dir + Path.DirectorySeparatorChar;
		}
		/// <summary>1 when the file exists (relative names from the application folder), 0 otherwise.</summary>
		public int FileExists(string path) { return File.Exists(Path.IsPathRooted(path) ? path : Path.Combine(GetPhysicalPath(), path)) ? 1 : 0; }
		public IGxSession GetSession() { return GxProcessSession.Instance; }
		public string GetCookie(string name) { lock (cookies) return cookies.TryGetValue(name, out string v) ? v : ""; }
		public short SetCookie(string name, string value, string path, DateTime expires, string domain, int secure)
		{
			lock (cookies) cookies[name] = value ?? "";
			return 0;
		}
		public int GetHttpSecure() { return 0; }
		/// <summary>A console run has no remote peer: the address is this machine's.</summary>
		public string GetRemoteAddress() { return "127.0.0.1"; }
		static readonly Dictionary<string, string> messages = new Dictionary<string, string>
		{
			{ "GXM_noupdate", "No se pudo actualizar el registro" },
		};
		public string GetMessage(string id, string lang) { return messages.TryGetValue(id, out string m) ? m : id; }
		/// <summary>No window in a console run: the page that would pop up is written to the output.</summary>
		public void PopUp(string url, object[] args) { Console.WriteLine("popup: " + url); }
	}

	/// <summary>Calls a procedure by name, as the generator's by-name call does.</summary>
	public static class ClassLoader
	{
		public static void Execute(string assemblyName, string nspace, string className, object[] constructorArgs, string methodName, object[] args)
		{
			Type type = null;
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = asm.GetType(nspace + "." + className, false, true);
				if (type != null) break;
			}
			if (type == null) throw new TypeLoadException("class not found: " + nspace + "." + className);
			object target = Activator.CreateInstance(type, constructorArgs);
			MethodInfo method = null;
			foreach (MethodInfo m in type.GetMethods())
				if (string.Equals(m.Name, methodName, StringComparison.OrdinalIgnoreCase) && m.GetParameters().Length == args.Length) { method = m; break; }
			if (method == null) throw new MissingMethodException(type.FullName, methodName);
			method.Invoke(target, args);
		}
	}
}

namespace GeneXus.Procedure
{
	using GeneXus.Application;

	public abstract class GXProcedure
	{
		public IGxContext context;
		protected bool IsMain;
		protected short Gx_err;
		protected msglist GX_msglist => context.GX_msglist;

		public virtual void initialize() { }
		public virtual void cleanup() { }
		/// <summary>A main procedure shows the messages it collected when it ends.</summary>
		protected void ExitApp()
		{
			if (IsMain) GX_msglist.Flush();
		}
		public static WaitCallback PropagateCulture(WaitCallback callback)
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			return state => { Thread.CurrentThread.CurrentCulture = culture; callback(state); };
		}
		/// <summary>Runs the work on a pool thread (the generated executeSubmit).</summary>
		protected void Submit(WaitCallback work, object state) { ThreadPool.QueueUserWorkItem(PropagateCulture(work), state); }
		protected string Encrypt64(string text, string key) { return GeneXus.Encryption.Crypto.Encrypt64(text, key); }
		protected string Decrypt64(string text, string key) { return GeneXus.Encryption.Crypto.Decrypt64(text, key); }
		protected string UriEncrypt64(string text, string key) { return Uri.EscapeDataString(GeneXus.Encryption.Crypto.Encrypt64(text, key)); }
		protected string formatLink(string link) { return link; }
	}

	/// <summary>Messages a procedure adds for the user; a console run prints them.</summary>
	public class msglist
	{
		readonly List<string> items = new List<string>();
		public void addItem(string text) { items.Add(text); }
		public void Flush()
		{
			foreach (string s in items) Console.WriteLine(s);
			items.Clear();
		}
	}
}

namespace GeneXus.Utils
{
	/// <summary>Delimited-file reads (dfropen/dfrnext/dfrgtxt/dfrclose) of one context.</summary>
	public class GxFileIO
	{
		StreamReader reader;
		string[] fields = new string[0];
		int fieldIndex;
		string fieldSep = ",", delimiter = "\"";

		public short dfropen(string path, int recordLength, string fieldSeparator, string stringDelimiter, string encoding)
		{
			try
			{
				dfrclose();
				Encoding enc = string.IsNullOrEmpty(encoding) ? Encoding.GetEncoding(1252) : Encoding.GetEncoding(encoding);
				reader = new StreamReader(path, enc);
				fieldSep = string.IsNullOrEmpty(fieldSeparator) ? "," : fieldSeparator;
				delimiter = stringDelimiter ?? "";
				return 0;
			}
			catch (IOException) { return -1; }
			catch (UnauthorizedAccessException) { return -1; }
		}
		/// <summary>Moves to the next record: 0 when there is one, 1 at the end of the file, -1 when no file is open.</summary>
		public short dfrnext()
		{
			if (reader == null) return -1;
			string line = reader.ReadLine();
			if (line == null) return 1;
			fields = Split(line);
			fieldIndex = 0;
			return 0;
		}
		string[] Split(string line)
		{
			List<string> result = new List<string>();
			StringBuilder cur = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < line.Length; i++)
			{
				if (delimiter.Length > 0 && string.CompareOrdinal(line, i, delimiter, 0, delimiter.Length) == 0) { quoted = !quoted; i += delimiter.Length - 1; continue; }
				if (!quoted && string.CompareOrdinal(line, i, fieldSep, 0, fieldSep.Length) == 0) { result.Add(cur.ToString()); cur.Clear(); i += fieldSep.Length - 1; continue; }
				cur.Append(line[i]);
			}
			result.Add(cur.ToString());
			return result.ToArray();
		}
		/// <summary>Reads the next field of the record as text (at most <paramref name="length"/> characters); 1 when the record has no more fields.</summary>
		public short dfrgtxt(out string value, int length)
		{
			if (fieldIndex >= fields.Length) { value = ""; return 1; }
			value = fields[fieldIndex++];
			if (value.Length > length) value = value.Substring(0, length);
			return 0;
		}
		public short dfrclose()
		{
			if (reader == null) return -1;
			reader.Dispose();
			reader = null;
			return 0;
		}
	}
}

// Namespaces the generated files name in their using lines but take nothing from.
namespace GeneXus { internal static class NamespaceMark { } }
namespace GeneXus.XML { internal static class NamespaceMark { } }
namespace GeneXus.Xml { internal static class NamespaceMark { } }
namespace GeneXus.Search { internal static class NamespaceMark { } }
namespace GeneXus.Resources { internal static class NamespaceMark { } }
namespace GeneXus.Http.Client { internal static class NamespaceMark { } }
namespace GeneXus.Cache { internal static class NamespaceMark { } }
namespace GeneXus.Metadata { internal static class NamespaceMark { } }
namespace GeneXus.Reorg { internal static class NamespaceMark { } }
namespace GeneXus.Cryptography { internal static class NamespaceMark { } }
namespace GeneXus.WebControls { internal static class NamespaceMark { } }
namespace GeneXus.Web { internal static class NamespaceMark { } }
namespace GeneXus.Web.Security { internal static class NamespaceMark { } }
namespace GeneXus.WebSecurity { internal static class NamespaceMark { } }
namespace GeneXus.WebServices { internal static class NamespaceMark { } }
namespace GeneXus.Webservice.HttpClient { internal static class NamespaceMark { } }
namespace GeneXus.Mail { internal static class NamespaceMark { } }
namespace GeneXus.Mime { internal static class NamespaceMark { } }
namespace GeneXus.Messaging { internal static class NamespaceMark { } }
namespace GeneXus.Security { internal static class NamespaceMark { } }
namespace GeneXus.Services { internal static class NamespaceMark { } }
namespace GeneXus.Storage { internal static class NamespaceMark { } }
namespace GeneXus.Serialization { internal static class NamespaceMark { } }
namespace GeneXus.Configuration { internal static class NamespaceMark { } }
namespace GeneXus.Printer { internal static class NamespaceMark { } }
namespace GeneXus.Report { internal static class NamespaceMark { } }
namespace GeneXus.Reports { internal static class NamespaceMark { } }
namespace GeneXus.Db { internal static class NamespaceMark { } }
namespace GeneXus.Presentation.WebGroup { internal static class NamespaceMark { } }
namespace GeneXus.Presentation.WebControls { internal static class NamespaceMark { } }
namespace GeneXus.Data.Types { internal static class NamespaceMark { } }
namespace GeneXus.Data.Access { internal static class NamespaceMark { } }
namespace GeneXus.Data.Formulas { internal static class NamespaceMark { } }
namespace GeneXus.Data.Rest { internal static class NamespaceMark { } }
namespace GeneXus.Data.Cursor { internal static class NamespaceMark { } }
namespace GeneXus.Data.NTier.ADO { internal static class NamespaceMark { } }
namespace GeneXus.Data.NTier.Reports { internal static class NamespaceMark { } }
namespace GxClasses.Web { internal static class NamespaceMark { } }
namespace GxClasses.Web.Middleware { internal static class NamespaceMark { } }
namespace Jayrock.Json { internal static class NamespaceMark { } }
namespace GeneXus.Diagnostics { internal static class NamespaceMark { } }
namespace GeneXus.Distributed { internal static class NamespaceMark { } }
namespace GeneXus.HTTP { internal static class NamespaceMark { } }
namespace GeneXus.HTTP.Client { internal static class NamespaceMark { } }
namespace GeneXus.Management { internal static class NamespaceMark { } }
namespace GeneXus.Mime.ContentTypes { internal static class NamespaceMark { } }
