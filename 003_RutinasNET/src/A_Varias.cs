/*
 * Gathers static helpers used across the program: numeric checks, format-name translation,
 * executable and per-user paths, launching external programs, INI access through the Windows
 * profile API, and file logging and writing. The INI redirection methods chain GetAppPath,
 * GetCarpetas and GetAppData to place three known INI names under a per-user folder named after
 * the executable's last folder. They then hand the resulting path to IniWriteValue or
 * IniReadValue. The class keeps no state between calls.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;       //WritePrivateProfileString
using System.IO;                            //WritePrivateProfileString
using System.Reflection;                    //GetAppPath
using System.Diagnostics;                   //EjecutaProceso
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RutinasNET
{
    public static class A_Varias
    {
        /// <summary>
        /// These Win32 profile functions back IniWriteValue and IniReadValue. With no CharSet
        /// given, strings are marshalled as ANSI.
        /// </summary>
        [DllImport("kernel32")]//WritePrivateProfileString
        private static extern long WritePrivateProfileString(string section,
          string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section,
                 string key, string def, System.Text.StringBuilder retVal,
            int size, string filePath);        



        /// <summary>
        /// float.TryParse uses the current culture, so "1,5" counts as numeric only where comma is
        /// the decimal separator. A null or empty string returns false.
        /// </summary>
        public static bool IsNumeric(this string s)
        {
            float output;
            return float.TryParse(s, out output);
        }
        /// <summary>
        /// Matching ignores case and surrounding spaces, so " short date " becomes "SHORT DATE" and
        /// returns "d". Both general entries return "G". Any other text, such as a letter already
        /// in short form, comes back unchanged with its original spacing. A null argument throws at
        /// Trim.
        /// </summary>
        public static string ConvierteFormato(string formato)
        {

            //"G","C","F","N","P","D","D","d","T","t"            
            switch (formato.Trim().ToUpper())
            {
                case "GENERAL NUMBER":
                    return "G";
                case "CURRENCY":
                    return "C";
                case "FIXED":
                    return "F";
                case "STANDARD":
                    return "N";
                case "PERCENT":
                    return "P";
                case "GENERAL DATE":
                    return "G";
                case "LONG DATE":
                    return "D";
                case "SHORT DATE":
                    return "d";
                case "LONG TIME":
                    return "T";
                case "SHORT TIME":
                    return "t";
                default:
                    return formato;
            }

        }
        public static string GetAppPath()
        {
            string apppath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);

            apppath = apppath.Replace("file:\\", "").Replace("file:", "");

            
            

            return apppath;
        }
        public static string GetTempPath()
        {
            return Path.GetTempPath();
            
        }

        public static void EjecutaProceso(string programa, string argumentos)
        {
            System.Diagnostics.Process proc = new System.Diagnostics.Process();

            // Redirecting output requires UseShellExecute to be false, so programa must be an
            // executable, not a document or a URL.
            proc.StartInfo = new ProcessStartInfo
            {
                FileName = programa,
                Arguments = argumentos,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true,
            };
            
            // The call blocks until the program ends; redirected output is read and discarded so
            // the pipe does not fill.
            proc.Start();
            proc.StandardOutput.ReadToEnd();
            // The exit code is never read, so the caller cannot tell whether the program
            // succeeded. A failure in Start, by contrast, throws to the caller.
            proc.WaitForExit();

        }
        public static void EjecutaProcesoNoModal(string programa, string argumentos)
        {
            Process pr = new Process();

            
            // UseShellExecute keeps its .NET Framework default of true, so programa may also be a
            // document that opens in its associated application.
            ProcessStartInfo i = new ProcessStartInfo();
            i.FileName = programa;
            i.Arguments = argumentos;
            pr.StartInfo = i;




            // The program starts on a new thread and the caller does not wait; a start failure is
            // caught on that thread and not reported to the caller.
            ThreadStart threadDelegate = new ThreadStart(() =>
            {
                try
                {
                    pr.Start();
                }
                catch (Exception)
                {
                }
            });
            // The thread ends as soon as Start returns, so it does not keep the process alive
            // while the launched program runs.
            Thread newThread = new Thread(threadDelegate);
            newThread.Start();
        }

        /// <summary>
        /// The profile API creates the file and section when they are missing. A null Value deletes
        /// the key and a null Key deletes the section. A file name without a path resolves to the
        /// Windows directory. The result is discarded, so a failed write goes unreported.
        /// </summary>
        public static void IniWriteValue(string archivoIni, string Section, string Key, string Value)
        {
            long result = WritePrivateProfileString(Section, Key, Value, archivoIni);
        }
        /// <summary>
        /// The 255-character buffer holds at most 254 characters plus the terminator, so longer
        /// values come back truncated. A missing file, section or key returns the empty default.
        /// </summary>
        public static string IniReadValue(string archivoIni, string Section, string Key)
        {
            System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "",
                                    temp, 255,
                                    archivoIni);
            return temp.ToString();
        }


        public static void RedirigeIniWriteValue(string archivoIni, string Section, string Key, string Value)
        {
            string AppPath = A_Varias.GetAppPath();
            
            string WindowsAppData = A_Varias.GetAppData();
            
            ArrayList Carpetas = A_Varias.GetCarpetas(AppPath);

            if (archivoIni.ToLower() == "umercado.ini")//Reemplaza ini al nuevo path del appdata
            {
                archivoIni = WindowsAppData + @"\tellavio\" + Carpetas[Carpetas.Count - 1] + @"\" + archivoIni;
            }
            else if (archivoIni.ToLower() == "gente.ini" || archivoIni.ToLower() == "ugente.ini")//Reemplaza ini al nuevo path del appdata
            {
                archivoIni = WindowsAppData + @"\tellavio\" + Carpetas[Carpetas.Count - 1] + @"\" + archivoIni;
            }
            
            A_Varias.IniWriteValue(archivoIni, Section, Key, Value);
        }

        /// <summary>
        /// This repeats the name mapping in RedirigeIniWriteValue, so a value written through one
        /// is found by the other; change both together.
        /// </summary>
        public static string RedirigeIniReadValue(string archivoIni, string Section, string Key)
        {
            string AppPath = A_Varias.GetAppPath();

            string WindowsAppData = A_Varias.GetAppData();

            ArrayList Carpetas = A_Varias.GetCarpetas(AppPath);

            if (archivoIni.ToLower() == "umercado.ini")//Reemplaza ini al nuevo path del appdata
            {
                archivoIni = WindowsAppData + @"\tellavio\" + Carpetas[Carpetas.Count - 1] + @"\" + archivoIni;
            }
            else if (archivoIni.ToLower() == "gente.ini" || archivoIni.ToLower() == "ugente.ini")//Reemplaza ini al nuevo path del appdata
            {
                archivoIni = WindowsAppData + @"\tellavio\" + Carpetas[Carpetas.Count-1] + @"\" + archivoIni;
            }

            return A_Varias.IniReadValue(archivoIni, Section, Key);
        }


        /// <summary>
        /// Collects the text between / or \ separators, one character at a time. A colon discards
        /// everything gathered so far, which drops a drive letter or a URI scheme. For
        /// C:\Prog\Mercado, the colon clears C, then Prog and Mercado are added. Repeated
        /// separators add no empty names.
        /// </summary>
        public static ArrayList GetCarpetas(string path)
        {

            int n = path.Length;
            string c = "";
            string s = "";

            ArrayList listaCarpetas = new ArrayList();


            for (int i = 0; i <= (n - 1); i++)
            {
                c = path.Substring(i, 1);

                if (c == ":")
                {
                    s = "";
                    listaCarpetas.Clear();
                    continue;
                }

                if (c == "/" || c == "\\")
                {
                    if (s != "")
                    {
                        listaCarpetas.Add(s);
                        s = "";
                    }
                    continue;
                }
                s = s + c;


                    
            }

            if (s != "")
            {
                listaCarpetas.Add(s);
            }
            return listaCarpetas;
        }

        /// <summary>
        /// The roaming folder is used only when GetFolderPath returns an empty string for the local
        /// folder, which it does when that folder is unavailable.
        /// </summary>
        public static string GetAppData()
        {
            string p;
            p = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);  //Obtiene la ruta del windows appdata

            if (p == "")
            {
                p = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);  //Obtiene la ruta del windows appdata
            }
            return p;
        }

        /// <summary>
        /// Each call appends a header with the long time and long date in the current culture, then
        /// the message and a dashed separator. The file is created if absent, but a missing
        /// directory throws.
        /// </summary>
        public static void Log(string archivoLog, string mensaje)
        {
            using (StreamWriter sw = File.AppendText(archivoLog))
            {
                sw.Write("\r\nLog Entry : ");
                sw.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(),
                    DateTime.Now.ToLongDateString());
                sw.WriteLine("  :");
                sw.WriteLine("  :{0}", mensaje);
                sw.WriteLine("-------------------------------");
            }
        }
        /// <summary>
        /// Verifica si un archivo está asignado o en uso por algún proceso.
        /// </summary>
        /// <param name="archivo">File a verificar.</param>
        /// <returns>Bool</returns>
        public static bool ArchivoEnUso(string archivo)
        {
            // Opening with FileShare.None fails with IOException while any other handle is open,
            // so the file counts as in use. A missing file returns false. Access denial raises
            // UnauthorizedAccessException, which is not caught and reaches the caller.
            FileInfo aux0 = new FileInfo(archivo);
            FileStream aux1 = null;
            //Verificamos si existe el archivo
            if (aux0.Exists)
            {
                try
                {
                    aux1 = aux0.Open(FileMode.Open, FileAccess.Read, FileShare.None);
                }
                catch (IOException)
                {
                    return true;
                }
                finally
                {
                    if (aux1 != null)
                        aux1.Close();
                }
            }
            return false;
        }


        /// <summary>
        /// The line is appended and the file is created if absent. The try covers only the write,
        /// so an exception while opening the stream or flushing on dispose still reaches the
        /// caller.
        /// </summary>
        public static bool EscribirLineaArchivo(string archivo, string linea)
        {
            using (FileStream fs = new FileStream(archivo, FileMode.Append, FileAccess.Write))
            using (StreamWriter sw = new StreamWriter(fs))
            {
                try
                {
                    sw.WriteLine(linea);
                }
                catch (Exception e)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, so the list replaces all of its content, and
        /// an empty list leaves an empty file. Each element is cast to string; a non-string element
        /// throws InvalidCastException, the catch returns false, and the lines before it are still
        /// flushed to the file.
        /// </summary>
        public static bool EscribirLineasArchivo(string archivo, ArrayList lineas)
        {
            using (FileStream fs = new FileStream(archivo, FileMode.Create, FileAccess.Write))
            using (StreamWriter sw = new StreamWriter(fs))
            {
                try
                {
                    foreach (string l in lineas)
                    {
                        sw.WriteLine(l);
                    }
                }
                catch (Exception e)
                {
                    return false;
                }
            }
            return true;
        }

    }
}
