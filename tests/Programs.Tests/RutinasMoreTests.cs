using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using RutinasNET;
using Xunit;

namespace Programs.Tests
{
	public class RutinasMoreTests
	{
		static string NewDir(string name)
		{
			string dir = Path.Combine(Path.GetTempPath(), name + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void IniFileKeepsValuesAndAMissingKeyGivesEmpty()
		{
			string ini = Path.Combine(NewDir("ini"), "gente.ini");
			A_Varias.IniWriteValue(ini, "Base", "Servidor", "127.0.0.1");
			A_Varias.IniWriteValue(ini, "BASE", "Usuario", "sa");
			A_Varias.IniWriteValue(ini, "base", "servidor", "localhost");
			Assert.Equal("localhost", A_Varias.IniReadValue(ini, "base", "SERVIDOR"));
			Assert.Equal("sa", A_Varias.IniReadValue(ini, "Base", "usuario"));
			Assert.Equal("", A_Varias.IniReadValue(ini, "Base", "Contrasenia"));
		}

		[Fact]
		public void ImprimirSendsTheWorkbookToTheSpool()
		{
			string xls = Path.Combine(NewDir("office"), "planilla" + Guid.NewGuid().ToString("N") + ".xlsx");
			File.WriteAllText(xls, "datos");
			A_Office.Imprimir(xls, out int ret, out string retMsg);
			Assert.Equal(0, ret);
			string spool = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "spool");
			Assert.Equal("datos", File.ReadAllText(Directory.GetFiles(spool, "*" + Path.GetFileName(xls)).Single()));
		}

		[Fact]
		public void ImprimirOfAMissingPdfReportsIt()
		{
			A_PDF.Imprimir(Path.Combine(NewDir("pdf"), "noexiste.pdf"), out int ret, out string retMsg);
			Assert.Equal(1, ret);
			Assert.NotEqual("", retMsg);
		}

		[Fact]
		public void CuboBuildsTheLocalCubeFile()
		{
			string cub = Path.Combine(NewDir("cubo"), "ventas.cub");
			new A_Cubo().Conecta(cub, "Provider=MSDASQL;DSN=gente", "CREATE CUBE Ventas (DIMENSION Mes, MEASURE Importe)",
				"INSERT INTO Ventas (Mes, Importe) SELECT Mes, Importe FROM Ventas");
			Assert.Equal(new[] { "SOURCE_DSN=Provider=MSDASQL;DSN=gente", "CREATE CUBE Ventas (DIMENSION Mes, MEASURE Importe)",
				"INSERT INTO Ventas (Mes, Importe) SELECT Mes, Importe FROM Ventas" }, File.ReadAllLines(cub));
		}

		[Fact]
		public void GetHttpTextReadsTheWholePage()
		{
			var listener = new HttpListener();
			int port = 0;
			for (int p = 18080; port == 0; p++)
				try { listener.Prefixes.Clear(); listener.Prefixes.Add("http://127.0.0.1:" + p + "/"); listener.Start(); port = p; }
				catch (HttpListenerException) { listener = new HttpListener(); }
			string page = "<html>" + new string('x', 20000) + "</html>";
			Task.Run(() =>
			{
				HttpListenerContext c = listener.GetContext();
				byte[] b = System.Text.Encoding.ASCII.GetBytes(page);
				c.Response.OutputStream.Write(b, 0, b.Length);
				c.Response.Close();
			});
			new Pruebas().GetHttpText("http://127.0.0.1:" + port + "/consulta", out string texto, out int ret, out string retMsg);
			listener.Stop();
			Assert.Equal(0, ret);
			Assert.Equal(page, texto);
		}
	}
}
