using System;
using System.IO;
using RutinasNET;
using Xunit;

namespace Programs.Tests
{
	public class ZipTests
	{
		[Fact]
		public void ZipListsAndUnzipsItsFiles()
		{
			string dir = Path.Combine(Path.GetTempPath(), "ziptest" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "a.txt"), "uno");
			File.WriteAllText(Path.Combine(dir, "b.txt"), "dos");
			string zip = Path.Combine(dir, "t.zip");
			A_Zip.ComprimirArch(zip, Path.Combine(dir, "a.txt") + ";" + Path.Combine(dir, "b.txt"));
			A_Zip.VerContenidoZip(zip, out string contenido);
			Assert.Equal("a.txt|b.txt", contenido);
			A_Zip.DescomprimirArch(zip, Path.Combine(dir, "out"));
			Assert.Equal("dos", File.ReadAllText(Path.Combine(dir, "out", "b.txt")));
		}
	}
}

namespace Programs.Tests
{
	using NPOI.HSSF.UserModel;
	using NPOI.SS.UserModel;

	public class PdfTests
	{
		static string NuevoPdf(string dir, int paginas)
		{
			string arch = Path.Combine(dir, "varias.pdf");
			var doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
			iTextSharp.text.pdf.PdfWriter.GetInstance(doc, new FileStream(arch, FileMode.Create));
			doc.Open();
			for (int i = 1; i <= paginas; i++) { doc.NewPage(); doc.Add(new iTextSharp.text.Paragraph("Pagina " + i)); }
			doc.Close();
			return arch;
		}

		[Fact]
		public void ProtectsAndJoinsPagesIntoOne()
		{
			string dir = Path.Combine(Path.GetTempPath(), "pdftest" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string pdf = NuevoPdf(dir, 3);

			A_PDF.Proteger(pdf, Path.Combine(dir, "prot.pdf"), "clave", out int ret, out string msg);
			Assert.Equal(0, ret);
			Assert.Throws<iTextSharp.text.pdf.BadPasswordException>(() => new iTextSharp.text.pdf.PdfReader(Path.Combine(dir, "prot.pdf")));
			Assert.Equal(3, new iTextSharp.text.pdf.PdfReader(Path.Combine(dir, "prot.pdf"), System.Text.Encoding.ASCII.GetBytes("clave")).NumberOfPages);

			new A_PDF().unirPaginasEnUna(pdf, Path.Combine(dir, "una.pdf"), out ret, out msg);
			Assert.Equal(0, ret);
			var una = new iTextSharp.text.pdf.PdfReader(Path.Combine(dir, "una.pdf"));
			Assert.Equal(1, una.NumberOfPages);
			Assert.Equal(3 * iTextSharp.text.PageSize.A4.Height, una.GetPageSize(1).Height, 1);

			A_PDF.Proteger(Path.Combine(dir, "noexiste.pdf"), Path.Combine(dir, "x.pdf"), "c", out ret, out msg);
			Assert.Equal(1, ret);
			new A_PDF().unirPaginasEnUna(Path.Combine(dir, "noexiste.pdf"), Path.Combine(dir, "y.pdf"), out ret, out msg);
			Assert.Equal(1, ret);
		}
	}

