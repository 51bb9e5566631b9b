// Stand-in for the generator's runtime: string, date and number functions, files and folders, properties,
// written from how the procedures of 001/002 call them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.NTier;

namespace GeneXus.Utils
{
	public static class StringUtil
	{
		static string S(string s) { return s ?? ""; }
		public static string Trim(string s) { return S(s).Trim(' '); }
		public static string RTrim(string s) { return S(s).TrimEnd(' '); }
		public static string Upper(string s) { return S(s).ToUpperInvariant(); }
		public static string Lower(string s) { return S(s).ToLowerInvariant(); }
		public static int Len(string s) { return S(s).Length; }
		public static string NewLine() { return "\r\n"; }
		public static string Chr(int code) { return ((char)code).ToString(); }
		public static string Space(int n) { return n > 0 ? new string(' ', n) : ""; }
		/// <summary>Compares two texts ignoring trailing blanks: -1, 0 or 1.</summary>
		public static int StrCmp(string a, string b) { return Math.Sign(string.CompareOrdinal(RTrim(a), RTrim(b))); }
		/// <summary>1-based substring; a start or length outside the text is cut to what is there.</summary>
		public static string Substring(string s, int start, int length)
		{
			s = S(s);
			if (start < 1) { length += start - 1; start = 1; }
			if (start > s.Length || length <= 0) return "";
			return s.Substring(start - 1, Math.Min(length, s.Length - start + 1));
		}
		/// <summary>1-based position of <paramref name="what"/> in <paramref name="s"/> from <paramref name="start"/>, 0 when absent.</summary>
		public static int StringSearch(string s, string what, int start)
		{
			s = S(s); what = S(what);
			if (what.Length == 0 || start > s.Length) return 0;
			return s.IndexOf(what, Math.Max(start, 1) - 1, StringComparison.Ordinal) + 1;
		}
		public static string StringReplace(string s, string from, string to) { return from == null || from.Length == 0 ? S(s) : S(s).Replace(from, S(to)); }
		public static string StrReplace(string s, string from, string to) { return StringReplace(s, from, to); }
		public static string PadL(string s, int length, string fill) { return S(s).PadLeft(length, string.IsNullOrEmpty(fill) ? ' ' : fill[0]); }
		public static string PadR(string s, int length, string fill) { return S(s).PadRight(length, string.IsNullOrEmpty(fill) ? ' ' : fill[0]); }
		/// <summary>The number right-aligned in <paramref name="length"/> characters with <paramref name="decimals"/> decimals ('*' when it does not fit).</summary>
		public static string Str(decimal value, int length, int decimals)
		{
			string t = Math.Round(value, decimals, MidpointRounding.AwayFromZero).ToString("F" + decimals, CultureInfo.InvariantCulture);
			return t.Length > length ? new string('*', length) : t.PadLeft(length);
		}
	}

