// Stand-in for the Excel and Word interop assemblies: only the members A_Office calls. Opening
// checks the file; printing (the device) copies the document into the spool folder named by the
// "SpoolImpresion" setting of the program's config (relative to the program; default "spool").
using System;
using System.Configuration;
using System.IO;

namespace Microsoft.Office.Interop
{
	static class Spool
	{
		public static string Open(object file)
		{
			string f = Convert.ToString(file);
			if (!File.Exists(f)) throw new FileNotFoundException("No se encontró el archivo " + f, f);
			return Path.GetFullPath(f);
		}

		public static void Print(string file)
		{
			string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["SpoolImpresion"] ?? "spool");
			Directory.CreateDirectory(dir);
			File.Copy(file, Path.Combine(dir, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Path.GetFileName(file)), true);
		}
	}
}

namespace Microsoft.Office.Interop.Excel
{
	public class Application
	{
		public Workbooks Workbooks { get; } = new Workbooks();
		public void Quit() { }
	}

	public class Workbooks
	{
		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
			object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter,
			object AddToMru, object Local, object CorruptLoad)
		{
			return new Workbook { file = Spool.Open(Filename) };
		}
	}

	public class Workbook
	{
		internal string file;
		public void PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter, object PrintToFile, object Collate, object PrToFileName)
		{
			Spool.Print(file);
		}
		public void Close(object SaveChanges, object Filename, object RouteWorkbook) { file = null; }
	}
}

namespace Microsoft.Office.Interop.Word
{
	public class Application
	{
		public Documents Documents { get; } = new Documents();
		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
	}

	public class Documents
	{
		public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
			ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
			ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
			ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
		{
			return new Document { file = Spool.Open(FileName) };
		}
	}

	public class Document
	{
		internal string file;
		public void PrintOut(ref object Background, ref object Append, ref object Range, ref object OutputFileName, ref object From, ref object To,
			ref object Item, ref object Copies, ref object Pages, ref object PageType, ref object PrintToFile, ref object Collate,
			ref object ActivePrinter, ref object ManualDuplexPrint, ref object PrintZoomColumn, ref object PrintZoomRow,
			ref object PrintZoomPaperWidth, ref object PrintZoomPaperHeight)
		{
			Spool.Print(file);
		}
		public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { file = null; }
	}
}
