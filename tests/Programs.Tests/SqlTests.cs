using System;
using System.Data.SqlClient;
using RutinasNET;
using Xunit;

namespace Programs.Tests
{
	/// <summary>The SQL jobs of RutinasNET through the SQL Server stand-in (the services must be running).</summary>
	public class SqlTests
	{
		const string U = "sa", P = "Gente.2026", S = "127.0.0.1";
		readonly A_VariosSQL sql = new A_VariosSQL();

		void Exec(string text)
		{
			sql.ExecSQL(U, P, S, text, out int ret, out string msg);
			Assert.True(ret == 0, msg);
		}

		string Scalar(string text)
		{
			sql.ExecSQLReturn(U, P, S, text, out string value, out int ret, out string msg);
			Assert.True(ret == 0, msg);
			return value;
		}

		/// <summary>A company database with PARAMETR and CONFIGUR, made afresh.</summary>
		void Company(string db, string aplicacion, string empresa, decimal version, string cfEmpresa)
		{
			Exec("IF db_id('" + db + "') IS NOT NULL DROP DATABASE " + db);
			Exec("CREATE DATABASE " + db);
			Exec("USE " + db + "\r\nCREATE TABLE [PARAMETR] ([ParTabla] char(10) NOT NULL, [ParParamet] char(10) NOT NULL, [ParIndice] smallint NOT NULL, [ParValorCa] char(500) NULL, [ParValorNu] decimal(17,5) NULL, PRIMARY KEY ([ParTabla], [ParParamet], [ParIndice]))" +
				"\r\nCREATE TABLE [CONFIGUR] ([CfId] smallint NOT NULL, [CfEmpresa] char(50) NULL, [CfVersion] decimal(6,2) NULL, PRIMARY KEY ([CfId]))");
			Gente.Sql(db, "INSERT INTO PARAMETR VALUES ('VARIOS', 'Aplicacion', 0, @p0, 0), ('VARIOS', 'Empresa', 0, @p1, 0), ('VARIOS', 'Version', 0, '', @p2)" +
				" INSERT INTO CONFIGUR VALUES (0, @p3, 6.60)", aplicacion, empresa, version, cfEmpresa);
		}

		[Fact]
		public void ConectaAndWrongPassword()
		{
			sql.Conecta(U, P, S, "master", out int ret, out string msg);
			Assert.Equal(0, ret);
			sql.Conecta(U, "wrong", S, "master", out ret, out msg);
			Assert.Equal(1, ret);
			Assert.Contains("Login failed for user 'sa'.", msg);
		}

		[Fact]
		public void ExecSQLAndExecSQLReturn()
		{
			Company("gentetestsql0", "GEN", "Cero", 1m, "Cero SA");
			Exec("UPDATE gentetestsql0..PARAMETR SET ParValorNu = ParValorNu + 1 WHERE ParTabla = 'VARIOS'");
			Assert.Equal("2.00000", Scalar("SELECT TOP 1 CONVERT(varchar(20), ParValorNu) FROM [gentetestsql0].dbo.[PARAMETR] WITH (NOLOCK) WHERE ParParamet = 'Version' ORDER BY ParIndice"));
			Assert.Equal("Cero SA                                           |", Scalar("SELECT CfEmpresa + '|' FROM gentetestsql0..CONFIGUR"));
			sql.ExecSQL(U, P, S, "INSERT INTO gentetestsql0..CONFIGUR VALUES (0, 'x', 1)", out int ret, out string msg);
			Assert.Equal(2, ret);
			Assert.Contains("Violation of PRIMARY KEY constraint", msg);
		}

		[Fact]
		public void ServerVersionEditionSuspectColumnsAndSize()
		{
			sql.ObtieneVersionServidor(U, P, S, out decimal version, out int ret, out string msg);
			Assert.Equal(15.00m, version);
			sql.ObtieneEdicionSqlServer(U, P, S, out int express, out ret, out msg);
			Assert.Equal(1, express);
			Company("gentetestsql3", "GEN", "Tres", 1m, "Tres SA");
			sql.ControlSuspect(U, P, S, "gentetestsql3", out ret, out msg);
			Assert.Equal(0, ret);
			sql.ListaCamposDeTabla(U, P, S, "gentetestsql3", "CONFIGUR", out string columnas, out ret, out msg);
			Assert.Equal("CfId,CfEmpresa,CfVersion", columnas);
			sql.SizeDatabase(U, P, S, "gentetestsql3", "gentetestsql3", out decimal size, out ret, out msg);
			Assert.True(ret == 0 && size > 0, msg);
		}