	public class ExcelTests
	{
		[Fact]
		public void CellWriterWritesTextNumbersAndDates()
		{
			string arch = Path.Combine(Path.GetTempPath(), "celdas" + Guid.NewGuid().ToString("N") + ".xls");
			var x = new A_Excel();
			x.XLSCreaDoc(out int ret, out string msg);
			x.XLSFila("");
			x.XLSChar("", "Nombre", out ret, out msg);
			x.XLSFila("");
			x.XLSChar("", "Ana", out ret, out msg);
			x.XLSImpo("", 12.5m, out ret, out msg);
			Assert.Equal(0, ret);
			x.XLSImpo("", 3m, out ret, out msg);
			x.XLSFecha("", new DateTime(2024, 2, 29), out ret, out msg);
			x.XLSImpo("0.000", 2m, out ret, out msg);
			x.XLSFila("0.0");
			x.XLSImpo("", 4m, out ret, out msg);
			x.XLSFinDoc(arch, out ret, out msg);
			Assert.Equal(0, ret);

			ISheet sh = new HSSFWorkbook(File.OpenRead(arch)).GetSheetAt(0);
			Assert.Equal("Nombre", sh.GetRow(0).GetCell(0).StringCellValue);
			Assert.Equal("Ana", sh.GetRow(1).GetCell(0).StringCellValue);
			Assert.Equal(12.5, sh.GetRow(1).GetCell(1).NumericCellValue);
			Assert.Equal("###,###,###,##0.00##", sh.GetRow(1).GetCell(1).CellStyle.GetDataFormatString());
			Assert.Equal("###,###,###,##0", sh.GetRow(1).GetCell(2).CellStyle.GetDataFormatString());
			Assert.Equal(new DateTime(2024, 2, 29), sh.GetRow(1).GetCell(3).DateCellValue);
			Assert.Equal("dd/MM/yyyy", sh.GetRow(1).GetCell(3).CellStyle.GetDataFormatString());
			Assert.Equal("0.000", sh.GetRow(1).GetCell(4).CellStyle.GetDataFormatString());
			Assert.Equal("0.0", sh.GetRow(2).GetCell(0).CellStyle.GetDataFormatString());
		}

		[Fact]
		public void GridExportWritesTitleHeadersRowsAndTotals()
		{
			var grid = new System.Windows.Forms.DataGridView();
			grid.AllowUserToAddRows = false;
			grid.Columns.Add("id", "ID");
			grid.Columns.Add("nom", "Nombre");
			grid.Columns.Add("imp", "Importe");
			grid.Columns.Add("ing", "Ingreso");
			grid.Columns.Add("tot", "*");
			grid.Rows.Add(1, "Ana", 10.25m, new DateTime(2024, 2, 29), "");
			grid.Rows.Add(2, "Total", 10.25m, null, "*");
			string arch = Path.Combine(Path.GetTempPath(), "grilla" + Guid.NewGuid().ToString("N"));
			string[] tipos = { "C", "N", "F", "C" };

			new A_Excel().ExportarInforme("Sueldos", "", "Todos", tipos, grid, arch + ".xls");
			new A_Excel().ExportarInformeXLSX("Sueldos", "", "Todos", tipos, grid, arch + ".xlsx");

			foreach (string ext in new[] { ".xls", ".xlsx" })
			{
				ISheet sh = WorkbookFactory.Create(arch + ext).GetSheetAt(0);
				Assert.Equal("Sueldos", sh.GetRow(0).GetCell(0).StringCellValue);
				Assert.Equal("Todos", sh.GetRow(1).GetCell(0).StringCellValue);
				Assert.Equal("Importe", sh.GetRow(2).GetCell(1).StringCellValue);
				Assert.Null(sh.GetRow(2).GetCell(4));
				Assert.Equal("Ana", sh.GetRow(3).GetCell(0).StringCellValue);
				Assert.Equal(10.25, sh.GetRow(3).GetCell(1).NumericCellValue);
				Assert.Equal("###,###,###,##0.00##", sh.GetRow(3).GetCell(1).CellStyle.GetDataFormatString());
				Assert.Equal("dd/MM/yyyy", sh.GetRow(3).GetCell(2).CellStyle.GetDataFormatString());
				Assert.Equal(NPOI.HSSF.Util.HSSFColor.LightTurquoise.Index, sh.GetRow(4).GetCell(0).CellStyle.FillForegroundColor);
			}

			new A_Excel().ExportarInformeHTML("Sueldos", "", "Todos", tipos, grid, arch + ".htm");
			string html = File.ReadAllText(arch + ".htm");
			Assert.StartsWith("<html", html);
			Assert.Contains("<TD >Ana</TD><TD >10.250000</TD><TD >2024/02/29</TD>", html);
		}
	}
}
