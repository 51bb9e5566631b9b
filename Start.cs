using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Programs
{
	/// <summary>
	/// The start of Programs.exe. It plays the part of the screens that are not in this source:
	///   Programs.exe &lt;procedure&gt; [arg ...]             runs GeneXus.Programs.&lt;procedure&gt;.execute
	///   Programs.exe RutinasNET.&lt;Class&gt;.&lt;Method&gt; [arg ...] runs a method of the helper library
	///   Programs.exe pgente &lt;user&gt; &lt;password&gt; &lt;company database&gt;  the login page (see Login)
	/// Arguments are converted from text (numbers, dates yyyy-mm-dd, S/N or true/false, lists split by ';',
	/// SDTs read from XML files); out and ref values are printed after the call. Several calls separated by
	/// a lone '+' run in order in one process, so the library's state stays between them.
	/// </summary>
	public static class Start
	{
		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.Error.WriteLine("usage: Programs.exe <procedure>|RutinasNET.<Class>.<Method> [arg ...]");
				return 2;
			}
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				if (args[0] == "pgente" && args.Length == 4)
					return Login(args[1], args[2], args[3]);
				if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GENTE_EMPRESA")))
					Empresa(Environment.GetEnvironmentVariable("GENTE_EMPRESA"));
				for (int i = 0, end; i < args.Length; i = end + 1)
				{
					end = Array.IndexOf(args, "+", i);
					if (end < 0) end = args.Length;
					Run(args[i], args.Skip(i + 1).Take(end - i - 1).ToArray());
				}
				return 0;
			}
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Console.Error.WriteLine(e.GetType().Name + ": " + e.Message);
				return 1;
			}
		}

		public static int Run(string name, string[] args)
		{
			Assembly asm = typeof(Start).Assembly;
			Type type;
			string methodName;
			object target = null;
			if (name.StartsWith("RutinasNET.", StringComparison.OrdinalIgnoreCase))
			{
				int dot = name.LastIndexOf('.');
				type = FindType(asm, name.Substring(0, dot));
				methodName = name.Substring(dot + 1);
			}
			else
			{
				type = FindType(asm, "GeneXus.Programs." + name);
				methodName = "execute";
			}
			if (type == null)
				throw new ArgumentException("no such program: " + name);
			MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
				.Where(m => string.Equals(m.Name, methodName, StringComparison.OrdinalIgnoreCase) && m.GetParameters().Length >= args.Length)
				.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
			if (method == null)
				throw new ArgumentException("no method " + methodName + " of " + type.FullName + " takes " + args.Length + " arguments");
			if (!method.IsStatic)
				target = Activator.CreateInstance(type);
			ParameterInfo[] pars = method.GetParameters();
			object[] values = new object[pars.Length];
			for (int i = 0; i < pars.Length; i++)
			{
				Type t = pars[i].ParameterType.IsByRef ? pars[i].ParameterType.GetElementType() : pars[i].ParameterType;
				values[i] = i < args.Length ? Convert(args[i], t, target) : (t.IsValueType ? Activator.CreateInstance(t) : (t == typeof(string) ? "" : null));
			}
			object result = method.Invoke(target, values);
			if (method.ReturnType != typeof(void))
				Console.WriteLine("return = " + Show(result));
			for (int i = 0; i < pars.Length; i++)
				if (pars[i].ParameterType.IsByRef)
					Console.WriteLine(pars[i].Name + " = " + Show(values[i]));
			return 0;
		}

		/// <summary>
		/// The login page's part: pgente steps 1 to 13 in one context, stopping at the first that answers
		/// mal = "S". Before step 5 it does what the company picker and the login form do once the master
		/// database is ready: the chosen database into the globals' Base, the login fields (SDTPGente) into
		/// the session (connections opened on "master" are closed); before step 8, the profile the user
		/// check of step 7 found. 1 when refused.
		/// </summary>
		public static int Login(string user, string password, string company)
		{
			GeneXus.Application.GxContext context = new GeneXus.Application.GxContext();
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
			GeneXus.Programs.SdtsdtGlobal global;
			GeneXus.Programs.SdtSDTPGente form = new GeneXus.Programs.SdtSDTPGente(context);
			string mal = "N";
			for (short step = 1; step <= 13 && mal != "S"; step++)
			{
				if (step == 5 || step == 8)
				{
					new GeneXus.Programs.getglobal(context).execute(out global);
					if (step == 5)
					{
						global.gxTpr_Base = company;
						new GeneXus.Programs.setglobal(context).execute(ref global);
						context.CloseConnections(); // the next use connects to the chosen database (beforeconnect)
						form.gxTpr_Usunombre = user; form.gxTpr_Usucontrasenia = password; form.gxTpr_Empresa = company; form.gxTpr_Usuario = user.ToUpperInvariant();
					}
					else
						form.gxTpr_Perfil = global.gxTpr_Prfclave;
					context.GetSession().Set("SDTPGente", form.ToXml(false, true, "", ""));
				}
				new GeneXus.Programs.pgente(context).execute(step, ref mal);
				Console.WriteLine("pgente " + step + ": mal = " + mal);
				context.GX_msglist.Flush();
			}
			context.CloseConnections();
			return mal == "S" ? 1 : 0;
		}

		static Type FindType(Assembly asm, string fullName)
		{
			return asm.GetTypes().FirstOrDefault(t => string.Equals(t.FullName, fullName, StringComparison.OrdinalIgnoreCase));
		}

		public static object Convert(string text, Type t, object procedure)
		{
			if (t == typeof(string)) return text;
			if (t == typeof(DateTime))
				return text == "" ? new DateTime(1, 1, 1) : DateTime.ParseExact(text, text.Length > 10 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd", CultureInfo.InvariantCulture);
			if (t == typeof(bool))
				return text == "S" || text == "s" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase) || text == "1";
			if (t.IsArray || typeof(IList).IsAssignableFrom(t))
			{
				string[] parts = text == "" ? new string[0] : text.Split(';');
				Type item = t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : typeof(string);
				Array a = Array.CreateInstance(item, parts.Length);
				for (int i = 0; i < parts.Length; i++)
					a.SetValue(Convert(parts[i], item, procedure), i);
				if (t.IsArray) return a;
				IList list = (IList)Activator.CreateInstance(t); // a GeneXus collection or an ArrayList
				foreach (object o in a) list.Add(o);
				return list;
			}
			if (t.IsPrimitive || t == typeof(decimal))
				return System.Convert.ChangeType(text == "" ? "0" : text, t, CultureInfo.InvariantCulture);
			// An SDT: built in the procedure's context and filled from the XML file the argument names.
			object context = procedure?.GetType().GetField("context", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(procedure);
			ConstructorInfo ctor = t.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == 1) ?? t.GetConstructor(Type.EmptyTypes);
			object sdt = ctor.Invoke(ctor.GetParameters().Length == 1 ? new[] { context } : new object[0]);
			if (text != "")
			{
				MethodInfo fromXml = t.GetMethods().First(m => m.Name == "FromXml" && m.GetParameters().Length > 0 && m.GetParameters()[0].ParameterType == typeof(string));
				object[] fargs = fromXml.GetParameters().Select((p, i) => i == 0 ? File.ReadAllText(text) : (p.ParameterType == typeof(string) ? (object)"" : null)).ToArray();
				fromXml.Invoke(sdt, fargs);
			}
			return sdt;
		}

		public static string Show(object value)
		{
			if (value == null) return "";
			if (value is DateTime d) return d.ToString(d.TimeOfDay.Ticks == 0 ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			if (value is IEnumerable list && !(value is string)) return string.Join(";", list.Cast<object>().Select(Show));
			if (value is IFormattable f) return f.ToString(null, CultureInfo.InvariantCulture);
			MethodInfo toXml = value.GetType().GetMethods().FirstOrDefault(m => m.Name == "ToXml" && m.GetParameters().Length == 4);
			if (toXml != null)
				return (string)toXml.Invoke(value, new object[] { false, true, "", "" });
			return value.ToString();
		}

		/// <summary>
		/// The company picker's part for a run from the start (GENTE_EMPRESA=&lt;database&gt;): the chosen company
		/// database into the globals' Base, which beforeconnect gives the Default data store; and, as login step 1
		/// does, the server and credentials (leeservidor) that steps running SQL of their own take from the globals.
		/// </summary>
		static void Empresa(string database)
		{
			GeneXus.Application.GxContext context = new GeneXus.Application.GxContext();
			new GeneXus.Programs.getglobal(context).execute(out GeneXus.Programs.SdtsdtGlobal global);
			global.gxTpr_Base = database;
			new GeneXus.Programs.setglobal(context).execute(ref global);
			new GeneXus.Programs.leeservidor(context).execute(out string servidor, out string usuario, out string clave, out short ret);
		}
	}
}
