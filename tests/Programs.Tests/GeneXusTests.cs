using System;
using GeneXus.Programs;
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

		/// <summary>Needs the services: the company database of the jobs (Gente.Empresa).</summary>
		[Fact]
		public void PpargnsWritesWhatPparlnsReads()
		{
			SdtsdtGlobal global = new SdtsdtGlobal(null);
			global.gxTpr_Base = Gente.Empresa.Value;
			new setglobal().execute(ref global);
			string table = "VARIOS", parameter = "PRUEBANS";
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
