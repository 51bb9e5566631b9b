using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Programs;
using Xunit;

namespace Programs.Tests
{
	/// <summary>
	/// Runs the start as a person does (mono Programs.exe, MONO_IOMAP=all) in a private copy of the program folder,
	/// on one company database made by the project's own script runner from Empresa.sql. Needs the services.
	/// </summary>
	static class Gente
	{
		static readonly string Bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin"));
		public static readonly Encoding W1252 = Encoding.GetEncoding(1252);

		/// <summary>A copy of the program folder (hard links, its own gente.ini); extra lines go to the end of gente.ini.</summary>
		public static string Folder(string iniLines = "")
		{
			string dir = Path.Combine(Path.GetTempPath(), "gente" + Guid.NewGuid().ToString("N")), ini = Path.Combine(dir, "gente.ini");
			Exec(null, "", "cp", "-al", Bin, dir);
			string text = File.ReadAllText(ini, W1252) + iniLines;
			File.Delete(ini);
			File.WriteAllText(ini, text, W1252);
			return dir;
		}

		static string Exec(string dir, string empresa, string program, params string[] args) => Exec(dir, empresa, out int rc, program, args);

		static string Exec(string dir, string empresa, out int rc, string program, params string[] args)
		{
			var psi = new ProcessStartInfo(program, string.Join(" ", args.Select(a => "\"" + a + "\"")))
			{ UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, StandardOutputEncoding = Encoding.UTF8, WorkingDirectory = dir ?? "" };
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			psi.EnvironmentVariables["LANG"] = "C.UTF-8";
			psi.EnvironmentVariables["GENTE_EMPRESA"] = empresa;
			using (Process p = Process.Start(psi))
			{
				string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
				p.WaitForExit();
				rc = p.ExitCode;
				return output;
			}
		}

		/// <summary>mono Programs.exe args in the folder, as a person runs a job on the company database (GENTE_EMPRESA).</summary>
		public static string Start(string dir, params string[] args) => Exec(dir, Empresa.Value, "mono", new[] { "Programs.exe" }.Concat(args).ToArray());

		/// <summary>mono Programs.exe args in the folder, no company chosen.</summary>
		public static string Run(string dir, params string[] args) => Run(dir, out int rc, args);

		/// <summary>mono Programs.exe args in the folder, no company chosen; rc is its exit code.</summary>
		public static string Run(string dir, out int rc, params string[] args) => Exec(dir, "", out rc, "mono", new[] { "Programs.exe" }.Concat(args).ToArray());

