/*
 * Prints a Word or Excel file through Office COM automation, chosen by extension. .xls and .xlsx
 * files open read-only in Excel, and .doc and .docx files open read-only and hidden in Word. Each
 * is printed with default settings, closed, and its application is quit. Other extensions do
 * nothing and return ret 0, and any exception gives ret 1 with its message.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;

namespace RutinasNET
{
    public class A_Office
    {
        public static void Imprimir(string archivo, out int ret, out string retMsg)
        {
            ret = 0;
            retMsg = "";

            try
            { 

                // The extension is lowercased, so ".XLSX" also matches.
                if ((Path.GetExtension(archivo).ToLower() == ".xlsx") || (Path.GetExtension(archivo).ToLower() == ".xls"))
                {
                    Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
                    // The third argument opens the workbook read-only; Type.Missing gives Excel's
                    // defaults for the rest.
                    Workbook excel = excelApp.Workbooks.Open(archivo, Type.Missing, true, Type.Missing, Type.Missing, Type.Missing, 
                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 
                        Type.Missing);
                    excel.PrintOut(Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    excel.Close(Type.Missing, Type.Missing, Type.Missing);
                    excelApp.Quit();
                }
                else if ((Path.GetExtension(archivo).ToLower() == ".docx") || (Path.GetExtension(archivo).ToLower() == ".doc"))
                {
                    Microsoft.Office.Interop.Word.Application wordApp = new Microsoft.Office.Interop.Word.Application();

                    object fileName = archivo;
                    object readOnly = true;
                    object isVisible = false;
                    //Missing file information
                    object missing = Type.Missing;

                    // Word's Open takes ref objects: readOnly is the third argument and isVisible
                    // the twelfth, Visible.
                    Microsoft.Office.Interop.Word.Document word = wordApp.Documents.Open(ref fileName, ref missing, ref readOnly,
                                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                                    ref missing, ref isVisible, ref missing, ref missing, ref missing, ref missing);
                    word.PrintOut(ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, 
                                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, 
                                    ref missing, ref missing);
                    word.Close(ref missing, ref missing, ref missing);
                    wordApp.Quit(ref missing, ref missing, ref missing);
                }
            }
            catch (Exception ex)
            {
                retMsg = ex.Message;
                ret = 1;
            }
        }

    }
}
