using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Programs;
using Xunit;

namespace Programs.Tests
{
	/// <summary>
	/// The company database's upgrade chains as the login runs them, in one context whose globals name the
	/// company: pcnv (VERGEN), psdocnv (CNVSEUDO) and the web steps of pgente step 9 (VERGENWEB), on databases
	/// made from Empresa.sql (VERGEN 35, CNVSEUDO 0, VERGENWEB 2). Needs the services.
	/// </summary>
	public class UpgradeTests : IDisposable
	{
		IGxContext ctx;
		string db;

		public void Dispose() => ctx?.CloseConnections();

		[Fact]
		public void PcnvFromLevel63ReachesLevel66WithTheColumnsOfSteps640To660()
		{
			Empresa("gentetestcnv1");
			// Level 63 is reached by the steps pcnv360 ... pcnv630, each called as pcnv calls it.
			Pasos(63);
			Assert.Equal(63m, Nivel("VERGEN"));
			for (int vez = 0; vez < 2; vez++)
			{
				string cancela = "";
				decimal nivel = 63;
				new pcnv(ctx).execute(ref nivel, ref cancela);
				Assert.Equal("", cancela);
				Assert.Equal(66m, nivel);
				Assert.Equal(66m, Nivel("VERGEN"));
				Assert.Equal("", Estado());
				Assert.Equal(6, Gente.Numero(db, "SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE (TABLE_NAME = 'HorMarca' AND COLUMN_NAME IN ('HMConDFH', 'HMDPInicio', 'HMReqSupCL')) OR (TABLE_NAME = 'Marcas' AND COLUMN_NAME = 'MarDFH') OR (TABLE_NAME = 'Funciona' AND COLUMN_NAME = 'FunUsuUpn') OR (TABLE_NAME = 'CargosFu' AND COLUMN_NAME = 'GPLEspId')"));
				Assert.Equal(3, Gente.Numero(db, "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME IN ('TipoObs', 'PLEsp', 'GpoPLEsp')"));
			}
		}

		[Fact]
		public void PsdocnvFromStep0ReachesStep71()
		{
			Empresa("gentetestcnv2");
			// A bank-transfer text of the company's own.
			const string texto = "Transferencia Nº %transferencia% de %institucion%";
			Gente.Sql(db, "INSERT INTO Parametr (ParTabla, ParParamet, ParIndice, ParValorCa, ParValorNu) VALUES ('RECIBOELEC', 'TextTran', 0, @p0, 0)", texto);
			string cancela = "";
			decimal nivel = 35;
			new pcnv(ctx).execute(ref nivel, ref cancela);
			Assert.Equal(66m, nivel);
			// pcnv390ini shortens only the long wording of the decree; this text stays.
			Assert.Equal(texto, Gente.Sql(db, "SELECT ParValorCa FROM Parametr WHERE ParTabla = 'RECIBOELEC'")[0].Trim());
			for (int vez = 0; vez < 2; vez++)
			{
				new psdocnv(ctx).execute();
				Assert.Equal(71m, Nivel("CNVSEUDO"));
				// CAMPOS.TXT loaded, then the captions of pactualizoetiquetas.
				Assert.Equal(1, Gente.Numero(db, "SELECT COUNT(*) FROM Campos WHERE CamId = 201 AND CamDes = 'Importe 1'"));
			}
		}

		[Fact]
		public void WebStepsFromVersion0ReachVersion5()
		{
			Empresa("gentetestcnv3");
			// Empresa.sql starts at web level 2; level 0 is a database without the tables of pcnvw002.
			foreach (string sql in new[] { "DROP TABLE DetCal", "DROP TABLE LiquidDC", "UPDATE Parametr SET ParValorNu = 0 WHERE ParTabla = 'VARIOS' AND ParParamet = 'VERGENWEB'" })
				Gente.Sql(db, sql);
			for (int vez = 0; vez < 2; vez++)
				Assert.Equal(5m, Web());
			Assert.Equal(5m, Nivel("VERGENWEB"));
		}

		[Fact]
		public void ASecondPcnvWhileTheFirstIsConvertingIsRefused()
		{
			Empresa("gentetestcnv4");
			string tabla = "VARIOS", parametro = "ESTADO", valor = "Convirtiendo";
			short indice = 0;
			new ppargc(ctx).execute(ref tabla, ref parametro, ref indice, ref valor);
			string cancela = "";
			decimal nivel = 35;
			new pcnv(ctx).execute(ref nivel, ref cancela);
			Assert.Equal("S", cancela);
			Assert.Equal(35m, Nivel("VERGEN"));
			Assert.Equal("Convirtiendo", Estado());
		}

		/// <summary>The steps pcnv360 ... up to the level given, each called as pcnv calls it.</summary>
		void Pasos(decimal hasta)
		{
			decimal nivel = Nivel("VERGEN");
			while (nivel < hasta)
			{
				string paso = nivel == 39 || nivel == 40 ? "pcnv410" : "pcnv" + ((int)nivel + 1) + "0";
				object[] args = { nivel };
				object step = Activator.CreateInstance(typeof(pcnv).Assembly.GetType("GeneXus.Programs." + paso), ctx);
				step.GetType().GetMethod("execute", new[] { typeof(decimal).MakeByRefType() }).Invoke(step, args);
				Assert.True((decimal)args[0] > nivel, paso);
				nivel = (decimal)args[0];
			}
		}

		/// <summary>The web steps as pgente step 9 runs them; returns the version reached.</summary>
		decimal Web()
		{
			decimal version = Nivel("VERGENWEB");
			if (version == 0) new pcnvw001(ctx).execute(ref version);
			if (version == 1) new pcnvw002(ctx).execute(ref version);
			if (version == 2) new pcnvw003(ctx).execute(ref version);
			if (version == 3) new pcnvw004(ctx).execute(ref version);
			if (version == 4) { short corto = (short)version; new pcnvw005(ctx).execute(ref corto); version = corto; }
			return version;
		}

		/// <summary>A new company database from Empresa.sql, named in the globals of a new context.</summary>
		void Empresa(string nombre)
		{
			db = Gente.NuevaEmpresa(nombre);
			ctx = new GxContext();
			DataStoreUtil.LoadDataStores(ctx);
			new getglobal(ctx).execute(out SdtsdtGlobal global);
			global.gxTpr_Base = db;
			new setglobal(ctx).execute(ref global);
		}

		decimal Nivel(string parametro)
		{
			string tabla = "VARIOS";
			short indice = 0;
			decimal valor = 0;
			new pparlns(ctx).execute(ref tabla, ref parametro, ref indice, ref valor);
			return valor;
		}

		string Estado()
		{
			string tabla = "VARIOS", parametro = "ESTADO", valor = "";
			short indice = 0;
			new pparlc(ctx).execute(ref tabla, ref parametro, ref indice, ref valor);
			return valor.Trim();
		}
	}
}