		/// <summary>The rows of a statement (values as parameters @p0, @p1 ...), columns joined by "|" and trimmed.</summary>
		public static List<string> Sql(string db, string sql, params object[] valores)
		{
			using (var c = new SqlConnection("Server=127.0.0.1,1433;User Id=sa;Password=Gente.2026;Database=" + db))
			using (var cmd = new SqlCommand(sql, c))
			{
				c.Open();
				for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i]);
				var rows = new List<string>();
				using (SqlDataReader r = cmd.ExecuteReader())
					do
						while (r.Read())
							rows.Add(string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => Convert.ToString(r[i], CultureInfo.InvariantCulture).TrimEnd())));
					while (r.NextResult());
				return rows;
			}
		}

		/// <summary>The number a query answers.</summary>
		public static int Numero(string db, string sql) => int.Parse(Sql(db, sql)[0]);

		/// <summary>
		/// Login steps 1 to 3 (pgente): the server into the session's globals (Base "master"), then the master
		/// database made and upgraded if missing, as the login makes it before any company is used.
		/// </summary>
		public static void Master()
		{
			IGxContext ctx = new GxContext();
			DataStoreUtil.LoadDataStores(ctx);
			string mal = "N";
			for (short paso = 1; paso <= 3; paso++)
				new pgente(ctx).execute(paso, ref mal);
			Assert.Equal("N", mal);
			ctx.CloseConnections();
		}

		/// <summary>A new company database from Empresa.sql, run by pejecutascript once the login's first steps have run (Master).</summary>
		public static string NuevaEmpresa(string db)
		{
			Master();
			Sql("master", "DROP DATABASE IF EXISTS [" + db + "]");
			Sql("master", "CREATE DATABASE [" + db + "]");
			new getpathapplication().execute(out string carpeta);
			new pejecutascript().execute(db, carpeta + "Empresa.sql", "N", "", out short ret);
			Assert.Equal(0, ret);
			return db;
		}

		/// <summary>The company database of the jobs: a new one, brought up to date as the login does (pcnv, psdocnv).</summary>
		public static readonly Lazy<string> Empresa = new Lazy<string>(() =>
		{
			string db = NuevaEmpresa("gentetestlic"), dir = Folder();
			string output = Exec(dir, db, "mono", "Programs.exe", "pcnv", "35", "") + Exec(dir, db, "mono", "Programs.exe", "psdocnv");
			Assert.True(Sql(db, "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME IN ('PlanLice', 'AreaTrab', 'CateTrab')")[0] == "3", output);
			return db;
		});
	}

	public class ImportTests
	{
		/// <summary>Each import reads its ';' file (header line, a quoted field, accents in Windows-1252) into its table.</summary>
		[Theory]
		[InlineData("paddgrupos", "GruposPTU.txt", "GrupoTra", 1)]
		[InlineData("paddsbgrupos", "SubGruposPTU.txt", "SubGruTr", 2)]
		[InlineData("paddcapitulos", "CapitulosPTU.txt", "Capitulo", 3)]
		[InlineData("paddbandejas", "BandejasPTU.txt", "BandejaT", 4)]
		[InlineData("paddarea", "AreasPTU.txt", "AreaTrab", 5)]
		[InlineData("paddcateg", "CategoriasPTU.txt", "CateTrab", 6)]
		public void ImportFillsItsTable(string procedure, string file, string table, int keys)
		{
			string dir = Gente.Folder();
			string Keys(int n) => string.Join(";", Enumerable.Range(n, keys));
			File.WriteAllLines(Path.Combine(dir, file), new[] { "Codigos;Descripcion", Keys(1) + ";\"Área; norte\"", Keys(7) + ";Producción" }, Gente.W1252);
			Gente.Start(dir, procedure);
			Assert.Equal(new[] { Keys(1).Replace(';', '|') + "|Área; norte", Keys(7).Replace(';', '|') + "|Producción" },
				Gente.Sql(Gente.Empresa.Value, "SELECT * FROM " + table + " ORDER BY 1"));
		}

		[Fact]
		public void ImportWithoutItsFileLeavesTheTableAsItWas()
		{
			string before = Gente.Sql(Gente.Empresa.Value, "SELECT COUNT(*) FROM GrupoTra")[0];
			Assert.DoesNotContain("Exception", Gente.Start(Gente.Folder(), "paddgrupos"));
			Assert.Equal(before, Gente.Sql(Gente.Empresa.Value, "SELECT COUNT(*) FROM GrupoTra")[0]);
		}

		[Fact]
		public void DownloadHandsTheFileToTheResponse()
		{
			string dir = Gente.Folder(), file = Path.Combine(dir, "informe.txt");
			File.WriteAllText(file, "contenido del informe");
			string output = Gente.Start(dir, "download", "Informe de abril.txt", "text/plain", file);
			Assert.Contains("Content-Type: text/plain", output);
			Assert.Contains("Content-Disposition: attachment;filename=Informe de abril.txt", output);
			Assert.Contains("contenido del informe", output);
			Assert.Contains("aP0_NomArch = Informe de abril.txt", output);
		}

		[Fact]
		public void LegajoFoldersInTheCloudAreCreatedAndStored()
		{
			string legajos = Path.Combine(Path.GetTempPath(), "legajos" + Guid.NewGuid().ToString("N")) + "/";
			Gente.Start(Gente.Folder("Nube=S\r\nPath_Unidad_Legajo=" + legajos + "\r\n"), "pchecklegajonube", "S");
			List<string> rutas = Gente.Sql(Gente.Empresa.Value, "SELECT ParParamet, ParValorCa FROM Parametr WHERE ParTabla = 'funciona' ORDER BY ParParamet");
			Assert.Equal(new[] { "RutaAdjun", "RutaFotos" }, rutas.Select(r => r.Split('|')[0]));
			Assert.EndsWith(Gente.Empresa.Value + "\\Adjuntos", rutas[0]);
			Assert.EndsWith(Gente.Empresa.Value + "\\Fotos", rutas[1]);
			Assert.All(rutas, r => Assert.True(Directory.Exists(r.Split('|')[1].Replace('\\', '/')), r));
			Assert.StartsWith(legajos, rutas[1].Split('|')[1]);
		}
	}
}
