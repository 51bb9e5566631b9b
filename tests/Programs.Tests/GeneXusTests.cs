using System;
using GeneXus.Programs;
using RutinasNET;
using Xunit;

namespace Programs.Tests
{
	public class GeneXusTests
	{
		[Fact]
		public void CampotxtSplitsAQuotedAndASignedField()
		{
			string line = "\"Perez, \"\"Juan\"\"\";12,5-;x";
			int pointer = 1;
			new campotxt().execute(line, ref pointer, ";", ",", out string field, out string type);
			Assert.Equal("Perez, \"Juan\"", field);
			Assert.Equal("X", type);
			new campotxt().execute(line, ref pointer, ";", ",", out field, out type);
			Assert.Equal("-12.5", field);
			Assert.Equal("9", type);
		}

		[Fact]
		public void IdunicoGivesThirtyTwoHexDigitsEachTime()
		{
			new idunico().execute(out string a);
			new idunico().execute(out string b);
			Assert.Matches("^[0-9a-f]{32}$", a);
			Assert.NotEqual(a, b);
		}

		[Fact]
		public void DateToTextAndBackGivesTheSameDate()
		{
			DateTime date = new DateTime(2024, 3, 15);
			string text = "";
			new pdtocaaaammdd().execute(ref date, ref text);
			Assert.Equal("20240315", text);
			new pctodaaaammdd().execute(text, out DateTime back);
			Assert.Equal(date, back);
		}

		[Fact]
		public void PsubstrrightTakesTheLastCharacters()
		{
			new psubstrright().execute("12.5-", 2, out string last);
			Assert.Equal("5-", last);
		}

		/// <summary>Needs the SQL Server stand-in; the database is made here with the server settings of gente.ini.</summary>
		[Fact]
		public void PpargnsWritesWhatPparlnsReads()
		{
			SdtsdtGlobal global = new SdtsdtGlobal(null);
			global.gxTpr_Base = "gentetestgx";
			new setglobal().execute(ref global);
			new leeservidor().execute(out string server, out string user, out string password, out short found);
			foreach (string sql in new[] { "IF db_id('gentetestgx') IS NOT NULL DROP DATABASE gentetestgx", "CREATE DATABASE gentetestgx",
				"USE gentetestgx CREATE TABLE [Parametr] ([ParTabla] char(10) NOT NULL, [ParParamet] char(10) NOT NULL, [ParIndice] smallint NOT NULL, [ParValorCa] char(100) NULL, [ParValorNu] decimal(18,5) NULL, [ParValorFe] datetime NULL, [ParBinario] image NULL, [ParValorLV] varchar(max) NULL, PRIMARY KEY ([ParTabla], [ParParamet], [ParIndice]))" })
			{
				new A_VariosSQL().ExecSQL(user, password, server, sql, out int ret, out string msg);
				Assert.True(ret == 0, msg);
			}
			string table = "VARIOS", parameter = "VERGEN";
			short index = 0;
			decimal written = 45, read = 0;
			new ppargns().execute(ref table, ref parameter, ref index, ref written);
			written = 46.5m;
			new ppargns().execute(ref table, ref parameter, ref index, ref written);
			new pparlns().execute(ref table, ref parameter, ref index, ref read);
			Assert.Equal(46.5m, read);
		}
	}
}
