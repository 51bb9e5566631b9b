using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Windows.Forms;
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
			string page = "<html>Año" + new string('x', 20000) + "</html>";
			Task.Run(() =>
			{
				HttpListenerContext c = listener.GetContext();
				byte[] b = System.Text.Encoding.UTF8.GetBytes(page);
				c.Response.OutputStream.Write(b, 0, b.Length);
				c.Response.Close();
			});
			new Pruebas().GetHttpText("http://127.0.0.1:" + port + "/consulta", out string texto, out int ret, out string retMsg);
			listener.Stop();
			Assert.Equal(0, ret);
			Assert.Equal(page, texto);
		}

		[Fact]
		public void EjecutaProcesoEndsWhenTheProgramWritesMoreThanAPipeHolds()
		{
			Assert.True(Task.Run(() => A_Varias.EjecutaProceso("seq", "1 100000")).Wait(60000));
		}

		const string Servidor = "127.0.0.1", Usuario = "sa", Clave = "Gente.2026";

		/// <summary>Runs act on the first visible form of type T once it opens (what a person would do there).</summary>
		static void CuandoAbra<T>(Action<T> act) where T : Form
		{
			var t = new Timer { Interval = 200 };
			int ticks = 0;
			t.Tick += (s, e) =>
			{
				T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
				if (f != null) { t.Stop(); act(f); }
				else if (++ticks > 150) { t.Stop(); foreach (Form x in Application.OpenForms.Cast<Form>().ToList()) x.Close(); }
			};
			t.Start();
		}

		static Control Control(Control padre, string nombre) => padre.Controls.Find(nombre, true).Single();

		[Fact]
		public void ReportWindowShowsTheTableAndPrintsItsLabels()
		{
			System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
			try { Gente.Sql("master", "CREATE DATABASE gentetest1"); } catch (SqlException) { }
			string tabla = "InfPrueba" + Guid.NewGuid().ToString("N").Substring(0, 8);
			Gente.Sql("gentetest1", "CREATE TABLE " + tabla + " (Legajo int, Nombre varchar(40), [*] varchar(1), Importe decimal(12,2), Acumulado decimal(12,2), Id int)");
			try
			{
				Gente.Sql("gentetest1", "INSERT INTO " + tabla + " VALUES (7, 'Ana Pérez', '', 100.50, NULL, 1), (12, 'Luis Gómez', '', 200, NULL, 2), (NULL, 'Total', '*', 300.50, NULL, 3)");
				new A_Informes().CalculaAcumulado(Usuario, Clave, Servidor, "gentetest1.." + tabla, " order by Id", out int ret, out string retMsg);
				Assert.True(ret == 0, retMsg);

				string dir = NewDir("etiquetas"), plantilla = Path.Combine(dir, "sobre.txt"), formulario = Path.Combine(dir, "etiquetas.prn");
				File.WriteAllText(plantilla, "<Nombre          >|\r\nLeg. [Legajo  ]|\r\n");
				string[] campos = null, celdas = null, encabezado = null;
				Action<string> emite = salida => new A_Informes().Emite(Servidor, Usuario, Clave, "gentetest1", tabla, "Legajo, Nombre, [*], Importe, Acumulado, Id", "Id", 2,
					"Sueldos", "Noviembre", "Empresa de prueba", "V", 1, "Liquidación 11", salida, new decimal[] { 6, 30, 1, 12, 12, 0 },
					plantilla, formulario, new[] { "N", "C", "C", "N", "N", "N" }, new[] { "<Nombre          >", "[Legajo  ]" }, new[] { "I", "D" }, new[] { "", "0000" });

				CuandoAbra<MuestraInforme>(f =>
				{
					var grid = f.Controls.OfType<DataGridView>().Single();
					campos = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).ToArray();
					celdas = grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue))).ToArray();
					encabezado = f.Controls.OfType<Label>().OrderBy(l => l.Top).Select(l => l.Text).ToArray();
					f.Close();
				});
				emite("P");
				Assert.Equal(new[] { "Legajo", "Nombre", "*", "Importe", "Acumulado" }, campos);
				Assert.Equal(new[] { "7|Ana Pérez||100.5|100.5|1", "12|Luis Gómez||200|300.5|2", "|Total|*|300.5||3" }, celdas);
				Assert.Equal(new[] { "Sueldos", "Empresa de prueba", "Liquidación 11 - Noviembre" }, encabezado);

				WPrefImpEtiquetas pref = null;
				CuandoAbra<WPrefImpEtiquetas>(f =>
				{
					pref = f;
					((NumericUpDown)Control(f, "NU_Repeticiones")).Value = 2;
					((Button)Control(f, "btnConfirmar")).PerformClick();
				});
				emite("E");
				string ana = "Ana Pérez         |\r\nLeg.       0007|\r\n", luis = "Luis Gómez        |\r\nLeg.       0012|\r\n";
				Assert.Equal(ana + ana + luis + luis, File.ReadAllText(formulario, System.Text.Encoding.GetEncoding(1252)));
				Assert.True(pref.IsDisposed);
			}
			finally
			{
				Gente.Sql("gentetest1", "DROP TABLE " + tabla);
			}
		}

		[Fact]
		public void GetGroupsAndMembersListsTheDirectory()
		{
			// The directory server of .ci/slapd; the group and the user are added as an administrator would.
			var add = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ldapadd",
				"-c -x -H ldap://127.0.0.1:3389 -D cn=admin,dc=gente,dc=test -w Gente.2026") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true });
			add.StandardInput.Write("dn: uid=rperez,ou=usuarios,dc=gente,dc=test\nobjectClass: inetOrgPerson\nuid: rperez\ncn: Rosa Perez\nsn: Perez\n\n"
				+ "dn: cn=Liquidadores,ou=grupos,dc=gente,dc=test\nobjectClass: groupOfNames\ncn: Liquidadores\nmember: uid=rperez,ou=usuarios,dc=gente,dc=test\n");
			add.StandardInput.Close();
			add.WaitForExit();
			var salida = new StringWriter();
			TextWriter consola = Console.Out;
			Console.SetOut(salida);
			try { A_LDAP.GetGroupsAndMembers(); }
			finally { Console.SetOut(consola); }
			string[] nombres = salida.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			Assert.True(Array.IndexOf(nombres, "Liquidadores") >= 0 && Array.IndexOf(nombres, "Liquidadores") < Array.IndexOf(nombres, "Rosa Perez"), salida.ToString());
		}
	}
}
