/*
 * Runs report tasks against SQL Server. Emite hands every report setting to a MuestraInforme.
 * CalculaAcumulado writes a running total into a table's Acumulado column, using the private
 * Execute helper for each row update. InformeACsv writes the rows of a query to a delimited text
 * file. Both database routines build their own connection string and connect through
 * A_VariosSQL.Conecta. They return status through ret (0 means success) and retMsg, and close the
 * connection and clear its pool in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace RutinasNET {
    public class A_Informes {
        /// <summary>
        /// Passes all arguments, in the same order, to the MuestraInforme constructor; the method
        /// does nothing else with the new object.
        /// </summary>
        public void Emite(string servidor, string usuarioBD, string contraseniaBD, string baseDatos, string nombreTabla, string camposInforme, string orden, int Id,
            string titulo, string filtro, string empresa, string orientacion, double alturaLineas, string observaciones, string salida, decimal[] anchoCols,
            string plantillaEt, string formularioEt, string[] camTipo, string[] plantEtClave, string[] plantEtIzqDer, string[] plantEtEdicion) {
            MuestraInforme f = new MuestraInforme(servidor, usuarioBD, contraseniaBD, baseDatos, nombreTabla, camposInforme, orden, Id, titulo, filtro, empresa, orientacion,
                        alturaLineas, observaciones, salida, anchoCols, plantillaEt, formularioEt, camTipo, plantEtClave, plantEtIzqDer, plantEtEdicion);
        }

		/// <summary>
		/// Walks the rows of tablaAcumulado in the order given by orden. It sets Acumulado on each
		/// row to the running sum, restarting it at marker rows. Because orden is appended straight
		/// after the table name, it must carry its own leading space, such as " order by Fecha".
		/// </summary>
		public void CalculaAcumulado(string usuarioBD, string claveBD, string servidor, string tablaAcumulado, string orden, out int ret, out string retMsg) {
            string s = "";
            ret = 0; retMsg = "";
            // An empty user name selects Windows integrated security; any other value uses a SQL
            // login with claveBD.
            if (usuarioBD == "")
                s = "Server=" + servidor + ";Database=master;Trusted_Connection=True;";
            else
                s = "Server=" + servidor + ";Database=master;User Id=" + usuarioBD + ";Password=" + claveBD + ";";
            A_VariosSQL cls = new A_VariosSQL();
            SqlConnection cnn = cls.Conecta(s, out ret, out retMsg);
            if (ret != 0){ retMsg = "Error al conectarse a la base de datos en rutina A_Informes.CalculaAcumulado: " + retMsg; return; }
            SqlDataAdapter da = null;
            DataSet ds = null;
            decimal ac = 0;
            string sql = "";
            try {
                sql = "Select * from " + tablaAcumulado + orden;
                da = new SqlDataAdapter(sql, cnn);
                ds = new DataSet();
                da.Fill(ds, tablaAcumulado);
                // The column positions default to 0, so a missing Acumulado, "*" or Id column
                // silently falls back to the first column.
                int ca = 0, ce = 0, ci = 0;
                foreach (DataColumn cr in ds.Tables[0].Columns) {
                    if (cr.ColumnName.ToUpper().Trim() == "ACUMULADO") ca = cr.Ordinal;
                    else if (cr.ColumnName.Trim() == "*") ce = cr.Ordinal;
                    else if (cr.ColumnName.ToUpper().Trim() == "ID") ci = cr.Ordinal;
                }
                foreach (DataRow r in ds.Tables[0].Rows) {
                    // A row with a non-empty "*" column is a break: its Acumulado becomes NULL and
                    // the total restarts at 0. A null "*" value turns into "" and counts as a
                    // normal row.
                    if (r[ce].ToString() != "") {
                        sql = "update " + ds.Tables[0].TableName + " set [Acumulado] = NULL where Id=@id";
                        // Updates go through the same open connection while the rows already sit
                        // in the DataSet. The first failed update returns at once, so rows updated
                        // before it keep their new values.
                        Execute(sql, cnn, new SqlParameter[] { new SqlParameter("@id", r[ci]) }, out ret, out retMsg);
                        if (ret != 0){ retMsg = "Error al actualizar una fila en rutina A_Informes.CalculaAcumulado: " + retMsg + ". sql:" + sql; return; }
                        ac = 0;
                    } else {
                        // The amount added is the column just left of Acumulado. With values 10,
                        // 5, a marker row, then 3, Acumulado becomes 10, 15, NULL, 3. A
                        // non-numeric value adds nothing, but its row still gets the current
                        // total.
                        if (ca >= 1)
                            if (A_Varias.IsNumeric(r[ca-1].ToString()))
                                ac += Convert.ToDecimal(r[ca-1]);
                        sql = "update " + ds.Tables[0].TableName + " set [Acumulado] = @acumulado where Id=@id";
                        Execute(sql, cnn, new SqlParameter[] { new SqlParameter("@acumulado", ac), new SqlParameter("@id", r[ci]) }, out ret, out retMsg);
                        if (ret != 0){ retMsg = "Error al actualizar una fila en rutina A_Informes.CalculaAcumulado: " + retMsg + ". sql:" + sql; return; }
                    }
                }
            } catch (Exception ex) {
                ret = 1;
                retMsg = "Error en rutina A_Informes.CalculaAcumulado: " + ex.Message;
            } finally {
                if (cnn != null && cnn.State != ConnectionState.Closed) {
                    cnn.Close();
                    SqlConnection.ClearPool(cnn);
                }
            }
        }

        /// <summary>
        /// Runs selectAInforme on tempdb and writes one line per row to archivoSalida, with an
        /// optional quoted header line.
        /// </summary>
        public void InformeACsv(string usuarioBD, string claveBD, string servidor, string selectAInforme, string separadorCampos, string separadorDecimal, string incluyeNombresDeCampos, 
            string archivoSalida, out int ret, out string retMsg) {
            ret = 0; retMsg = "";
            // An existing file that is in use stops the routine before it connects. A missing file
            // is first created empty.
            if (System.IO.File.Exists(archivoSalida)){
                if (A_Varias.ArchivoEnUso(archivoSalida)) {
                    ret = 1;
                    retMsg = "Error en A_Informes.InformeACsv: El archivo " + archivoSalida + " está en uso.";
                    return;
                }
            }else{
                System.IO.FileStream fs = System.IO.File.Create(archivoSalida);
                fs.Close();
            }
            A_VariosSQL cls = new A_VariosSQL();
            string s = "Server=" + servidor + ";Database=tempdb;User Id=" + usuarioBD + ";Password=" + claveBD + ";";
            SqlConnection cnn = cls.Conecta(s, out ret, out retMsg);
            if (ret != 0) {
                retMsg = "Error en A_Informes.InformeACsv: Error al conectarse con la base de datos tempdb. " + retMsg;
                return;
            }
            SqlCommand cmd = null;
            SqlDataReader dr = null;
            List<string> li = new List<string>();
            try {
                cmd = new SqlCommand(selectAInforme, cnn);
                cmd.CommandTimeout = 0; //establece el tiempo de espera (0 se interpreta como sin limite)
                dr = cmd.ExecuteReader();
                string lineaReg = "";
                // Only "S" or "s" adds the header. Every field, including the last, is followed by
                // separadorCampos, so each line ends with a separator.
                if (incluyeNombresDeCampos.ToUpper() == "S") {
                    for (int ic = 0; ic < dr.FieldCount; ic++) {
                        lineaReg = lineaReg + "\"" + dr.GetName(ic) + "\"" + separadorCampos;
                    }
                    li.Add(lineaReg);
                }
                while (dr.Read()) {
                    lineaReg = "";
                    for (int ic = 0; ic < dr.FieldCount; ic++) {
                        // A database NULL becomes an empty field.
                        if (dr[ic].Equals(DBNull.Value)) {
                            lineaReg += separadorCampos;
                        }else {
                            string tc = dr.GetFieldType(ic).ToString();
                            if (tc == "System.String"){
                                lineaReg = lineaReg + "\"" + Convert.ToString(dr[ic]).Trim() + "\"" + separadorCampos;
                            }else if (tc == "System.DateTime"){
                                // A date whose text matches this value is written as an empty
                                // field; any other date is written as dd/MM/yyyy.
                                if (dr[ic].ToString().Trim() == "01/01/1753 0:00:00") lineaReg += separadorCampos;
                                else lineaReg = lineaReg + Convert.ToDateTime(dr[ic]).ToString("dd/MM/yyyy") + separadorCampos;
                            } else if (tc.IndexOf("Decimal") > 0 || tc.IndexOf("Double") > 0 || tc.IndexOf("Float") > 0) {
                                string d = Convert.ToString(dr[ic]);
                                // If the number's text has a period, periods are replaced;
                                // otherwise commas are. For example, "12,5" with separadorDecimal
                                // "." becomes "12.5".
                                if (d.IndexOf(".") > 0) lineaReg = lineaReg + d.Replace(".", separadorDecimal) + separadorCampos;
                                else lineaReg = lineaReg + d.Replace(",", separadorDecimal) + separadorCampos;
                            } else lineaReg = lineaReg + dr[ic] + separadorCampos;
                        }
                    }
                    li.Add(lineaReg);
                }
                // All lines are held in memory and written in one call, overwriting the file with
                // the system default encoding. An exception before this point leaves the file
                // unchanged.
                System.IO.File.WriteAllLines(archivoSalida, li.ToArray(), System.Text.Encoding.Default);        
            } catch (Exception ex) {
                ret = 1;
                retMsg = "Error en A_Informes.InformeACsv: " + ex.Message;
            }finally {
                if (cnn != null && cnn.State != ConnectionState.Closed) {
                    cnn.Close();
                    SqlConnection.ClearPool(cnn);
                }
            }
        }

        /// <summary>
        /// Runs one non-query command on the caller's open connection. parametros may be null.
        /// Errors are caught and reported through ret = 1 and retMsg.
        /// </summary>
        private void Execute(string sql, SqlConnection cnn, SqlParameter[] parametros, out int ret, out string retMsg) {
            ret = 0; retMsg = "";
            SqlCommand cmd = null;
            try {
                cmd = new SqlCommand(sql, cnn);
                if (parametros != null) cmd.Parameters.AddRange(parametros);
                cmd.ExecuteNonQuery();
            } catch (Exception ex) {
                ret = 1;
                retMsg = "Error en rutina A_Informes.Execute: " + ex.Message;
            }
        }
    }
}
