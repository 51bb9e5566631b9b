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
