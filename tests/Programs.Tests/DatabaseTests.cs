using System;
using System.IO;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Programs;
using RutinasNET;
using Xunit;

namespace Programs.Tests
{
	/// <summary>
	/// The installation's databases, made and upgraded as the login does (one context, the globals of
	/// pgente steps 1 and 2): the master database, the SIPS database and company databases made from
	/// Empresa.sql. They need the services (.ci/services) and gente.ini beside the tests.
	/// </summary>
	public class DatabaseTests : IDisposable
	{
		readonly IGxContext ctx;
		readonly string servidor, usuario, clave;

		public DatabaseTests()
		{
			ctx = new GxContext();
			DataStoreUtil.LoadDataStores(ctx);
			SdtsdtGlobal global = new SdtsdtGlobal(ctx);
			global.gxTpr_Base = "master";
			new setglobal(ctx).execute(ref global);
			new leeservidor(ctx).execute(out servidor, out usuario, out clave, out short ret);
			Assert.Equal(0, ret);
		}

		public void Dispose() => ctx.CloseConnections();

		[Fact]
		public void MasterDatabaseIsCreatedThenUpgradedToVersion6WithTheCompanyList()
		{
			Gente.NuevaEmpresa("gentetestdb1");
			Gente.NuevaEmpresa("gentetestdb2");
			Sql("DROP DATABASE IF EXISTS [TELLAVIO_MASTER]");
			// A missing temp folder: pcreasaicomaster has dir make it again.
			new gettemp(ctx).execute(out string temp);
			if (Directory.Exists(temp))
				Directory.Delete(temp, true);
			new pcreasaicomaster(ctx).execute(out short ret);
			Assert.Equal(0, ret);
			Assert.True(Directory.Exists(temp));
			new pcvsm(ctx).execute(out ret);
			Assert.Equal(0, ret);
			Assert.Equal(6m, VersionMaster());
			Assert.Equal("2", Valor("SELECT COUNT(*) FROM TELLAVIO_MASTER..E WHERE AplId = 'GEN' AND EVersion = 35 AND EBase IN ('gentetestdb1', 'gentetestdb2')"));
			// A second login finds the database and changes nothing.
			Assert.Equal(0, new existebd(ctx).executeUdp("TELLAVIO_MASTER"));
			new pcvsm(ctx).execute(out ret);
			Assert.Equal(0, ret);
			Assert.Equal(6m, VersionMaster());
		}

		[Fact]
		public void SipsDatabaseIsCreatedThenUpgradedToVersion2()
		{
			Sql("DROP DATABASE IF EXISTS [TELLAVIO_SIPS]");
			new pcreasipssaico(ctx).execute(usuario, clave, servidor, out short ret);
			Assert.Equal(0, ret);
			Assert.Equal(0, Sips(1, 1, "VERSION", 0));
			for (int vez = 0; vez < 2; vez++)
			{
				string u = usuario, c = clave, s = servidor;
				new pdetcvsips_info(ctx).execute(ref u, ref c, ref s, out ret);
				Assert.Equal(0, ret);
				Assert.Equal(2, Sips(1, 1, "VERSION", 0));
			}
		}

		[Fact]
		public void PlgversipsWritesThenReadsAValue()
		{
			if (new existebd(ctx).executeUdp("TELLAVIO_SIPS") != 0)
				SipsDatabaseIsCreatedThenUpgradedToVersion2();
			Sips(2, 9, "PRUEBA", 7);
			Assert.Equal(7, Sips(1, 9, "PRUEBA", 0));
			Sips(2, 9, "PRUEBA", 8);
			Assert.Equal(8, Sips(1, 9, "PRUEBA", 0));
		}

		[Fact]
		public void LgversaicomasterWritesThenReadsAVersion()
		{
			AseguraMaster();
			string clave = "Prueba";
			decimal version = 12.5m;
			new lgversaicomaster(ctx).execute("G", ref clave, ref version);
			version = 0;
			new lgversaicomaster(ctx).execute("L", ref clave, ref version);
			Assert.Equal(12.5m, version);
		}

		[Fact]
		public void PsmplgcAndPsmplgnshortWriteThenReadInSMParame()
		{
			AseguraMaster();
			string texto = "hola";
			new psmplgc(ctx).execute("G", "EMPRESA", "USUARIO", "PRUEBA", "TEXTO", 1, ref texto);
			texto = "";
			new psmplgc(ctx).execute("L", "EMPRESA", "USUARIO", "PRUEBA", "TEXTO", 1, ref texto);
			Assert.Equal("hola", texto);
			short numero = 42;
			new psmplgnshort(ctx).execute("G", "EMPRESA", "USUARIO", "PRUEBA", "NUMERO", 1, ref numero);
			numero = 0;
			new psmplgnshort(ctx).execute("L", "EMPRESA", "USUARIO", "PRUEBA", "NUMERO", 1, ref numero);
			Assert.Equal(42, numero);
		}

		void AseguraMaster()
		{
			if (new existebd(ctx).executeUdp("TELLAVIO_MASTER") != 0)
			{
				new pcreasaicomaster(ctx).execute(out short ret);
				Assert.Equal(0, ret);
			}
			new pcvsm(ctx).execute(out short ret2);
			Assert.Equal(6m, VersionMaster());
		}

		decimal VersionMaster()
		{
			string clave = "Version";
			decimal version = 0;
			new lgversaicomaster(ctx).execute("L", ref clave, ref version);
			return version;
		}

		int Sips(short opcion, short id, string sipsClave, int valor)
		{
			string u = usuario, c = clave, s = servidor;
			new plgversips(ctx).execute(ref u, ref c, ref s, ref opcion, ref id, ref sipsClave, ref valor);
			return valor;
		}

		void Sql(string sql)
		{
			new A_VariosSQL().ExecSQL(usuario, clave, servidor, sql, out int ret, out string msg);
			Assert.True(ret == 0, msg);
		}

		string Valor(string sql)
		{
			new A_VariosSQL().ExecSQLReturn(usuario, clave, servidor, sql, out string valor, out int ret, out string msg);
			Assert.True(ret == 0, msg);
			return valor;
		}
	}
}
