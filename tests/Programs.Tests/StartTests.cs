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
			Gente.Sql(Gente.Empresa.Value, "INSERT INTO Parametr (ParTabla, ParParamet, ParIndice, ParValorCa, ParBinario) VALUES (@p0, @p1, 0, @p2, @p3)", "AFIP", "homologa", "crt", new byte[] { 72, 111, 108, 97 });
			string output = Gente.Start(Gente.Folder(), "RutinasNET.A_InterfaseGX.Call_Pparlb", "AFIP", "homologa");
			Assert.Contains("ret = 0", output);
			string ruta = output.Split('\n').First(l => l.StartsWith("rutaE = ")).Substring(8).Trim();
			Assert.Equal("Hola", File.ReadAllText(ruta));
		}

		[Fact]
		public void ListsAreSplitAndJoinedBySemicolons()
		{
			string lineas = Path.GetTempFileName();
			Assert.Contains("aP2_ok = True", Gente.Run(Gente.Folder(), "pvalestlic", "PEN", "APR;PEN;REC"));
			Assert.Contains("return = True", Gente.Run(Gente.Folder(), "RutinasNET.A_Varias.EscribirLineasArchivo", lineas, "uno;dos"));
			Assert.Equal(new[] { "uno", "dos" }, File.ReadAllLines(lineas));
			Assert.Contains("return = Gente;datos", Gente.Run(Gente.Folder(), "RutinasNET.A_Varias.GetCarpetas", "C:\\Gente\\datos"));
		}

		[Fact]
		public void CallsJoinedByPlusKeepTheLibraryStateInOneRun()
		{
			string xls = Path.GetTempFileName();
			Gente.Run(Gente.Folder(), "RutinasNET.A_Excel.XLSCreaDoc", "+", "RutinasNET.A_Excel.XLSFila", "", "+", "RutinasNET.A_Excel.XLSChar", "", "Sueldo",
				"+", "RutinasNET.A_Excel.XLSImpo", "", "1234.5", "+", "RutinasNET.A_Excel.XLSFinDoc", xls);
			using (FileStream f = File.OpenRead(xls))
			{
				IRow row = new HSSFWorkbook(f).GetSheetAt(0).GetRow(0);
				Assert.Equal("Sueldo", row.GetCell(0).StringCellValue);
				Assert.Equal(1234.5, row.GetCell(1).NumericCellValue);
			}
			Assert.Contains("return = Gerencia", Gente.Run(Gente.Folder(), "RutinasNET.A_Globales2.establece", "7", "Gerencia", "+", "RutinasNET.A_Globales2.obtiene", "7"));
		}

		[Fact]
		public void FailedCallEndsWithOneAndItsInnermostError()
		{
			string output = Gente.Run(Gente.Folder(), out int rc, "download", "x.txt", "text/plain", "/tmp/gentetest15-no-existe.txt");
			Assert.Equal(1, rc);
			Assert.Contains("FileNotFoundException", output);
			Assert.Contains("no such program: nohay", Gente.Run(Gente.Folder(), out rc, "nohay"));
			Assert.Equal(1, rc);
		}
	}
}
