/*
 * Works on PDF files with iTextSharp: it writes a password-protected copy, sends a file to the
 * shell print verb, and stacks every page of a document onto one tall page. Every method reports
 * through ret and retMsg instead of throwing: 0 and an empty message on success, 1 and the
 * exception text on failure. The class has no fields, so calls share no state.
 */
using System;
using System.Diagnostics;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace RutinasNET
{
    public class A_PDF
    {
        /// <summary>
        /// Protege un documento PDF con clave. Le coloca clave abierta y de edicion.
        /// </summary>
        /// <param name="archivoPDF">Archivo PDF que se desea proteger</param>
        /// <param name="archivoProtegido">Archivo PDF protegido</param>
        /// <param name="clave">Clave de edicion</param>
        public static void Proteger(string archivoPDF, string archivoProtegido, string clave, out int ret, out string retMsg)
        {
            try
            {
                ret = 0; retMsg = "";
                // The source is opened read-only and shared for reading, while FileMode.Create
                // overwrites any existing output file.
                using (Stream input = new FileStream(archivoPDF, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (Stream output = new FileStream(archivoProtegido, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    PdfReader reader = new PdfReader(input);
                    // The same key is both the open and the edit password, and screen readers are
                    // the only permission granted; true selects the stronger 128-bit encryption.
                    PdfEncryptor.Encrypt(reader, output, true, clave, clave, PdfWriter.ALLOW_SCREENREADERS);
                }
            }
            catch (Exception ex)
            {
                ret = 1;
                retMsg = ex.Message;
            }
        }

        public static void Imprimir (string archivoPDF, out int ret, out string retMsg)
        {
            try
            {
                ret = 0; retMsg = "";
                // Starts the program tied to the file's print verb and returns at once, so ret 0
                // means only that the process started, not that printing finished.
                var printProcess = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        CreateNoWindow = true,
                        Verb = "print",
                        FileName = archivoPDF
                    }
                };
                printProcess.Start();
            }
            catch (Exception ex)
            {
                ret = 1;
                retMsg = ex.Message;
            }
        }

        public void unirPaginasEnUna(string archivoConVariasPaginas, string archivoSalida, out int ret, out string retMsg)
        {
            float altoTotal = 0;
            float anchoTotal = 0;

            ret = 0; retMsg = "";

            Document documento = new Document();

            try
            {
                PdfReader leeTemp = new PdfReader(archivoConVariasPaginas);
                if (File.Exists(archivoSalida))
                    File.Delete(archivoSalida);

                // FileMode.CreateNew requires the file to be absent, which is
                // why any existing output is deleted first.
                PdfWriter escribe = PdfWriter.GetInstance(documento, new FileStream(archivoSalida, FileMode.CreateNew));
                documento.Open();

                PdfContentByte cb = escribe.DirectContent;
                PdfImportedPage pagina;

                // The output width comes from page 1 alone, with its rotation applied.
                Rectangle rectan = leeTemp.GetPageSizeWithRotation(1);
                anchoTotal = rectan.Width;

                // Calculamos el alto total
                for (int rows = 1; rows <= leeTemp.NumberOfPages; rows++)
                {
                    pagina = escribe.GetImportedPage(leeTemp, rows);
                    altoTotal += pagina.Height;
                }

                // SetPageSize applies to pages started after it, which is why NewPage follows; the
                // height is the sum from the first pass, so three pages 800 high give 2400.
                documento.SetPageSize(new Rectangle(anchoTotal, altoTotal));
                documento.NewPage();
                for (int rows = 1; rows <= leeTemp.NumberOfPages; rows++)
                {
                    pagina = escribe.GetImportedPage(leeTemp, rows);
                    // PDF y grows upward from the bottom, so subtracting before placing puts page
                    // 1 at the top: three pages 800 high land at y 1600, 800 and 0.
                    altoTotal -= pagina.Height;
                    cb.AddTemplate(pagina, 0, altoTotal);
                }
            }
            catch (Exception ex)
            {
                ret = 1;
                retMsg = "Error en RutinasNET.unirPaginasEnUna: " + ex.Message;
            }
            finally
            {
                try
                {
                    // Closing writes the output; an error here is reported only when nothing
                    // failed earlier, so the first error message is kept.
                    documento.Close();
                }
                catch (Exception ex)
                {
                    if (ret == 0)
                    {
                        ret = 1;
                        retMsg = "Error en RutinasNET.unirPaginasEnUna: " + ex.Message;
                    }
                }
            }
        }
    }
}
