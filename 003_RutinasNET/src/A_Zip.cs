/*
 * Wraps DotNetZip to build an archive from a semicolon-separated file list, extract an archive
 * into a folder, and list its entry names joined by '|'. There are no ret codes here, so errors
 * reach the caller as exceptions.
 */
using System.Data.SqlClient;
using System;

namespace RutinasNET
{
    public class A_Zip
    {
        public static void ComprimirArch(string archivoZip, string listaArchivos)
        {
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
            {
                string[] arreglo = listaArchivos.Split(';');
                foreach (string arch in arreglo)
                {
                    // The empty directory path stores every file at the root of the archive,
                    // without its folder.
                    Ionic.Zip.ZipEntry e = zip.AddFile(arch, "");
                }

                zip.Save(archivoZip);
            }
        }

        public static void DescomprimirArch(string archivoZip, string carpetaDestino)
        {
            var options = new Ionic.Zip.ReadOptions
            {
                StatusMessageWriter = System.Console.Out
            };
            using (var zip = Ionic.Zip.ZipFile.Read(archivoZip, options))
            {
                // This call to ExtractAll() assumes:
                //   - none of the entries are password-protected.
                //   - none of the files in the zip already exist in the directory;
                //     if they do, the method will throw.
                zip.ExtractAll(carpetaDestino);
            }
        }

        public static void VerContenidoZip(string archivoZip, out string contenido)
        {
            contenido = "";
            using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(archivoZip))
            {
                int i = zip.Entries.Count;
                foreach (Ionic.Zip.ZipEntry e in zip.Entries)
                {
                    // The separator goes only between names, so entries a.txt and b.txt give
                    // "a.txt|b.txt", and an empty archive leaves an empty string.
                    if (contenido == "")
                        contenido += e.FileName;
                    else
                        contenido += "|" + e.FileName;
                }
            }
        }
    }
}
