/*
 * Rebuilds table E on the server's master-side database by first emptying it, then walking every
 * non-system database and reading its VARIOS parameters from PARAMETR. A database gets one row in
 * E when its application parameter is GEN or MER and its VentanaEmp value is 1. For GEN databases
 * the company name comes from CONFIGUR row CfID=0, and CONFIGUR also supplies the version when
 * PARAMETR gave none. BaseEsDeMercado answers the narrower question of whether a single database's
 * Aplicacion parameter is MER. Both methods report through out parameters: ret 0 means success, 1
 * means failure, and retMsg carries the text from A_VariosSQL.
 */
using System;
using System.Data.SqlClient;

namespace RutinasNET
{
    public class A_VariosEmpresa
    {
        /// <summary>
        /// Returns ret 0 on success and ret 1 when the delete, the connection or the database scan
        /// fails; each per-database INSERT goes through ExecSQL, which reports into ret2 rather
        /// than ret.
        /// </summary>
        public void CargaEmpresasEnTablaE(string usuarioBD, string claveBD, string servidor,
                                          out Int32 ret, out string retMsg)
        {

            // Takes each INSERT's result code, so a failed insert for one database does not change
            // ret or stop the loop.
            Int32 ret2;
            ret = 0;
            retMsg = "";
            string textoConexion = "";
            string textoInstruccion = "";
            string baseDatos = "";
            string aplicacion = "";
            string empresa = "";
            // Starts at 1 because a database with no VentanaEmp parameter must still count as
            // visible and be listed.
            Int16 ventanaEmp = 0;
            decimal versionBD = 0;

            A_VariosSQL comunSQL = new A_VariosSQL();
            //-----Eliminamos infromación previa en la tabla E
            textoInstruccion = "delete from TELLAVIO_MASTER..E";
            // The delete runs before anything else, and if it fails the method stops with only
            // retMsg prefixed; table E is never left half rebuilt by this call.
            comunSQL.ExecSQL(usuarioBD, claveBD, servidor, textoInstruccion, out ret, out retMsg);
            if (ret != 0)
            {
                retMsg = "Error al eliminar la tabla E en rutina A_VariosEmpresa.CargaEmpresasEnTablaE:" + retMsg;
            }
            //------Construcción del texto de conexión
            else
            {

                // An empty user name selects Windows integrated authentication; otherwise SQL
                // login credentials go into the connection string.
                if (usuarioBD == "")
                {
                    textoConexion = "Server=" + servidor + ";Database=master;Trusted_Connection=True;";
                }
                else
                {
                    textoConexion = "Server=" + servidor + ";Database=master;User Id=" + usuarioBD + ";Password=" + claveBD + ";";
                }

                SqlConnection conexion;

                // The first connection holds reader1 over sysdatabases for the whole loop.
                conexion = comunSQL.Conecta(textoConexion, out ret, out retMsg);

                if (ret != 0)
                {
                    retMsg = "Error al conectarse a la base de datos en rutina A_VariosEmpresa.CargaEmpresasEnTablaE: " + retMsg;
                }
                else
                {
                    SqlConnection conexion2;
                    // A second connection is needed because a SqlConnection without MARS allows
                    // only one open reader, and reader1 stays open while the per-database queries
                    // run.
                    conexion2 = comunSQL.Conecta(textoConexion, out ret, out retMsg);

                    SqlCommand comando = null;
                    SqlDataReader reader1 = null;
                    SqlDataReader reader2 = null;
                    SqlDataReader reader3 = null;

                    try
                    {
                        // Skips the four system databases, and ordering by name makes databases
                        // get processed and inserted alphabetically.
                        textoInstruccion = "select name,status from sysdatabases " +
                                 "where not (name in ('master','tempdb','model','msdb')) " +
                                 "order by name";

                        comando = new SqlCommand(textoInstruccion, conexion);
                        reader1 = comando.ExecuteReader();

                        //------Ciclo por cada una de las bases de datos
                        while (reader1.Read())
                        {
                            baseDatos = (string)reader1["Name"];
                            aplicacion = "";
                            empresa = "";
                            // These values are reset for each database so nothing carries over
                            // from the previous one; an unreadable PARAMETR leaves aplicacion
                            // empty and the database is skipped.
                            ventanaEmp = 1;
                            versionBD = 0;
                            reader2 = null;

                            try
                            {
                                // Closing brackets are doubled so any database name stays a valid
                                // delimited identifier, e.g. a]b becomes [a]]b].
                                textoInstruccion = "select ParParamet,ParValorCa,ParValorNu from [" + baseDatos.Replace("]", "]]") + "]..PARAMETR " +
                                                   "where ParTabla='VARIOS' and ParParamet in " +
                                                   "('Empresa','VentanaEmp','Aplicacion','Version','VERGEN','Aplicación')";

                                comando = new SqlCommand(textoInstruccion, conexion2);
                                reader2 = comando.ExecuteReader();

                                while (reader2.Read())
                                {

                                    // Names are trimmed and upper-cased so both the accented and
                                    // unaccented Aplicación spellings match. VERSION and VERGEN
                                    // both feed versionBD, so whichever row is read last wins,
                                    // since the query has no ORDER BY.
                                    switch (reader2["ParParamet"].ToString().Trim().ToUpper())
                                    {
                                        case "APLICACIÓN":
                                            aplicacion = Convert.ToString(reader2["ParValorCa"]).ToUpper().Trim();
                                            break;
                                        case "APLICACION":
                                            aplicacion = Convert.ToString(reader2["ParValorCa"]).ToUpper().Trim();
                                            break;
                                        case "EMPRESA":
                                            // Single quotes are doubled here so the name can be
                                            // placed directly inside the INSERT string literal,
                                            // e.g. D'Or becomes D''Or.
                                            empresa = Convert.ToString(reader2["ParValorCa"]).Replace("'", "''").Trim();
                                            break;
                                        case "VENTANAEMP":
                                            // A NULL ParValorNu makes Convert throw; the catch
                                            // below swallows it and keeps any values already read
                                            // for this database.
                                            ventanaEmp = Convert.ToInt16(reader2["ParValorNu"]);
                                            break;
                                        case "VERSION":
                                            versionBD = Convert.ToDecimal(reader2["ParValorNu"]);
                                            break;
                                        case "VERGEN":
                                            versionBD = Convert.ToDecimal(reader2["ParValorNu"]);
                                            break;

                                    }

                                }

                                reader2.Close();
                            }
                            catch (Exception excepcion1)
                            {
                                //------No se pudo extraer la información de PARAMETR, puede no existir o pertenecer a otra aplicación
                                excepcion1 = null; //Para que no genere WARNING al compilar
                                // reader2 must be closed before the next command runs on
                                // conexion2, or that command's ExecuteReader would fail because a
                                // reader is still open.
                                if (reader2 != null && !reader2.IsClosed)
                                {
                                    reader2.Close();
                                }
                            }

                            //-----Inicio Si aplicación=GEN
                            if (aplicacion == "GEN")
                            {
                                // Only databases flagged 1 are listed; any other VentanaEmp value
                                // hides the database from E.
                                if (ventanaEmp == 1)
                                {
                                    try
                                    {
                                        textoInstruccion = "select cfEmpresa,cfVersion from [" + baseDatos.Replace("]", "]]") + "]..CONFIGUR where CfID=0";

                                        comando = new SqlCommand(textoInstruccion, conexion2);
                                        reader3 = comando.ExecuteReader();
                                        // If several CfID=0 rows exist, the last one read supplies
                                        // the company name.
                                        while (reader3.Read())
                                        {

                                            empresa = Convert.ToString(reader3["cfempresa"]).Replace("'", "''").Trim();

                                            // The PARAMETR version takes precedence, and CONFIGUR
                                            // fills it in only when PARAMETR yielded 0.
                                            if (versionBD == 0)
                                            {
                                                versionBD = Convert.ToDecimal(reader3["cfVersion"]);
                                            }

                                        }

                                        reader3.Close();

                                    }
                                    catch (Exception excepcion2)
                                    {
                                        excepcion2 = null;
                                        //-----------Cerramos la conexión antes de salir
                                        ret = 1;
                                        if (conexion != null)
                                        {
                                            if (conexion.State != System.Data.ConnectionState.Closed)
                                            {
                                                conexion.Close();
                                            }
                                        }
                                        if (conexion2 != null)
                                        {
                                            if (conexion2.State != System.Data.ConnectionState.Closed)
                                            {
                                                conexion2.Close();
                                            }
                                        }
                                        return;
                                    }

                                    textoInstruccion = "INSERT INTO TELLAVIO_MASTER..[E] ([AplId],[EBase],[ENombre],[EVersion]) " +
                                                       "VALUES ('GEN','" + baseDatos.Replace("'", "''") + "','" + empresa + "'," +
                                                       versionBD.ToString().Replace(",", ".") + ")";
                                    comunSQL.ExecSQL(usuarioBD, claveBD, servidor, textoInstruccion, out ret2, out retMsg);
                                }
                            }
                            //----Fin Si aplicación=GEN
                            else if (aplicacion == "MER")
                            {
                                if (ventanaEmp == 1)
                                {
                                    // MER databases skip CONFIGUR entirely, so company and version
                                    // come only from PARAMETR and may be empty or 0.
                                    textoInstruccion = "INSERT INTO TELLAVIO_MASTER..[E] ([AplId],[EBase],[ENombre],[EVersion]) " +
                                                       "VALUES ('MER','" + baseDatos.Replace("'", "''") + "','" + empresa + "'," +
                                                       versionBD.ToString().Replace(",", ".") + ")";
                                    comunSQL.ExecSQL(usuarioBD, claveBD, servidor, textoInstruccion, out ret2, out retMsg);
                                }
                            }


                        }

                        // Normal completion closes both connections; ret then holds the code from
                        // the second Conecta call.
                        reader1.Close();
                        conexion.Close();
                        if (conexion2 != null)
                        {
                            conexion2.Close();
                        }

                    }
                    catch (Exception excepcion)
                    {

                        // Any other failure, including the sysdatabases query, sets ret 1 and
                        // clears both connection pools so broken pooled connections are not handed
                        // out again.
                        ret = 1;
                        if (conexion != null)
                        {
                            if (conexion.State != System.Data.ConnectionState.Closed)
                            {
                                conexion.Close();
                                SqlConnection.ClearPool(conexion);
                            }
                        }
                        if (conexion2 != null)
                        {
                            if (conexion2.State != System.Data.ConnectionState.Closed)
                            {
                                conexion2.Close();
                                SqlConnection.ClearPool(conexion2);
                            }
                        }
                    }

                }
            }



        }