		[Fact]
		public void BackupVersionReachesTheServersError()
		{
			sql.ObtieneVersionBackupDatabase(U, P, S, "/tmp/no-such-backup.bak", out decimal version, out int ret, out string msg);
			Assert.Equal(1, ret);
			Assert.Contains("RESTORE HEADERONLY is terminating abnormally", msg);
		}

		[Fact]
		public void SessionsInUseAreSeenAndKilled()
		{
			Company("gentetestsql4", "GEN", "Cuatro", 1m, "Cuatro SA");
			SqlConnection other = sql.Conecta("Server=" + S + ";Database=gentetestsql4;User Id=" + U + ";Password=" + P + ";Pooling=false;", out int ret, out string msg);
			Assert.Equal(0, ret);
			sql.BaseEnUso(U, P, S, "gentetestsql4", "OTRAPC", out string enUso, out ret, out msg);
			Assert.Equal("S", enUso);
			sql.ControlaConexionesBD(U, P, S, "gentetestsql4", "OTRAPC", out ret, out msg);
			Assert.Equal(1, ret);
			Assert.Equal("La empresa está siendo accedida por el equipo " + Environment.MachineName, msg);
			sql.KillProcessBD(U, P, S, "gentetestsql4", out ret, out msg);
			Assert.Equal(0, ret);
			sql.BaseEnUso(U, P, S, "gentetestsql4", "OTRAPC", out enUso, out ret, out msg);
			Assert.Equal("N", enUso);
			other.Dispose();
		}

		[Fact]
		public void CompaniesAreLoadedIntoTableE()
		{
			Gente.Master();
			Company("gentetestsql1", "GEN", "Uno", 0m, "Uno SA");
			Company("gentetestsql2", "MER", "Mercado Dos", 2.5m, "");
			var empresas = new A_VariosEmpresa();
			int ret = 0; string msg = "";
			empresas.CargaEmpresasEnTablaE(U, P, S, out ret, out msg);
			Assert.Equal(0, ret);
			Assert.Equal("Uno SA|6.6000", Scalar("SELECT RTRIM(ENombre) + '|' + CONVERT(varchar(20), EVersion) FROM TELLAVIO_MASTER..E WHERE AplId = 'GEN' AND EBase = 'gentetestsql1'"));
			Assert.Equal("Mercado Dos|2.5000", Scalar("SELECT RTRIM(ENombre) + '|' + CONVERT(varchar(20), EVersion) FROM TELLAVIO_MASTER..E WHERE AplId = 'MER' AND EBase = 'gentetestsql2'"));
			empresas.BaseEsDeMercado(U, P, S, "gentetestsql2", out string es, out ret, out msg);
			Assert.Equal("S", es);
			empresas.BaseEsDeMercado(U, P, S, "gentetestsql1", out es, out ret, out msg);
			Assert.Equal("N", es);
		}

		[Fact]
		public void InformeACsvWritesHeaderTextNumbersDatesAndNulls()
		{
			Company("gentetestsql4", "GEN", "Cuatro", 1.5m, "Cuatro SA");
			string csv = System.IO.Path.GetTempFileName();
			new A_Informes().InformeACsv(U, P, S, "SELECT ParParamet, ParValorNu, CONVERT(datetime, '2024-02-29') AS Fecha, NULL AS Nada FROM gentetestsql4..PARAMETR WHERE ParParamet = 'Version'",
				";", ",", "S", csv, out int ret, out string msg);
			Assert.True(ret == 0, msg);
			Assert.Equal(new[] { "\"ParParamet\";\"ParValorNu\";\"Fecha\";\"Nada\";", "\"Version\";1,50000;29/02/2024;;" }, System.IO.File.ReadAllLines(csv));
		}
	}
}