	public static class NumberUtil
	{
		/// <summary>The number a text starts with (sign, digits and the given decimal point); 0 when none.</summary>
		public static decimal Val(string s, string decimalPoint)
		{
			s = (s ?? "").Trim();
			char dp = string.IsNullOrEmpty(decimalPoint) ? '.' : decimalPoint[0];
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (char.IsDigit(c)) b.Append(c);
				else if ((c == '-' || c == '+') && b.Length == 0) b.Append(c);
				else if (c == dp && b.ToString().IndexOf('.') < 0) b.Append('.');
				else break;
			}
			return decimal.TryParse(b.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal d) ? d : 0;
		}
		public static decimal Int(decimal d) { return decimal.Truncate(d); }
	}

	public static class DateTimeUtil
	{
		/// <summary>The empty date of the generated code.</summary>
		public static readonly DateTime NullDate = DateTime.MinValue;
		public static DateTime ResetTime(DateTime d) { return d.Date; }
		public static DateTime Today(IGxContext context) { return DateTime.Today; }
		public static int Year(DateTime d) { return d == NullDate ? 0 : d.Year; }
		public static DateTime DAdd(DateTime d, decimal days) { return d == NullDate ? d : d.AddDays((double)days); }
		public static int DDiff(DateTime a, DateTime b) { return (int)(a.Date - b.Date).TotalDays; }
		public static DateTime TAdd(DateTime d, int seconds) { return d == NullDate ? d : d.AddSeconds(seconds); }
		public static long TDiff(DateTime a, DateTime b) { return (long)(a - b).TotalSeconds; }
		/// <summary>The database server's clock, read through the provider's Default data store.</summary>
		public static DateTime ServerNow(IGxContext context, IDataStoreProvider provider)
		{
			DateTime t = ((DataStoreProvider)provider).ServerNow();
			return t.AddTicks(-(t.Ticks % TimeSpan.TicksPerSecond));
		}
		public static DateTime ServerDate(IGxContext context, IDataStoreProvider provider) { return ServerNow(context, provider).Date; }
		public static string ServerTime(IGxContext context, IDataStoreProvider provider) { return ServerNow(context, provider).ToString("HH:mm:ss", CultureInfo.InvariantCulture); }
	}

	/// <summary>Date and number formats of the context (day/month/year order).</summary>
	public class LocalUtil
	{
		public DateTime YMDToD(int year, int month, int day)
		{
			if (year < 1 || year > 9999 || month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month)) return DateTimeUtil.NullDate;
			return new DateTime(year, month, day);
		}
		/// <summary>Date as text: dd/mm/yy (2) or dd/mm/yyyy (4), with the given separator; blanks for the empty date.</summary>
		public string DToC(DateTime d, int yearDigits, string sep)
		{
			if (d == DateTimeUtil.NullDate) return "  " + sep + "  " + sep + new string(' ', yearDigits);
			return d.ToString("dd", CultureInfo.InvariantCulture) + sep + d.ToString("MM", CultureInfo.InvariantCulture) + sep + (yearDigits == 4 ? d.ToString("yyyy", CultureInfo.InvariantCulture) : d.ToString("yy", CultureInfo.InvariantCulture));
		}
		public string Time() { return DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture); }
		/// <summary>Number by picture: '9' a digit, 'Z' a digit or blank when leading zero, '.' the decimal point.</summary>
		public string Format(decimal value, string picture)
		{
			int dot = picture.IndexOf('.');
			int decimals = dot < 0 ? 0 : picture.Length - dot - 1;
			string digits = Math.Abs(Math.Round(value, decimals, MidpointRounding.AwayFromZero)).ToString("F" + decimals, CultureInfo.InvariantCulture).Replace(".", "");
			int slots = picture.Replace(".", "").Replace("-", "").Length;
			digits = digits.PadLeft(slots, '0');
			StringBuilder b = new StringBuilder();
			int k = digits.Length - slots, leading = 1;
			foreach (char p in picture)
			{
				if (p == '.') { b.Append('.'); leading = 0; continue; }
				if (p != '9' && p != 'Z') { b.Append(p); continue; }
				char c = digits[k++];
				if (p == 'Z' && leading == 1 && c == '0' && k < digits.Length - decimals) b.Append(' ');
				else { b.Append(c); leading = 0; }
			}
			return (value < 0 ? "-" : "") + b.ToString();
		}
		/// <summary>Date and time by picture "99/99/99 99:99" (dd/mm/yy hh:mm).</summary>
		public string Format(DateTime value, string picture)
		{
			if (value == DateTimeUtil.NullDate) return new string(' ', picture.Length);
			string text = value.ToString(picture.Length >= 14 ? "dd/MM/yy HH:mm" : "dd/MM/yy", CultureInfo.InvariantCulture);
			return text.Length > picture.Length ? text.Substring(0, picture.Length) : text;
		}
	}

	/// <summary>Word wrap of a text into lines of at most a given width; an empty text has none.</summary>
	public static class LVCharUtil
	{
		static List<string> Wrap(string text, int width)
		{
			List<string> lines = new List<string>();
			if (string.IsNullOrWhiteSpace(text)) return lines;
			foreach (string para in (text ?? "").Replace("\r\n", "\n").Split('\n'))
			{
				string rest = para.TrimEnd();
				do
				{
					int cut = rest.Length <= width ? rest.Length : rest.LastIndexOf(' ', width);
					if (cut <= 0) cut = Math.Min(width, rest.Length);
					lines.Add(rest.Substring(0, cut).TrimEnd());
					rest = rest.Substring(cut).TrimStart();
				} while (rest.Length > 0);
			}
			return lines;
		}
		public static int LinesWrap(string text, int width) { return Wrap(text, width).Count; }
		/// <summary>The 1-based line <paramref name="line"/> of the wrapped text ("" past the end).</summary>
		public static string GetLineWrap(string text, int line, int width)
		{
			List<string> lines = Wrap(text, width);
			return line >= 1 && line <= lines.Count ? lines[line - 1] : "";
		}
	}

	public static class GXUtil
	{
		/// <summary>Writes an error to the application's event log (a file beside the program).</summary>
		public static void SaveToEventLog(string source, Exception e)
		{
			try { File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eventlog.txt"), DateTime.Now.ToString("s") + " " + source + ": " + e + Environment.NewLine); }
			catch (IOException) { }
			catch (UnauthorizedAccessException) { }
		}
		public static string UrlEncode(string s) { return Uri.EscapeDataString(s ?? ""); }
		public static int Sleep(int seconds) { Thread.Sleep(seconds * 1000); return 0; }
	}

	/// <summary>A file named by Source (relative names are taken from the base folder given at creation).</summary>
	public class GxFile
	{
		readonly string baseDir;
		string source = "";
		public GxFile(string baseDirectory) { baseDir = baseDirectory ?? ""; }
		public string Source { get => source; set => source = value ?? ""; }
		string FullName => Path.IsPathRooted(source) ? source : Path.Combine(baseDir, source);
		/// <summary>0 when the last operation went well, 1 otherwise.</summary>
		public int ErrCode { get; private set; }
		public string ErrDescription { get; private set; } = "";
		static Encoding Enc(string name) { return string.IsNullOrEmpty(name) ? Encoding.UTF8 : Encoding.GetEncoding(name); }
		bool Do(Action a)
		{
			try { a(); ErrCode = 0; ErrDescription = ""; return true; }
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
			{ ErrCode = 1; ErrDescription = e.Message; return false; }
		}
		public bool Exists() { return File.Exists(FullName); }
		public void Delete() { Do(() => File.Delete(FullName)); }
		public void Copy(string destination)
		{
			string dest = Path.IsPathRooted(destination) ? destination : Path.Combine(baseDir, destination);
			Do(() => File.Copy(FullName, dest, true));
		}
		public void Close() { }
		public GxSimpleCollection<string> ReadAllLines(string encoding)
		{
			GxSimpleCollection<string> lines = new GxSimpleCollection<string>();
			Do(() => { foreach (string l in File.ReadAllLines(FullName, Enc(encoding))) lines.Add(l); });
			return lines;
		}
		public string ReadAllText(string encoding)
		{
			string text = "";
			Do(() => text = File.ReadAllText(FullName, Enc(encoding)));
			return text;
		}
		public void WriteAllText(string text, string encoding) { Do(() => File.WriteAllText(FullName, text, Enc(encoding))); }
		public void AppendAllText(string text, string encoding) { Do(() => File.AppendAllText(FullName, text, Enc(encoding))); }
	}

	public class GxDirectory
	{
		readonly string baseDir;
		string source = "";
		public GxDirectory(string baseDirectory) { baseDir = baseDirectory ?? ""; }
		public string Source { get => source; set => source = value ?? ""; }
		string FullName => Path.IsPathRooted(source) ? source : Path.Combine(baseDir, source);
		public int ErrCode { get; private set; }
		public bool Exists() { return Directory.Exists(FullName); }
		public void Create()
		{
			try { Directory.CreateDirectory(FullName); ErrCode = 0; }
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException) { ErrCode = 1; }
		}
	}

	/// <summary>Named text values.</summary>
	public class GXProperties
	{
		readonly List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
		public void Set(string key, string value)
		{
			int i = items.FindIndex(p => p.Key == key);
			if (i >= 0) items[i] = new KeyValuePair<string, string>(key, value);
			else items.Add(new KeyValuePair<string, string>(key, value));
		}
		internal IEnumerable<KeyValuePair<string, string>> All => items;
	}
}
