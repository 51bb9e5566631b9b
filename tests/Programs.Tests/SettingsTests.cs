using System;
using System.IO;
using GeneXus.Programs;
using Xunit;

// The session of a console run is one store for the whole process, so tests must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Programs.Tests
{
	/// <summary>
	/// Settings, parameter store, audit and lookups, run against the shipped gente.ini (beside the program)
	/// and the company database of the jobs (Gente.Empresa), with the few rows these jobs read added here.
	/// </summary>
	public class SettingsTests
	{
		static string Db => Gente.Empresa.Value;
		static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
		static bool made;

		/// <summary>Each test starts from a session that names the test database and no server yet.</summary>
		public SettingsTests()
		{
			string db = Db;
			SdtsdtGlobal g = new SdtsdtGlobal(null);
			g.gxTpr_Base = db;
			g.gxTpr_Usunombre = "tester";
			new setglobal().execute(ref g);
			if (made) return;
			Gente.Sql(db, "INSERT INTO FunAtrib (FunAId, FunADescri) VALUES (@p0, @p1)", 3, "Talle de camisa");
			foreach (int id in new[] { 1, 2, 4 })
				Gente.Sql(db, "INSERT INTO Informe5 (InfCarId, InfCarDes) VALUES (@p0, @p1)", id, "Informe " + id);
			made = true;
		}

		/// <summary>The first row a query of the test database gives (values as @p0 ...), columns joined by "|".</summary>
		static string Q(string sql, params object[] valores) => Gente.Sql(Db, sql, valores)[0];

		static void WithIni(string from, string to, Action action)
		{
			string ini = Path.Combine(Dir, "gente.ini"), shipped = File.ReadAllText(ini);
			File.WriteAllText(ini, shipped.Replace(from, to));
			try { action(); } finally { File.WriteAllText(ini, shipped); }
		}

		// Credentials and settings

		[Fact]
		public void LeeservidorReadsTheShippedIni()
		{
			SdtsdtGlobal empty = new SdtsdtGlobal(null);
			new setglobal().execute(ref empty);
			new leeservidor().execute(out string servidor, out string usuario, out string contrasenia, out short ret);
			Assert.Equal(new object[] { "127.0.0.1", "sa", "Gente.2026", (short)0 }, new object[] { servidor, usuario, contrasenia, ret });
		}

		[Fact]
		public void LeegenteiniReadsAKey()
		{
			new leegenteini().execute("AUD_LOGIN", out string valor, out short ret);
			Assert.Equal(("S", (short)0), (valor, ret));
		}

		[Fact]
		public void LeegenteiniAnswers2ForAMissingKey()
		{
			new leegenteini().execute("noexiste", out string valor, out short ret);
			Assert.Equal(("", (short)2), (valor, ret));
		}

		[Fact]
		public void GetgenteinipathIsBesideTheProgram()
		{
			new getgenteinipath().execute(out string path);
			Assert.Equal(Path.Combine(Dir, "gente.ini"), path);
		}

		[Fact]
		public void PemplpreferenciasTakesTheDataFolderAndFallsBackToTemp()
		{
			string cli = "", ser = "", dat = "";
			new pemplpreferencias().execute(ref cli, ref ser, ref dat);
			new leegenteini().execute("carpetadat", out string carpetadat, out short ret);
			Assert.Equal((Dir + "PublicTempStorage", Dir + "PublicTempStorage", carpetadat), (cli, ser, dat));
		}

		[Fact]
		public void Pencryp64RoundTrips()
		{
			new pencryp64().execute("Gente.2026", out string enc);
			new pdecryp64().execute(enc, out string dec);
			Assert.NotEqual("Gente.2026", enc);
			Assert.Equal("Gente.2026", dec);
		}

		[Fact]
		public void PencriptarEncodesAndDecodes()
		{
			new pencriptar().execute("clave123", 20, "E", out string error, out string enc);
			new pencriptar().execute(enc, 20, "D", out string error2, out string dec);
			Assert.Equal(("N", "N"), (error, error2));
			Assert.NotEqual("clave123", enc.Trim());
			Assert.Equal("clave123", dec.Trim());
		}

		[Fact]
		public void PmanuclaveMakesAndReadsAKey()
		{
			string tipo = "UA", apl = "Gente", clave = "";
			short numero = 7;
			new pmanuclave().execute("A", ref tipo, ref apl, ref numero, ref clave);
			string tipo2 = "", apl2 = "";
			short numero2 = 0;
			new pmanuclave().execute("D", ref tipo2, ref apl2, ref numero2, ref clave);
			Assert.Equal(("UA", "Gente     ", (short)7), (tipo2, apl2, numero2));
		}

		[Fact]
		public void CreaarchivotmppathNamesAFileInTemp()
		{
			new creaarchivotmppath().execute("Prueba", "sql", out string path);
			Assert.StartsWith(Dir + "PublicTempStorage\\Prueba", path);
			Assert.EndsWith(".sql", path);
		}

		[Fact]
		public void GettempIsBesideTheProgram()
		{
			new gettemp().execute(out string tmp);
			Assert.Equal(Dir + "PublicTempStorage", tmp);
		}

		// The parameter store

		[Fact]
		public void PpargcWritesWhatPparlcReads()
		{
			string t = "VARIOS", p = "Titular", v = "Juan Perez", def = "ninguno";
			short i = 0;
			new ppargc().execute(ref t, ref p, ref i, ref v);
			string leido = "";
			new pparlc().execute(ref t, ref p, ref i, ref leido);
			string otro = "Otro";
			new pparlc().execute(ref t, ref otro, ref i, ref def);
			Assert.Equal(("Juan Perez", "ninguno"), (leido, def));
		}

		[Fact]
		public void PpargndWritesWhatPparln90Reads()
		{
			string t = "LDAP", p = "Puerto";
			short i = 0;
			decimal v = 389;
			int leido = 0;
			new ppargnd().execute(ref t, ref p, ref i, ref v);
			new pparln90().execute(ref t, ref p, ref i, ref leido);
			Assert.Equal(389, leido);
		}

		[Fact]
		public void Ppargn40WritesWhatPparln40Reads()
		{
			string t = "VARIOS", p = "PRUEBA40";
			short i = 0, v = 57, leido = 0;
			new ppargn40().execute(ref t, ref p, ref i, ref v);
			new pparln40().execute(ref t, ref p, ref i, ref leido);
			Assert.Equal((short)57, leido);
		}

		[Fact]
		public void PpargfWritesADate()
		{
			string t = "GI_MARCAS", p = "FCIERRE";
			short i = 0;
			DateTime d = new DateTime(2026, 3, 31);
			new ppargf().execute(ref t, ref p, ref i, ref d);
			Assert.StartsWith("2026-03-31", Q("SELECT CONVERT(varchar(10), ParValorFe, 120) FROM Parametr WHERE ParTabla = 'GI_MARCAS'"));
		}

		[Fact]
		public void PparlvReadsTheLongText()
		{
			Gente.Sql(Db, "INSERT INTO Parametr (ParTabla, ParParamet, ParIndice, ParValorCa, ParValorLV) VALUES ('FmtReloj', 'Texto', 1, '', @p0)", new string('x', 300));
			string t = "FmtReloj", p = "Texto", v = "";
			short i = 1;
			new pparlv().execute(ref t, ref p, ref i, ref v);
			Assert.Equal(new string('x', 300), v);
		}

		[Fact]
		public void PparlbWritesTheStoredFile()
		{
			Gente.Sql(Db, "INSERT INTO Parametr (ParTabla, ParParamet, ParIndice, ParValorCa, ParBinario) VALUES ('AFIP', 'produccion', 0, 'crt', @p0)", System.Text.Encoding.ASCII.GetBytes("Hello"));
			new pparlb().execute("AFIP", "produccion", out string ruta, out string ext, out short ret);
			Assert.Equal(("crt", (short)0, "Hello"), (ext, ret, File.ReadAllText(ruta)));
		}

		[Fact]
		public void PparamgrabaWritesTextNumberAndDate()
		{
			string t = "RESPAUTO", p = "Ultimo", c = "hecho";
			short i = 2;
			decimal n = 3;
			DateTime d = new DateTime(2026, 1, 2);
			new pparamgraba().execute(ref t, ref p, ref i, ref c, ref n, ref d);
			c = "rehecho";
			new pparamgraba().execute(ref t, ref p, ref i, ref c, ref n, ref d);
			Assert.Equal("rehecho|3", Q("SELECT RTRIM(ParValorCa) + '|' + CONVERT(varchar(10), CONVERT(int, ParValorNu)) FROM Parametr WHERE ParTabla = 'RESPAUTO'"));
		}

		[Fact]
		public void Ppare1AndPpare2Delete()
		{
			foreach (object[] fila in new[] { new object[] { "BORRAR", "a", 0 }, new object[] { "BORRAR", "a", 1 }, new object[] { "BORRAR", "b", 0 }, new object[] { "BORRAR2", "a", 0 } })
				Gente.Sql(Db, "INSERT INTO Parametr (ParTabla, ParParamet, ParIndice, ParValorCa) VALUES (@p0, @p1, @p2, '')", fila);
			string t = "BORRAR", p = "a", t2 = "BORRAR2";
			new ppare1().execute(ref t, ref p);
			string tras1 = Q("SELECT COUNT(*) FROM Parametr WHERE ParTabla = 'BORRAR'");
			Assert.Equal("BORRAR2", new ppare2().executeUdp(t2));
			Assert.Equal(("1", "0"), (tras1, Q("SELECT COUNT(*) FROM Parametr WHERE ParTabla = 'BORRAR2'")));
		}

		[Fact]
		public void PpargccommitKeepsOnlyWhatItCommits()
		{
			string t = "COMMIT", si = "Si", no = "No", v = "valor";
			short i = 0;
			bool commit = true, sinCommit = false;
			new ppargccommit().execute(ref t, ref si, ref i, ref v, ref commit);
			new ppargccommit().execute(ref t, ref no, ref i, ref v, ref sinCommit);
			Assert.Equal("Si", Q("SELECT RTRIM(ParParamet) FROM Parametr WHERE ParTabla = 'COMMIT'"));
			Assert.Equal("1", Q("SELECT COUNT(*) FROM Parametr WHERE ParTabla = 'COMMIT'"));
		}

		// Audit

		[Fact]
		public void PauditoriaWrapsLongTextAt200AndWritesNothingForAnEmptyText()
		{
			string antes = Q("SELECT COALESCE(MAX(AudCorrela), 0) FROM Auditori");
			short tarea = 5;
			string linea = "";
			new pauditoria().execute(ref tarea, ref linea);
			Assert.Equal(antes, Q("SELECT COALESCE(MAX(AudCorrela), 0) FROM Auditori"));
			linea = new string('a', 150) + " " + new string('b', 100);
			new pauditoria().execute(ref tarea, ref linea);
			long correla = long.Parse(antes) + 1;
			Assert.Equal("2", Q("SELECT COUNT(*) FROM Auditori WHERE AudCorrela = @p0 AND TarCodigo = 5 AND UsuNombre = 'TESTER'", correla));
			Assert.Equal(new string('b', 100), Q("SELECT AudDescrip FROM Auditori WHERE AudCorrela = @p0 AND AudLinea = 2", correla));
		}

		[Fact]
		public void PgrabaauditorialoginHonoursAudLogin()
		{
			new pgrabaauditorialogin().execute("ingreso con S");
			WithIni("AUD_LOGIN=S", "AUD_LOGIN=N", () => new pgrabaauditorialogin().execute("ingreso con N"));
			const string login = "FROM Auditori a JOIN Tareas t ON t.TarCodigo = a.TarCodigo WHERE t.TarDescrip = 'Ingreso en Gente' AND a.AudDescrip LIKE 'ingreso con%'";
			Assert.Equal("1", Q("SELECT COUNT(*) " + login));
			Assert.Equal("ingreso con S", Q("SELECT a.AudDescrip " + login));
		}

		[Fact]
		public void PgrabalogloginWritesTheLog()
		{
			string marca = "login " + Guid.NewGuid().ToString("N");
			new pgrabaloglogin().execute(marca);
			Assert.Contains("PGrabaLogLogin: " + marca, File.ReadAllText(GeneXus.Core.genexus.common.SdtLog.LogPath));
		}

		// Lookups

		[Fact]
		public void GetcodigotareaauditoriaFindsTheTask()
		{
			new getcodigotareaauditoria().execute("Ingreso en Gente", out short codigo);
			Assert.Equal(Q("SELECT TarCodigo FROM Tareas WHERE TarDescrip = 'Ingreso en Gente'"), codigo.ToString());
		}

		[Fact]
		public void GetfunadescripcionFindsTheAttribute()
		{
			new getfunadescripcion().execute(3, out string descripcion);
			Assert.Equal("Talle de camisa", descripcion.Trim());
		}

		[Fact]
		public void PgettlicidFindsTheLeaveType()
		{
			new GeneXus.Programs.miviren.pgettlicid().execute("Estudio", out string id);
			Assert.Equal("ESTUDIO", id.Trim());
		}

		[Fact]
		public void ExistebdTellsAnExistingDatabase()
		{
			new existebd().execute(Db, out short existe);
			new existebd().execute("gentenoexiste", out short noExiste);
			Assert.Equal(((short)0, (short)1), (existe, noExiste));
		}

		[Fact]
		public void Pinform5GivesTheFirstFreeId()
		{
			new pinform5().execute(out short id);
			Assert.Equal((short)3, id);
		}

		[Fact]
		public void PleeconfiguracionReadsCompanyAndVersion()
		{
			// The function form of pactversion writes the version it is given.
			Assert.Equal(10.61m, new pactversion().executeUdp(10.61m));
			string empresa = "";
			decimal version = 0;
			new pleeconfiguracion().execute(ref empresa, ref version);
			Assert.Equal(10.61m, version);
			Assert.Equal(Q("SELECT CfEmpresa, CfVersion FROM Configur"), empresa.Trim() + "|" + version.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
	}
}
