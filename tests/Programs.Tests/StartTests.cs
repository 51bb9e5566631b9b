using System.Diagnostics;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Programs.Tests
{
	/// <summary>The start's own jobs (Start.cs), run as a person does: mono Programs.exe in a copy of the program folder.</summary>
	public class StartTests
	{
		[Fact]
		public void CompanyOfGenteEmpresaServesTheLibraryCalls()
		{
			const string db = "gentetest15t";
			Gente.Sql("master", "DROP DATABASE IF EXISTS " + db);
			Gente.Sql("master", "CREATE DATABASE " + db);
			Gente.Sql(db, "CREATE TABLE Parametr (ParTabla char(10) NOT NULL, ParParamet char(10) NOT NULL, ParIndice smallint NOT NULL, ParValorCa char(100) NULL, ParBinario varbinary(max) NULL, PRIMARY KEY (ParTabla, ParParamet, ParIndice))");
			Gente.Sql(db, "INSERT INTO Parametr VALUES (@p0, @p1, 0, @p2, @p3)", "AFIP", "produccion", "crt", new byte[] { 72, 111, 108, 97 });
			string output = Start(db, out int rc, "RutinasNET.A_InterfaseGX.Call_Pparlb", "AFIP", "produccion");
			Assert.Contains("ret = 0", output);
			string ruta = output.Split('\n').First(l => l.StartsWith("rutaE = ")).Substring(8).Trim();
			Assert.Equal("Hola", File.ReadAllText(ruta));
		}

		[Fact]
		public void ListsAreSplitAndJoinedBySemicolons()
		{
			string lineas = Path.GetTempFileName();
			Assert.Contains("aP2_ok = True", Start("", out int rc, "pvalestlic", "PEN", "APR;PEN;REC"));
			Assert.Contains("return = True", Start("", out rc, "RutinasNET.A_Varias.EscribirLineasArchivo", lineas, "uno;dos"));
			Assert.Equal(new[] { "uno", "dos" }, File.ReadAllLines(lineas));
			Assert.Contains("return = Gente;datos", Start("", out rc, "RutinasNET.A_Varias.GetCarpetas", "C:\\Gente\\datos"));
		}

		[Fact]
		public void CallsJoinedByPlusKeepTheLibraryStateInOneRun()
		{
			string xls = Path.GetTempFileName();
			Start("", out int rc, "RutinasNET.A_Excel.XLSCreaDoc", "+", "RutinasNET.A_Excel.XLSFila", "", "+", "RutinasNET.A_Excel.XLSChar", "", "Sueldo",
				"+", "RutinasNET.A_Excel.XLSImpo", "", "1234.5", "+", "RutinasNET.A_Excel.XLSFinDoc", xls);
			using (FileStream f = File.OpenRead(xls))
			{
				IRow row = new HSSFWorkbook(f).GetSheetAt(0).GetRow(0);
				Assert.Equal("Sueldo", row.GetCell(0).StringCellValue);
				Assert.Equal(1234.5, row.GetCell(1).NumericCellValue);
			}
			Assert.Contains("return = Gerencia", Start("", out rc, "RutinasNET.A_Globales2.establece", "7", "Gerencia", "+", "RutinasNET.A_Globales2.obtiene", "7"));
		}

		[Fact]
		public void FailedCallEndsWithOneAndItsInnermostError()
		{
			string output = Start("", out int rc, "download", "x.txt", "text/plain", "/tmp/gentetest15-no-existe.txt");
			Assert.Equal(1, rc);
			Assert.Contains("FileNotFoundException", output);
			Assert.Contains("no such program: nohay", Start("", out rc, "nohay"));
			Assert.Equal(1, rc);
		}

		/// <summary>mono Programs.exe args in a copy of the program folder with GENTE_EMPRESA = db: the output and the exit code.</summary>
		static string Start(string db, out int rc, params string[] args)
		{
			var psi = new ProcessStartInfo("mono", string.Join(" ", new[] { "Programs.exe" }.Concat(args).Select(a => "\"" + a + "\"")))
			{ UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = Gente.Folder() };
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			psi.EnvironmentVariables["GENTE_EMPRESA"] = db;
			using (Process p = Process.Start(psi))
			{
				string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
				p.WaitForExit();
				rc = p.ExitCode;
				return output;
			}
		}
	}
}