        /// <summary>
        /// Sets es to "S" when the database's Aplicacion value is MER (trimmed, case-insensitive)
        /// and to "N" for any other value. es stays "E" when the connection or the query fails.
        /// </summary>
        public void BaseEsDeMercado(string usuarioBD, string claveBD, string servidor, string baseDatos,
                                    out string es, out Int32 ret, out string retMsg)
        {
            string textoConexion = "";
            string textoInstruccion = "";

            ret = 0;
            retMsg = "";

            // "E" is the default and survives every failure path, which lets callers tell an error
            // apart from a plain no.
            es = "E";

            //------Construcción del texto de conexión
            if (usuarioBD == "")
            {
                textoConexion = "Server=" + servidor + ";Database=master;Trusted_Connection=True;";
            }
            else
            {
                textoConexion = "Server=" + servidor + ";Database=master;User Id=" + usuarioBD + ";Password=" + claveBD + ";";
            }



            A_VariosSQL comunSQL = new A_VariosSQL();

            SqlConnection conexion;

            conexion = comunSQL.Conecta(textoConexion, out ret, out retMsg);

            if (ret != 0)
            {
                // Any nonzero code from Conecta is normalised to 1.
                ret = 1;
                retMsg = "Error al conectarse a la base de datos en rutina A_VariosEmpresa.BaseEsDeMercado: " + retMsg;
            }
            else
            {

                SqlCommand comando = null;

                try
                {
                    // A null database name is treated as empty before the closing brackets are
                    // escaped.
                    textoInstruccion = "select ParValorCa from [" + (baseDatos ?? "").Replace("]", "]]") + "]..PARAMETR " +
                                       "where ParTabla='VARIOS' and ParParamet='Aplicacion'";

                    comando = new SqlCommand(textoInstruccion, conexion);
                    // ExecuteScalar returns null when no row matches, so ToString throws and es
                    // stays "E"; a NULL column value gives DBNull, whose text is empty and yields
                    // "N".
                    string ValorCa=comando.ExecuteScalar().ToString().Trim();

                    if (ValorCa.ToUpper() == "MER")
                    {
                        es = "S";
                    }
                    else
                    {
                        es = "N";
                    }
                    conexion.Close();

                }
                catch (Exception)
                {

                    // No importa que falle la instrucción
                    // porque la existencia de la tabla no está garantizada
                    if (conexion != null)
                    {
                        // Failures here leave ret at 0, so es is the only signal that the lookup
                        // did not complete.
                        if (conexion.State != System.Data.ConnectionState.Closed)
                        {
                            conexion.Close();
                            SqlConnection.ClearPool(conexion);
                        }
                    }

                }

            }
        }

    }   
}
