/*
 * Writes spreadsheets from code in three ways: a cell-by-cell writer on a shared HSSF (.xls)
 * workbook, one-call exports of a WinForms DataGridView to .xls or .xlsx through NPOI, and an
 * export of the same grid to an HTML table that Excel can open. The cell writer keeps its
 * workbook, sheet, cursor and styles in static fields. Callers therefore run XLSCreaDoc first,
 * then XLSFila before each row and XLSChar, XLSFecha or XLSImpo for each cell from left to right,
 * and XLSFinDoc last to save. The grid exports share one layout: a title row, a filter row, a
 * header row without ID columns, and then one row per grid row, with rows marked by "*" shown as
 * totals. XLSCreaDoc, XLSFinDoc and the cell writers report errors as ret 1 with a message, while
 * the grid exports let exceptions reach the caller.
 */
using System;
using System.IO;
using System.Collections;
using NPOI.HSSF.Model;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace RutinasNET
{
    public class A_Excel
    {
        /// <summary>
        /// Static, so every A_Excel instance works on the same workbook. XLSCreaDoc and
        /// ExportarInforme replace it, and the cell writers and XLSFinDoc read it.
        /// </summary>
        private static HSSFWorkbook wb;
        private static HSSFSheet sh;
        /// <summary>
        /// Built by DefineEstilosCeldas or DefineEstilosCeldasXLSX on the workbook created last. An
        /// NPOI style belongs to the workbook that made it, which is why each method that creates a
        /// workbook rebuilds these.
        /// </summary>
        private static ICellStyle styleTitulo, styleEncabezado, styleTotal, styleFecha, styleFechaHora, styleImporte, styleEntero;
        /// <summary>
        /// formatoRow comes from XLSFila and formatoCell from the latest cell writer. Null means no
        /// format was given, and DefineFormato prefers the cell format.
        /// </summary>
        private static string formatoRow, formatoCell;
        /// <summary>
        /// Write position: currentRow moves only in XLSFila, and currentCol is reset there and
        /// advanced by each cell writer after a successful write.
        /// </summary>
        private static int currentRow, currentCol;
        /// <summary>
        /// Lets the first XLSFila after XLSCreaDoc stay on row 0, while later calls move down one
        /// row.
        /// </summary>
        private static bool primerFila;

        /// <summary>
        /// Starts a cell-writer document: resets the cursor, creates a new .xls workbook with one
        /// sheet named "Hoja1" and builds the styles on it. It must run before any other
        /// cell-writer call, since those dereference the static workbook and sheet.
        /// </summary>
        public void XLSCreaDoc(out int ret, out string retMsg)
        {
            currentRow = 0;
            currentCol = 0;
            primerFila = true;
            ret = 0;
            retMsg = "";

            try
            {
                wb = HSSFWorkbook.Create(InternalWorkbook.CreateWorkbook());
                sh = (HSSFSheet)wb.CreateSheet("Hoja1");
                DefineEstilosCeldas();
            }
            catch (Exception ex)
            {
                ret = 1;
                retMsg = "Error en rutina A_Excel.XLSCreaDoc: " + ex.Message;
                return;
            }
        }

        /// <summary>
        /// Saves the static workbook to archivo, replacing any existing file. Open or write
        /// failures, and a call made before XLSCreaDoc, end up as ret 1 with the exception text.
        /// </summary>
        public void XLSFinDoc(string archivo, out int ret, out string retMsg)
        {
            ret = 0;
            retMsg = "";

            try
            {
                using (var fs = new FileStream(archivo, FileMode.Create, FileAccess.Write))
                {
                    wb.Write(fs);
                }
            }
            catch (Exception ex)
            {
                ret = 1;
                retMsg = "Error en rutina A_Excel.XLSFinDoc: " + ex.Message;
                return;
            }
        }

        /// <summary>
        /// Starts a new row and sets its default format; an empty formato clears it. Example:
        /// XLSCreaDoc followed by XLSFila three times, with cells written between the calls, fills
        /// rows 0, 1 and 2, each starting at column 0.
        /// </summary>
        public void XLSFila(string formato)
        {
            if (formato != "")
            {
                formatoRow = formato;
            }
            else
            {
                formatoRow = null;
            }

            currentCol = 0;

            if (primerFila)
            {
                primerFila = false;
            }
            else
            {
                currentRow++;
            }
        }

        /// <summary>
        /// Writes valor as text at the cursor, optionally with a cell number format that overrides
        /// the row's. An empty formato falls back to the format set by XLSFila.
        /// </summary>
        public void XLSChar(string formato, string valor, out int ret, out string retMsg)
        {
            ret = 0;
            retMsg = "";
            try
            {
                if (formato != "")
                {
                    formatoCell = formato;
                }
                else
                {
                    formatoCell = null;
                }
                // Creates the row and cell when they are missing. On failure the cursor stays put
                // and IniCelda's error is passed back.
                IniCelda(out ret, out retMsg);
                if (ret != 0)
                {
                    return;
                }

                DefineFormato();
                // Stored as a string cell, so text that looks numeric is not treated as a number
                // by Excel.
                sh.GetRow(currentRow).GetCell(currentCol).SetCellValue(valor);
                currentCol++;
            }
            catch (Exception ex)
            {
                ret = 1;
                retMsg = "Error en rutina A_Excel.XLSChar: " + ex.Message + ". Valor:" + valor;
            }
        }

        /// <summary>
        /// Writes a date as an Excel date value with the dd/MM/yyyy style. A non-empty formato, or
        /// else the row format, then replaces only the number format, e.g. "dd/MM/yyyy HH:mm" to
        /// also show the time.
        /// </summary>
        public void XLSFecha(string formato, DateTime valor, out int ret, out string retMsg)
        {
            ret = 0;
            retMsg = "";
            try
            {
                if (formato != "")
                {
                    formatoCell = formato;
                }
                else
                {
                    formatoCell = null;
                }
                IniCelda(out ret, out retMsg);
                if (ret != 0)
                {
                    return;
                }

                // The date style must be set first, because DefineFormato changes only the number
                // format on top of the cell's current style.
                sh.GetRow(currentRow).GetCell(currentCol).CellStyle = styleFecha;
                DefineFormato();
                sh.GetRow(currentRow).GetCell(currentCol).SetCellValue(valor);
                currentCol++;
            }
            catch (Exception ex)
            {
                ret = 1;
                retMsg = "Error en rutina A_Excel.XLSFecha: " + ex.Message + ". Valor:" + valor;
            }
        }

        /// <summary>
        /// Writes a decimal as a number. With no format, the style chosen depends on whether the
        /// value has a fractional part.
        /// </summary>
        public void XLSImpo(string formato, decimal valor, out int ret, out string retMsg)
        {
            ret = 0;
            retMsg = "";
            try
            {
                if (formato != "")
                {
                    formatoCell = formato;
                }
                else
                {
                    formatoCell = null;
                }
                IniCelda(out ret, out retMsg);
                if (ret != 0)
                {
                    return;
                }

                double dbl = Convert.ToDouble(valor);
                sh.GetRow(currentRow).GetCell(currentCol).SetCellValue(dbl);
                // dbl % 1 is the fractional part. For example, 1500 gives 0, and styleEntero shows
                // it as "1,500"; 1500.25 gives 0.25, and styleImporte shows "1,500.25". A given
                // formato then overrides the number format in DefineFormato.
                if (dbl % 1 == 0)
                {
                    sh.GetRow(currentRow).GetCell(currentCol).CellStyle = styleEntero;
                }
                else
                {
                    sh.GetRow(currentRow).GetCell(currentCol).CellStyle = styleImporte;
                }
                DefineFormato();
                currentCol++;
            }
            catch (Exception ex)
            {
                ret = 1;
                retMsg = "Error en rutina A_Excel.XLSImpo: " + ex.Message + ". Valor:" + valor;
            }
        }

        /// <summary>
        /// Makes sure the row and the cell at the cursor exist, creating each only when it is
        /// absent. Errors are returned as ret 1 instead of being thrown, and the cell writers stop
        /// when they see them.
        /// </summary>
        private void IniCelda(out int ret, out string retMsg)
        {
            ret = 0;
            retMsg = "";
            try
            {
                if (sh.GetRow(currentRow) == null)
                {
                    sh.CreateRow(currentRow);
                }
                if (sh.GetRow(currentRow).GetCell(currentCol) == null)
                {
                    sh.GetRow(currentRow).CreateCell(currentCol);
                }
            }
            catch (Exception ex)
            {
                ret = 1;
                retMsg = "Error en rutina A_Excel.IniCelda: " + ex.Message;
            }
        }

        /// <summary>
        /// Gives the current cell the format of the cell writer, else that of the row (XLSFila),
        /// on top of the style the cell has; with neither, the cell keeps its style.
        /// </summary>
        private void DefineFormato()
        {
            // The cell format wins over the row format. For example, with row format "0.00",
            // XLSChar with "" uses "0.00", while XLSImpo with "#,##0" uses "#,##0".
            // CellUtil.SetCellStyleProperty finds or creates a style equal to the cell's current
            // one except for the data format, so shared styles such as styleFecha are not
            // modified. GetFormat returns the format's index and registers the string in the
            // workbook on first use.
            string formato = formatoCell ?? formatoRow;
            if (formato != null)
            {
                NPOI.SS.Util.CellUtil.SetCellStyleProperty(sh.GetRow(currentRow).GetCell(currentCol), NPOI.SS.Util.CellUtil.DATA_FORMAT, wb.CreateDataFormat().GetFormat(formato));
            }
        }

        /// <summary>
        /// Exports the grid in one call to an .xls file at archivoExcel, replacing any existing
        /// file. It overwrites the static workbook and sheet of the cell writer, so a document
        /// started with XLSCreaDoc is lost if this runs before that document's XLSFinDoc.
        /// </summary>
        public void ExportarInforme(string titulo, string observaciones, string filtro, string[] camTipo, System.Windows.Forms.DataGridView grid, string archivoExcel)
        {
            wb = HSSFWorkbook.Create(InternalWorkbook.CreateWorkbook());
            sh = (HSSFSheet)wb.CreateSheet("Hoja1");

            DefineEstilosCeldas();

            int rowNro = 0;
            // Row 0 holds the title in column 0 with the 14-point bold style, and the current
            // local date and time as text in column 8.
            sh.CreateRow(rowNro);
            sh.GetRow(rowNro).CreateCell(0);
            sh.GetRow(rowNro).GetCell(0).SetCellValue(titulo);
            sh.GetRow(rowNro).GetCell(0).CellStyle = styleTitulo;
            sh.GetRow(rowNro).CreateCell(8);
            sh.GetRow(rowNro).GetCell(8).SetCellValue(System.DateTime.Now.ToString());
            rowNro++;

            // Row 1 holds the filter text, preceded by the observations when they are not blank.
            // For example, "Pendientes" and "Cliente 5" give "Pendientes - Cliente 5".
            sh.CreateRow(rowNro);
            sh.GetRow(rowNro).CreateCell(0);
            if (observaciones.Trim() == "")
            {
                sh.GetRow(rowNro).GetCell(0).SetCellValue(filtro);
            }
            else
            {
                sh.GetRow(rowNro).GetCell(0).SetCellValue(observaciones + " - " + filtro);
            }
            rowNro++;


            // When the header loop ends, i is the number of header cells written and columnas
            // holds the grid index of each; the data loop copies those columns only. totalCam is
            // the grid index of the column headed "*", or 0 if there is none.
            int i = 0, totalCam = 0;
            // Sized to all grid columns, since at most that many are exported. Headers go on row
            // 2, and columns headed "ID" in any case are left out. Example: grid columns ID,
            // Nombre and Importe give columnas {1, 2, 0} and i = 2, so camTipo[0] describes Nombre
            // and camTipo[1] describes Importe. camTipo is indexed by output position, not by grid
            // column.
            int[] columnas = new int[grid.Columns.Count];
            foreach (System.Windows.Forms.DataGridViewColumn col in grid.Columns)
            {
                if (col.HeaderText.ToUpper() != "ID")
                {
                    if (col.HeaderText == "*")
                    {
                        totalCam = col.Index;
                    }
                    if (sh.GetRow(rowNro) == null)
                    {
                        sh.CreateRow(rowNro);
                    }
                    sh.GetRow(rowNro).CreateCell(i);
                    sh.GetRow(rowNro).GetCell(i).SetCellValue(col.HeaderText);
                    sh.GetRow(rowNro).GetCell(i).CellStyle = styleEncabezado;

                    columnas[i] = col.Index;
                    i++;
                }
            }

            // Data starts on row 3, because rowNro is incremented before each row is created.
            for (int row = 0; row < grid.RowCount; row++)
            {
                rowNro++;
                sh.CreateRow(rowNro);
                bool total = false;
                // A row is a total row when the trimmed value in the totalCam column starts with
                // "*". With no "*" header, totalCam is 0 and grid column 0 is tested.
                string marca = grid[totalCam, row].Value.ToString().Trim();
                if (marca.Length > 0)
                {
                    if (marca.Substring(0, 1) == "*")
                    {
                        total = true;
                    }
                }

                for (int x = 0; x < i; x++)
                {
                    // Every exported column gets a cell, even when its value is null, so a total
                    // row gets the turquoise fill in each exported column.
                    sh.GetRow(rowNro).CreateCell(x);
                    if (total)
                    {
                        sh.GetRow(rowNro).GetCell(x).CellStyle = styleTotal;
                    }

                    if (grid[columnas[x], row].Value != null)
                    {
                        // "C" writes trimmed text, "N" writes a number, and any other code is
                        // treated as a date.
                        if (camTipo[x] == "C")
                        {
                            sh.GetRow(rowNro).GetCell(x).SetCellValue(grid[columnas[x], row].Value.ToString().Trim());
                        }
                        else if (camTipo[x] == "N")
                        {
                            try
                            {
                                double dbl = Convert.ToDouble(grid[columnas[x], row].Value);
                                sh.GetRow(rowNro).GetCell(x).SetCellValue(dbl);
                                // Total rows keep styleTotal, whose format "###,###,###,##0.00##"
                                // shows 2 to 4 decimals, e.g. 1234.5 as "1,234.50". Other rows get
                                // the integer or amount style from the fractional part, as in
                                // XLSImpo.
                                if (!total)
                                {
                                    if (dbl % 1 == 0)
                                    {
                                        sh.GetRow(rowNro).GetCell(x).CellStyle = styleEntero;
                                    }
                                    else
                                    {
                                        sh.GetRow(rowNro).GetCell(x).CellStyle = styleImporte;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A value that does not convert to a number leaves an empty text
                                // cell instead of stopping the export.
                                sh.GetRow(rowNro).GetCell(x).SetCellValue("");
                            }
                        }
                        else
                        {
                            try
                            {
                                DateTime dat = Convert.ToDateTime(grid[columnas[x], row].Value);
                                sh.GetRow(rowNro).GetCell(x).SetCellValue(dat);
                                // Values at exactly midnight show only the date; any other time of
                                // day uses dd/MM/yyyy HH:mm:ss.
                                if (dat.Hour == 0 && dat.Minute == 0 && dat.Second == 0)
                                {
                                    sh.GetRow(rowNro).GetCell(x).CellStyle = styleFecha;
                                }
                                else
                                {
                                    sh.GetRow(rowNro).GetCell(x).CellStyle = styleFechaHora;
                                }
                            }
                            catch (Exception ex)
                            {
                                sh.GetRow(rowNro).GetCell(x).SetCellValue("");
                            }
                        }
                    }
                }
            }

            // FileMode.Create truncates an existing file, and the using block closes the stream
            // even if Write throws.
            using (var fs = new FileStream(archivoExcel, FileMode.Create, FileAccess.Write))
            {
                wb.Write(fs);
            }
        }


        /// <summary>
        /// The HTML row being assembled by XLS_Fila and XLS_Char. It is static, so all instances
        /// share it.
        /// </summary>
        private static String lineaTemporal = "";
        /// <summary>
        /// Body lines are buffered here until XLS_Fin writes them after the head.
        /// </summary>
        private ArrayList lineas = new ArrayList();

        // Rutinas y Funciones para generar archivos xls en formato html

        private void XLS_Ini(string archivo, int tipoXLS, string titulo)
        {
            // Writes the head straight to the file. The Office namespaces and the conditional XML
            // block make Excel open the HTML table as a worksheet named titulo, with a default
            // column width of 10. white-space:nowrap keeps each cell on one line, and the charset
            // is UTF-8. The last line opens the table that XLS_Fin closes.
            string linea = "";

            // Inicio
            linea = "<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\">";
            A_Varias.EscribirLineaArchivo(archivo, linea);
            linea = "<head><style><!--table td {white-space:nowrap;} --> </style>";
            A_Varias.EscribirLineaArchivo(archivo, linea);
            linea = "<!--[if gte mso 9]><xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet>";
            A_Varias.EscribirLineaArchivo(archivo, linea);
            linea = "<x:Name>" + titulo + "</x:Name><x:WorksheetOptions><x:DefaultColWidth>10</x:DefaultColWidth>";
            A_Varias.EscribirLineaArchivo(archivo, linea);
            linea = "</x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets></x:ExcelWorkbook></xml>";
            A_Varias.EscribirLineaArchivo(archivo, linea);
            linea = "<![endif]--><meta http-equiv=\"Content-Type\" content=\"text/html; charset=UTF-8\" /></head><Table>";
            A_Varias.EscribirLineaArchivo(archivo, linea);


        }

        /// <summary>
        /// Closes the table and appends the buffered lines to the file, after XLS_Ini's head.
        /// </summary>
        private void XLS_Fin(string archivo)
        {
            // Finalización
            lineas.Add("</TABLE>");
            foreach (string l in lineas) A_Varias.EscribirLineaArchivo(archivo, l);
        }

        /// <summary>
        /// funcion "ini", in any case, starts a new row string with atrib as its TR attributes and
        /// discards any unfinished row. "fin" closes the current row and buffers it, and any other
        /// value does nothing. Cells added with XLS_Char between the two calls go into that row.
        /// </summary>
        private void XLS_Fila(string archivo, int tipoXLS, string funcion, string atrib)
        {
            if (funcion.ToLower() == "ini")
            {
                lineaTemporal = "<TR " + atrib + ">";
            }
            else if (funcion.ToLower() == "fin")
            {
                lineaTemporal = lineaTemporal + "</TR>";
                lineas.Add(lineaTemporal);
            }
        }

        private void XLS_Char(string archivo, int tipoXLS, string antes, string valor)
        {
            string linea = "";

            // Each cell becomes "<TD antes>value</TD>" with valor trimmed. antes carries
            // attributes such as the bgcolor of total rows, and valor is inserted as markup, so
            // callers can pass tags like "<B> ".
            linea = "<TD " + antes + ">" + valor.Trim() + "</TD>";
            lineaTemporal = lineaTemporal + linea;
        }

        private void XLS_Impo(string archivo, int tipoXLS, string antes, double importe)
        {
            string linea = "";

            // Inicio
            if ((tipoXLS == 1) || (tipoXLS == 2))
            {
                // Shows six decimals and gives up one for each extra integer digit. For example,
                // 1234.5 gives "1234.500000", 250000000000 gives "250000000000.00000", and values
                // from 1e14 up get two decimals. Negative values always take the six-decimal
                // branch. The decimal separator follows the current culture, and with tipoXLS 3
                // the cell stays empty.
                if (importe < 100000000000)
                {
                    linea = importe.ToString("##########0.000000");
                }
                else if (importe < 1000000000000)
                {
                    linea = importe.ToString("###########0.00000");
                }
                else if (importe < 10000000000000)
                {
                    linea = importe.ToString("############0.0000");
                }
                else if (importe < 100000000000000)
                {
                    linea = importe.ToString("#############0.000");
                }
                else
                {
                    linea = importe.ToString("##############0.00");
                }
            }
            else if (tipoXLS == 3)
            {
            }
            XLS_Char(archivo, tipoXLS, antes, linea);
        }

        private void XLS_Fecha(string archivo, int tipoXLS, string antes, DateTime fecha)
        {
            string linea = "";

            // This one calendar day is written as an empty cell, whatever its time of day.
            if ((fecha.Year == 1753) && (fecha.Month == 1) && (fecha.Day == 1))
            {
                linea = "";
            }
            else
            {
                // tipoXLS 1 and 3 put the year first, and other values put the day first. "/" in a
                // .NET custom format is the current culture's date separator, so it may print as
                // another character.
                if ((tipoXLS == 1) || (tipoXLS == 3))
                {
                    linea = fecha.ToString("yyyy/MM/dd");
                }
                else
                {
                    linea = fecha.ToString("dd/MM/yyyy");
                }

            }
            XLS_Char(archivo, tipoXLS, antes, linea);
        }

        /// <summary>
        /// Exports the grid as an HTML table to archivoExcel with the same content as
        /// ExportarInforme. Title and filter cells span 10 columns, headers are bold and exclude ID
        /// columns, and cells of total rows get bgcolor #CCFFFF. tipoXLS is fixed at 1, so amounts
        /// carry decimals as in XLS_Impo and dates print year first.
        /// </summary>
        public void ExportarInformeHTML(string titulo, string observaciones, string filtro,
            string[] camTipo, System.Windows.Forms.DataGridView grid, string archivoExcel)
        {
            int tipoXLS = 1;

            if (File.Exists(archivoExcel))
            {
                try
                {
                    // Removes an existing file first. If that fails, the user sees a message box
                    // and nothing is written.
                    File.Delete(archivoExcel);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Error: No se pudo sobreescribir el archivo " + archivoExcel);
                    return;
                }
            }


            XLS_Ini(archivoExcel, tipoXLS, "Hoja 1");
            XLS_Fila(archivoExcel, tipoXLS, "ini", "");
            lineas.Add("<TD colspan=\"10\"> <FONT SIZE=\"3\">" + titulo + "</TD>");
            XLS_Fila(archivoExcel, tipoXLS, "fin", "");
            XLS_Fila(archivoExcel, tipoXLS, "ini", "");
            if (observaciones.Trim() == "")
            {
                lineas.Add("<TD colspan=\"10\"> <FONT SIZE=\"2\"> " + filtro + "</TD>");
            }
            else
            {
                lineas.Add("<TD colspan=\"10\"> <FONT SIZE=\"2\"> " + observaciones + " - " + filtro + "</TD>");
            }
            XLS_Fila(archivoExcel, tipoXLS, "fin", "");
            XLS_Fila(archivoExcel, tipoXLS, "fin", "");
            XLS_Fila(archivoExcel, tipoXLS, "ini", "");

            int i = 0, totalCam = 0;
            int[] columnas = new int[grid.Columns.Count];
            XLS_Fila(archivoExcel, tipoXLS, "ini", "");
            foreach (System.Windows.Forms.DataGridViewColumn col in grid.Columns)
            {
                if (col.HeaderText.ToUpper() != "ID")
                {
                    if (col.HeaderText == "*")
                    {
                        totalCam = col.Index;
                    }
                    // The header text gets a "<B> " prefix, which XLS_Char passes through as
                    // markup.
                    XLS_Char(archivoExcel, tipoXLS, "", "<B> " + col.HeaderText);
                    columnas[i] = col.Index;
                    i++;
                }
            }
            XLS_Fila(archivoExcel, tipoXLS, "fin", "");


            for (int row = 0; row < grid.RowCount; row++)
            {
                bool total = false;
                // Uses the same total test as ExportarInforme: the trimmed value in the totalCam
                // column starts with "*". marca is reused below to hold text values.
                string marca = grid[totalCam, row].Value.ToString().Trim();
                if (marca.Length > 0)
                {
                    if (marca.Substring(0, 1) == "*")
                    {
                        total = true;
                    }
                }
                XLS_Fila(archivoExcel, tipoXLS, "ini", "");
                for (int x = 0; x < i; x++)
                {
                    if (grid[columnas[x], row].Value != null)
                    {
                        if (camTipo[x] == "C")
                        {
                            marca = grid[columnas[x], row].Value.ToString().Trim();
                            if (total)
                            {
                                XLS_Char(archivoExcel, tipoXLS, "bgcolor=\"#CCFFFF\"", marca);
                            }
                            else
                            {
                                XLS_Char(archivoExcel, tipoXLS, "", marca);
                            }
                        }
                        else if (camTipo[x] == "N")
                        {
                            try
                            {
                                double dbl = Convert.ToDouble(grid[columnas[x], row].Value);
                                if (total)
                                {
                                    XLS_Impo(archivoExcel, tipoXLS, "bgcolor=\"#CCFFFF\"", dbl);
                                }
                                else
                                {
                                    XLS_Impo(archivoExcel, tipoXLS, "", dbl);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Numbers and dates that fail to convert give an empty cell
                                // without the total background.
                                XLS_Char(archivoExcel, tipoXLS, "", "");
                            }
                        }
                        else
                        {
                            try
                            {
                                DateTime dat = Convert.ToDateTime(grid[columnas[x], row].Value);
                                if (total)
                                {
                                    XLS_Fecha(archivoExcel, tipoXLS, "bgcolor=\"#CCFFFF\"", dat);
                                }
                                else
                                {
                                    XLS_Fecha(archivoExcel, tipoXLS, "", dat);
                                }
                            }
                            catch (Exception ex)
                            {
                                XLS_Char(archivoExcel, tipoXLS, "", "");
                            }
                        }
                    }
                }
                XLS_Fila(archivoExcel, tipoXLS, "fin", "");
            }

            // Closes the table and writes all buffered lines after the head.
            XLS_Fin(archivoExcel);
        }

        /// <summary>
        /// Does the same export as ExportarInforme, but to an .xlsx workbook held in local
        /// variables, so the static workbook and sheet of the cell writer are untouched. The static
        /// style fields, however, are rebuilt on this workbook. Exceptions reach the caller.
        /// </summary>
        public void ExportarInformeXLSX(string titulo, string observaciones, string filtro, string[] camTipo,
            System.Windows.Forms.DataGridView grid, string archivoExcel)
        {


            XSSFWorkbook wb = new XSSFWorkbook();
            ISheet sh = wb.CreateSheet("Hoja1");
            DefineEstilosCeldasXLSX(wb);

            int rowNro = 0;
            sh.CreateRow(rowNro);
            sh.GetRow(rowNro).CreateCell(0);
            sh.GetRow(rowNro).GetCell(0).SetCellValue(titulo);
            sh.GetRow(rowNro).GetCell(0).CellStyle = styleTitulo;
            sh.GetRow(rowNro).CreateCell(8);
            sh.GetRow(rowNro).GetCell(8).SetCellValue(System.DateTime.Now.ToString());
            rowNro++;

            sh.CreateRow(rowNro);
            sh.GetRow(rowNro).CreateCell(0);
            if (observaciones.Trim() == "")
            {
                sh.GetRow(rowNro).GetCell(0).SetCellValue(filtro);
            }
            else
            {
                sh.GetRow(rowNro).GetCell(0).SetCellValue(observaciones + " - " + filtro);
            }
            rowNro++;


            int i = 0, totalCam = 0;
            int[] columnas = new int[grid.Columns.Count];
            foreach (System.Windows.Forms.DataGridViewColumn col in grid.Columns)
            {
                if (col.HeaderText.ToUpper() != "ID")
                {
                    if (col.HeaderText == "*")
                    {
                        totalCam = col.Index;
                    }
                    if (sh.GetRow(rowNro) == null)
                    {
                        sh.CreateRow(rowNro);
                    }
                    sh.GetRow(rowNro).CreateCell(i);
                    sh.GetRow(rowNro).GetCell(i).SetCellValue(col.HeaderText);
                    sh.GetRow(rowNro).GetCell(i).CellStyle = styleEncabezado;

                    columnas[i] = col.Index;
                    i++;
                }
            }

            for (int row = 0; row < grid.RowCount; row++)
            {
                rowNro++;
                sh.CreateRow(rowNro);
                bool total = false;
                string marca = grid[totalCam, row].Value.ToString().Trim();
                if (marca.Length > 0)
                {
                    if (marca.Substring(0, 1) == "*")
                    {
                        total = true;
                    }
                }

                for (int x = 0; x < i; x++)
                {
                    sh.GetRow(rowNro).CreateCell(x);
                    if (total)
                    {
                        sh.GetRow(rowNro).GetCell(x).CellStyle = styleTotal;
                    }

                    if (grid[columnas[x], row].Value != null)
                    {
                        if (camTipo[x] == "C")
                        {
                            sh.GetRow(rowNro).GetCell(x).SetCellValue(grid[columnas[x], row].Value.ToString().Trim());
                        }
                        else if (camTipo[x] == "N")
                        {
                            try
                            {
                                double dbl = Convert.ToDouble(grid[columnas[x], row].Value);
                                sh.GetRow(rowNro).GetCell(x).SetCellValue(dbl);
                                if (!total)
                                {
                                    if (dbl % 1 == 0)
                                    {
                                        sh.GetRow(rowNro).GetCell(x).CellStyle = styleEntero;
                                    }
                                    else
                                    {
                                        sh.GetRow(rowNro).GetCell(x).CellStyle = styleImporte;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                sh.GetRow(rowNro).GetCell(x).SetCellValue("");
                            }
                        }
                        else
                        {
                            try
                            {
                                DateTime dat = Convert.ToDateTime(grid[columnas[x], row].Value);
                                sh.GetRow(rowNro).GetCell(x).SetCellValue(dat);
                                if (dat.Hour == 0 && dat.Minute == 0 && dat.Second == 0)
                                {
                                    sh.GetRow(rowNro).GetCell(x).CellStyle = styleFecha;
                                }
                                else
                                {
                                    sh.GetRow(rowNro).GetCell(x).CellStyle = styleFechaHora;
                                }
                            }
                            catch (Exception ex)
                            {
                                sh.GetRow(rowNro).GetCell(x).SetCellValue("");
                            }
                        }
                    }
                }
            }

            using (var fs = new FileStream(archivoExcel, FileMode.Create, FileAccess.Write))
            {
                wb.Write(fs);
                fs.Close();
            }

            // Clears only the local variable; the static wb keeps its value.
            wb = null;

        }


        /// <summary>
        /// Builds the seven shared styles on the static workbook, which must already exist.
        /// styleImporte and styleTotal show 2 to 4 decimals with grouping (1234.56789 as
        /// "1,234.5679"), and styleEntero shows none (1234 as "1,234"). styleTitulo is 14-point
        /// bold Calibri, and styleEncabezado and styleTotal have solid pale blue and light
        /// turquoise fills.
        /// </summary>
        private void DefineEstilosCeldas()
        {
            IDataFormat dataFormatCustom = wb.CreateDataFormat();

            styleTitulo = wb.CreateCellStyle();
            HSSFFont fontTitulo = (HSSFFont)wb.CreateFont();
            fontTitulo.FontHeightInPoints = 14;
            fontTitulo.FontName = "Calibri";
            fontTitulo.Boldweight = (short)FontBoldWeight.Bold;
            styleTitulo.SetFont(fontTitulo);

            styleEncabezado = wb.CreateCellStyle();
            styleEncabezado.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.PaleBlue.Index;
            styleEncabezado.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;

            styleTotal = wb.CreateCellStyle();
            styleTotal.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.LightTurquoise.Index;
            styleTotal.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;
            styleTotal.DataFormat = dataFormatCustom.GetFormat("###,###,###,##0.00##");

            styleFecha = wb.CreateCellStyle();
            styleFecha.DataFormat = dataFormatCustom.GetFormat("dd/MM/yyyy");

            styleFechaHora = wb.CreateCellStyle();
            styleFechaHora.DataFormat = dataFormatCustom.GetFormat("dd/MM/yyyy HH:mm:ss");

            styleImporte = wb.CreateCellStyle();
            styleImporte.DataFormat = dataFormatCustom.GetFormat("###,###,###,##0.00##");

            styleEntero = wb.CreateCellStyle();
            styleEntero.DataFormat = dataFormatCustom.GetFormat("###,###,###,##0");
        }

        /// <summary>
        /// Builds the same seven styles on the given .xlsx workbook and stores them in the static
        /// fields, replacing any .xls styles held there.
        /// </summary>
        private void DefineEstilosCeldasXLSX(XSSFWorkbook wb)
        {
            IDataFormat dataFormatCustom = wb.CreateDataFormat();

            styleTitulo = wb.CreateCellStyle();
            XSSFFont fontTitulo = (XSSFFont)wb.CreateFont();
            fontTitulo.FontHeightInPoints = 14;
            fontTitulo.FontName = "Calibri";
            fontTitulo.Boldweight = (short)FontBoldWeight.Bold;
            styleTitulo.SetFont(fontTitulo);

            styleEncabezado = wb.CreateCellStyle();
            styleEncabezado.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.PaleBlue.Index;
            styleEncabezado.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;

            styleTotal = wb.CreateCellStyle();
            styleTotal.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.LightTurquoise.Index;
            styleTotal.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;
            styleTotal.DataFormat = dataFormatCustom.GetFormat("###,###,###,##0.00##");

            styleFecha = wb.CreateCellStyle();
            styleFecha.DataFormat = dataFormatCustom.GetFormat("dd/MM/yyyy");

            styleFechaHora = wb.CreateCellStyle();
            styleFechaHora.DataFormat = dataFormatCustom.GetFormat("dd/MM/yyyy HH:mm:ss");

            styleImporte = wb.CreateCellStyle();
            styleImporte.DataFormat = dataFormatCustom.GetFormat("###,###,###,##0.00##");

            styleEntero = wb.CreateCellStyle();
            styleEntero.DataFormat = dataFormatCustom.GetFormat("###,###,###,##0");
        }

    }
}
