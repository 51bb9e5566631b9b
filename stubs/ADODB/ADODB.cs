// Stand-in for ADODB: only the members A_Cubo calls. The OLAP provider is the engine here: opening
// a connection whose string names LOCATION and CREATECUBE writes the cube's definition (source,
// CREATE CUBE and INSERT INTO statements) to the LOCATION file, as the provider builds a local cube.
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace ADODB
{
	public interface Connection
	{
		string Provider { get; set; }
		string ConnectionString { get; set; }
		void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1);
		void Close();
	}

	public class ConnectionClass : Connection
	{
		public string Provider { get; set; } = "MSDASQL";
		public string ConnectionString { get; set; } = "";
		bool open;

		public void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1)
		{
			if (open) throw new InvalidOperationException("La conexión ya está abierta.");
			if (ConnectionString != "") this.ConnectionString = ConnectionString;
			if (!Provider.StartsWith("MSOLAP", StringComparison.OrdinalIgnoreCase))
				throw new NotSupportedException("Proveedor no disponible: " + Provider);
			// The values themselves hold ';' (SOURCE_DSN is a connection string), so the string is cut at the known keywords.
			var parts = Regex.Split(this.ConnectionString, @"(?:^|;)\s*(LOCATION|SOURCE_DSN|CREATECUBE|INSERTINTO)\s*=", RegexOptions.IgnoreCase);
			string location = null, source = "", create = null, insert = "";
			for (int i = 1; i + 1 < parts.Length; i += 2)
				switch (parts[i].ToUpperInvariant())
				{
					case "LOCATION": location = parts[i + 1].Trim(); break;
					case "SOURCE_DSN": source = parts[i + 1].Trim(); break;
					case "CREATECUBE": create = parts[i + 1].Trim(); break;
					case "INSERTINTO": insert = parts[i + 1].Trim(); break;
				}
			if (string.IsNullOrEmpty(location)) throw new ArgumentException("Falta LOCATION en la cadena de conexión.");
			if (create != null)
			{
				if (!create.StartsWith("CREATE CUBE", StringComparison.OrdinalIgnoreCase)) throw new ArgumentException("CREATECUBE no es una sentencia CREATE CUBE.");
				File.WriteAllLines(location, new[] { "SOURCE_DSN=" + source, create, insert });
			}
			else if (!File.Exists(location)) throw new FileNotFoundException("No existe el cubo " + location, location);
			open = true;
		}

		public void Close()
		{
			if (!open) throw new InvalidOperationException("La conexión está cerrada.");
			open = false;
		}
	}
}
