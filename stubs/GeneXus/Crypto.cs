// Stand-in for the generator's runtime: Encrypt64/Decrypt64 (AES keyed by a 32-hex-digit key), the session key
// helpers, and the runtime modules the code calls (SdtLog writes a log file, SdtHashing hashes).
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using GeneXus.Application;

namespace GeneXus.Encryption
{
	public static class Crypto
	{
		static readonly string serverKey = NewKey();

		static string NewKey()
		{
			byte[] b = new byte[16];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(b);
			return Hex(b);
		}
		static string Hex(byte[] b)
		{
			StringBuilder s = new StringBuilder(b.Length * 2);
			foreach (byte x in b) s.Append(x.ToString("X2", CultureInfo.InvariantCulture));
			return s.ToString();
		}
		/// <summary>A new random key (32 hex digits).</summary>
		public static string GetEncryptionKey() { return NewKey(); }
		/// <summary>This process's own key (32 hex digits).</summary>
		public static string GetServerKey() { return serverKey; }
		/// <summary>A check value of the text: the first <paramref name="length"/> hex digits of its SHA-256.</summary>
		public static string CheckSum(string text, int length)
		{
			using (SHA256 sha = SHA256.Create())
				return Hex(sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""))).Substring(0, length);
		}

		/// <summary>The 16 key bytes: the 32 hex digits as given (any other text is hashed down to 16 bytes).</summary>
		static byte[] Key(string key)
		{
			key = (key ?? "").Trim();
			if (key.Length == 32)
			{
				byte[] b = new byte[16];
				bool ok = true;
				for (int i = 0; i < 16 && ok; i++) ok = byte.TryParse(key.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out b[i]);
				if (ok) return b;
			}
			using (SHA256 sha = SHA256.Create())
			{
				byte[] h = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
				Array.Resize(ref h, 16);
				return h;
			}
		}

		static Aes Cipher(string key)
		{
			Aes aes = Aes.Create();
			aes.Key = Key(key);
			aes.IV = new byte[16];
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.PKCS7;
			return aes;
		}

		/// <summary>AES-128 (CBC, zero IV, so the same text and key give the same result) of the UTF-8 text, in Base64.</summary>
		public static string Encrypt64(string text, string key)
		{
			using (Aes aes = Cipher(key))
			using (ICryptoTransform t = aes.CreateEncryptor())
			{
				byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
				return Convert.ToBase64String(t.TransformFinalBlock(plain, 0, plain.Length));
			}
		}

		/// <summary>The text Encrypt64 gave with the same key; "" when the input is not such a text.</summary>
		public static string Decrypt64(string text, string key)
		{
			try
			{
				byte[] data = Convert.FromBase64String((text ?? "").Trim());
				using (Aes aes = Cipher(key))
				using (ICryptoTransform t = aes.CreateDecryptor())
					return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
			}
			catch (FormatException) { return ""; }
			catch (CryptographicException) { return ""; }
		}
	}
}

namespace GeneXus.Core.genexus.common
{
	/// <summary>The runtime's log module: appends a line to the log file beside the program.</summary>
	public class SdtLog
	{
		public static string LogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Programs.log");
		static readonly object sync = new object();
		public SdtLog(IGxContext context) { }
		public void write(string message, string topic, short level)
		{
			lock (sync)
				File.AppendAllText(LogPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " [" + level + "] " + topic + ": " + message + Environment.NewLine);
		}
	}
}

namespace GeneXus.Programs.genexuscryptography
{
	/// <summary>The runtime's hashing module.</summary>
	public class SdtHashing
	{
		public SdtHashing(IGxContext context) { }
		/// <summary>Hash of the UTF-8 text with the named algorithm (SHA256, SHA1, MD5, SHA512...), as upper-case hex.</summary>
		public string dohash(string algorithm, string text)
		{
			using (HashAlgorithm h = HashAlgorithm.Create(algorithm.Trim().ToUpperInvariant().Replace("-", "")))
			{
				if (h == null) throw new ArgumentException("unknown hash algorithm: " + algorithm);
				StringBuilder s = new StringBuilder();
				foreach (byte b in h.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""))) s.Append(b.ToString("X2", CultureInfo.InvariantCulture));
				return s.ToString();
			}
		}
	}
}
