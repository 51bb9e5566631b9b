using System;
using System.IO;
using GeneXus.Programs;
using RutinasNET;
using Xunit;

// The session of a console run is one store for the whole process, so tests must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Programs.Tests
{
	/// <summary>
	/// Settings, parameter store, audit and lookups, run against the shipped gente.ini (beside the program)
	/// and a company database made here with the few tables these jobs read and write.
	/// </summary>
	public class SettingsTests
	{
		const string Db = "gentetest5";
		static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
		static bool made;

		/// <summary>Each test starts from a session that names the test database and no server yet.</summary>
		public SettingsTests()
		{
			SdtsdtGlobal g = new SdtsdtGlobal(null);
			g.gxTpr_Base = Db;
			g.gxTpr_Usunombre = "tester";
			new setglobal().execute(ref g);
			if (made) return;
			X("DROP DATABASE IF EXISTS <db>");
			X("CREATE DATABASE <db>");
			X("USE <db> CREATE TABLE Parametr (ParTabla char(10) NOT NULL, ParParamet char(10) NOT NULL, ParIndice smallint NOT NULL, ParValorNu decimal(18,5) NULL, ParValorCa char(100) NULL, ParValorFe datetime NULL, ParBinario varbinary(max) NULL, ParValorLV varchar(max) NULL, PRIMARY KEY (ParTabla, ParParamet, ParIndice))"
				+ " CREATE TABLE Auditori (AudCorrela bigint NOT NULL, AudLinea smallint NOT NULL, AudFecha datetime NULL, AudHora char(8) NULL, UsuNombre char(20) NULL, TarCodigo smallint NULL, AudDescrip char(200) NULL, AudFunId int NULL, PRIMARY KEY (AudCorrela, AudLinea))"
				+ " CREATE TABLE Tareas (TarCodigo smallint NOT NULL PRIMARY KEY, TarDescrip char(50) NULL)"
				+ " CREATE TABLE FunAtrib (FunAId smallint NOT NULL PRIMARY KEY, FunADescri char(50) NULL)"
				+ " CREATE TABLE TipoLice (TLicId char(8) NOT NULL PRIMARY KEY, TLicDes char(30) NULL)"
				+ " CREATE TABLE Informe5 (InfCarId smallint NOT NULL PRIMARY KEY, InfCarDes char(60) NULL)"
				+ " CREATE TABLE Configur (CfId smallint NOT NULL PRIMARY KEY, CfEmpresa char(50) NULL, CfVersion decimal(6,2) NULL)"
				+ " INSERT INTO Tareas VALUES (1, 'Ingreso en Gente') INSERT INTO FunAtrib VALUES (3, 'Talle de camisa')"
				+ " INSERT INTO TipoLice VALUES ('ENF', 'Enfermedad') INSERT INTO Informe5 VALUES (1, 'Uno') INSERT INTO Informe5 VALUES (2, 'Dos')"
				+ " INSERT INTO Informe5 VALUES (4, 'Cuatro') INSERT INTO Configur VALUES (0, 'Empresa de prueba', 6.6)");
			made = true;
		}

		/// <summary>Runs a statement (&lt;db&gt; names the test database) with the credentials leeservidor reads.</summary>
		static void X(string sql) { Q(sql, false); }

		/// <summary>The first column of the first row a query gives, trimmed.</summary>
		static string Q(string sql, bool query = true)
		{
			new leeservidor().execute(out string s, out string u, out string p, out short r);
			string value = "";
			int ret;
			string msg;
			if (query) new A_VariosSQL().ExecSQLReturn(u, p, s, sql.Replace("<db>", Db), out value, out ret, out msg);
			else new A_VariosSQL().ExecSQL(u, p, s, sql.Replace("<db>", Db), out ret, out msg);
			Assert.True(ret == 0, msg);
			return value.Trim();
		}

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
			string t = "VARIOS", p = "CNVSEUDO";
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
			Assert.StartsWith("2026-03-31", Q("SELECT CONVERT(varchar(10), ParValorFe, 120) FROM <db>..Parametr WHERE ParTabla = 'GI_MARCAS'"));
		}

		[Fact]
		public void PparlvReadsTheLongText()
		{
			X("INSERT INTO <db>..Parametr (ParTabla, ParParamet, ParIndice, ParValorCa, ParValorLV) VALUES ('FmtReloj', 'Texto', 1, '', '" + new string('x', 300) + "')");
			string t = "FmtReloj", p = "Texto", v = "";
			short i = 1;
			new pparlv().execute(ref t, ref p, ref i, ref v);
			Assert.Equal(new string('x', 300), v);
		}

		[Fact]
		public void PparlbWritesTheStoredFile()
		{
			X("INSERT INTO <db>..Parametr (ParTabla, ParParamet, ParIndice, ParValorCa, ParBinario) VALUES ('AFIP', 'produccion', 0, 'crt', 0x48656C6C6F)");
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
			Assert.Equal("rehecho|3", Q("SELECT RTRIM(ParValorCa) + '|' + CONVERT(varchar(10), CONVERT(int, ParValorNu)) FROM <db>..Parametr WHERE ParTabla = 'RESPAUTO'"));
		}

		[Fact]
		public void Ppare1AndPpare2Delete()
		{
			X("INSERT INTO <db>..Parametr (ParTabla, ParParamet, ParIndice, ParValorCa) VALUES ('BORRAR', 'a', 0, ''), ('BORRAR', 'a', 1, ''), ('BORRAR', 'b', 0, ''), ('BORRAR2', 'a', 0, '')");
			string t = "BORRAR", p = "a", t2 = "BORRAR2";
			new ppare1().execute(ref t, ref p);
			string tras1 = Q("SELECT COUNT(*) FROM <db>..Parametr WHERE ParTabla = 'BORRAR'");
			new ppare2().execute(ref t2);
			Assert.Equal(("1", "0"), (tras1, Q("SELECT COUNT(*) FROM <db>..Parametr WHERE ParTabla = 'BORRAR2'")));
		}

		[Fact]
		public void PpargccommitKeepsOnlyWhatItCommits()
		{
			string t = "COMMIT", si = "Si", no = "No", v = "valor";
			short i = 0;
			bool commit = true, sinCommit = false;
			new ppargccommit().execute(ref t, ref si, ref i, ref v, ref commit);
			new ppargccommit().execute(ref t, ref no, ref i, ref v, ref sinCommit);
			Assert.Equal("Si", Q("SELECT RTRIM(ParParamet) FROM <db>..Parametr WHERE ParTabla = 'COMMIT'"));
			Assert.Equal("1", Q("SELECT COUNT(*) FROM <db>..Parametr WHERE ParTabla = 'COMMIT'"));
		}

		// Audit

		[Fact]
		public void PauditoriaWrapsLongTextAt200()
		{
			string antes = Q("SELECT COALESCE(MAX(AudCorrela), 0) FROM <db>..Auditori");
			short tarea = 5;
			string linea = new string('a', 150) + " " + new string('b', 100);
			new pauditoria().execute(ref tarea, ref linea);
			long correla = long.Parse(antes) + 1;
			Assert.Equal("2", Q("SELECT COUNT(*) FROM <db>..Auditori WHERE AudCorrela = " + correla + " AND TarCodigo = 5 AND UsuNombre = 'TESTER'"));
			Assert.Equal(new string('b', 100), Q("SELECT AudDescrip FROM <db>..Auditori WHERE AudCorrela = " + correla + " AND AudLinea = 2"));
		}

		[Fact]
		public void PgrabaauditorialoginHonoursAudLogin()
		{
			new pgrabaauditorialogin().execute("ingreso con S");
			WithIni("AUD_LOGIN=S", "AUD_LOGIN=N", () => new pgrabaauditorialogin().execute("ingreso con N"));
			Assert.Equal("1", Q("SELECT COUNT(*) FROM <db>..Auditori WHERE TarCodigo = 1 AND AudDescrip LIKE 'ingreso con%'"));
			Assert.Equal("ingreso con S", Q("SELECT AudDescrip FROM <db>..Auditori WHERE TarCodigo = 1"));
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
			Assert.Equal((short)1, codigo);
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
			new GeneXus.Programs.miviren.pgettlicid().execute("Enfermedad", out string id);
			Assert.Equal("ENF", id.Trim());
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
			string empresa = "";
			decimal version = 0;
			new pleeconfiguracion().execute(ref empresa, ref version);
			Assert.Equal(("Empresa de prueba", 6.6m), (empresa.Trim(), version));
		}
	}
}
