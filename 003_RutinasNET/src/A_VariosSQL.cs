/*
 * Runs administrative queries and commands on a SQL Server instance and reports through out
 * parameters instead of throwing: ret 0 is success, ret 1 is a failure with the exception text in
 * retMsg or a positive check, and ExecSQL adds ret 2 for a statement that fails once connected.
 * Built connection strings point to master, except in the first Conecta and in ListaCamposDeTabla,
 * and an empty user name selects Windows authentication. Most methods get an open connection from
 * the Conecta overload that takes a connection string and return at once when its ret is not 0.
 * Each method that keeps its connection local closes it and clears its pool before returning, on
 * success and on error.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace RutinasNET
{
    public class A_VariosSQL
    {
        /// <summary>
        /// Only tests whether a connection to BaseDatos can be opened, giving ret 1 and the
        /// exception text when it cannot; the connection is closed again in finally, so nothing
        /// stays open for the caller.
        /// </summary>
        public void Conecta(string usuarioBD, string claveBD, string servidor, string BaseDatos, out int ret, out string retMsg)
        {
            //ret=0 / ret=1
            ret = 0;
            retMsg = "";
            string ConnectionString = "";
            SqlConnection sqlCon = null;

            // Only an empty string selects Windows authentication; a null user name falls through
            // to the User Id and Password form.
            if (usuarioBD == "")
                ConnectionString = "Server=" + servidor + ";Database=" + BaseDatos + ";Trusted_Connection=True;";
            else
                ConnectionString = "Server=" + servidor + ";Database=" + BaseDatos + ";User Id=" + usuarioBD + ";Password=" + claveBD + ";";

            sqlCon = new SqlConnection(ConnectionString);

            try
            {
                sqlCon.Open();
            }
            catch (Exception ex)
            {
                ret = 1;
                retMsg = ex.Message;
            }
            finally
            {
                // The state check skips Close for a connection that never opened.
                if (sqlCon != null && sqlCon.State != System.Data.ConnectionState.Closed)
                {
                    sqlCon.Close();
                    // ClearPool drops the pooled physical connections for this connection string,
                    // so closing really releases the server session instead of returning it to the
                    // pool.
                    SqlConnection.ClearPool(sqlCon);    //Limpia la memoria.
                }
            }
        }

        /// <summary>
        /// Returns the connection open when ret is 0, and the caller then owns it and must close
        /// it. On failure the returned value may be null or an unopened connection, so ret must be
        /// checked before it is used.
        /// </summary>
        public SqlConnection Conecta(string ConnectionString, out int ret, out string retMsg)
        {
            //ret=0 / ret=1
            ret = 0;
            retMsg = "";
            SqlConnection sqlCon = null;

            try
            {
                // Creating the connection inside the try means a malformed connection string is
                // caught as well, and sqlCon is then returned as null.
                sqlCon = new SqlConnection(ConnectionString);
                sqlCon.Open();
                return sqlCon;
            }

            catch (Exception ex)
            {
                ret = 1;
                retMsg = ex.Message;
                return sqlCon;
            }
        }

        /// <summary>
        /// Runs one statement against master without reading a result. ret 1 means the connection
        /// could not be set up or opened; ret 2 means it opened but the statement failed, and
        /// retMsg then carries the SQL text too.
        /// </summary>
        public void ExecSQL(string usuarioBD, string claveBD, string servidor, string sql, out int ret, out string retMsg)
        {
            //ret=0 / ret=1 //// ret=2 error al ejecutar tarea
            ret = 0;
            retMsg = "";
            string ConnectionString = "";

            if (usuarioBD == "")
                ConnectionString = "Server=" + servidor + ";Database=master;Trusted_Connection=True;";
            else
                ConnectionString = "Server=" + servidor + ";Database=master;User Id=" + usuarioBD + ";Password=" + claveBD + ";";

            SqlConnection sqlCon = null;
            SqlCommand sqlCom = null;

            try
            {
                sqlCon = new SqlConnection(ConnectionString);
                sqlCom = new SqlCommand(sql, sqlCon);
                // A timeout of 0 lets the command run without limit, as in the other methods here.
                sqlCom.CommandTimeout = 0;
                sqlCon.Open();
                try
                {
                    sqlCom.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    ret = 2;
                    retMsg = ex.Message + " SQL:" + sql;
                }
            }
            catch (Exception ex)
            {
                ret = 1;
                retMsg = ex.Message;
            }
            finally
            {
                if (sqlCon != null && sqlCon.State != System.Data.ConnectionState.Closed)
                {
                    sqlCon.Close();
                    SqlConnection.ClearPool(sqlCon);
                }
            }
        }

        /// <summary>
        /// Returns as text in retorno the first column of the first row; a query with no rows, or a
        /// null value, gives an empty string with ret 0.
        /// </summary>
        public void ExecSQLReturn(string usuarioBD, string claveBD, string servidor, string sql, out string retorno, out int ret, out string retMsg)
        {
            //ret=0 / ret=1 // 
            ret = 0; retMsg = ""; retorno = "";
            string ConnectionString = "";

            if (usuarioBD == "")
                ConnectionString = "Server=" + servidor + ";Database=master;Trusted_Connection=True;";
            else
                ConnectionString = "Server=" + servidor + ";Database=master;User Id=" + usuarioBD + ";Password=" + claveBD + ";";

            A_VariosSQL cls = new A_VariosSQL();
            // This method leaves ret and retMsg as Conecta set them, so a connection failure
            // returns 1 with the unprefixed exception text.
            SqlConnection sqlCon = cls.Conecta(ConnectionString, out ret, out retMsg);

            if (ret != 0)   //No se pudo conectar
                return;
            
            SqlCommand sqlCom = null;

            try
            {
                sqlCom = new SqlCommand(sql, sqlCon);
                sqlCom.CommandTimeout = 0;
                object returnObj = sqlCom.ExecuteScalar();        //Esta es la clave del procedimiento.
                retorno = (returnObj != null) ? returnObj.ToString() : string.Empty;
            }
            catch (Exception ex)
            {
                ret = 1;
                retMsg = ex.Message;
            }
            finally
            {
                if (sqlCon != null && sqlCon.State != System.Data.ConnectionState.Closed)
                {
                    sqlCon.Close();
                    SqlConnection.ClearPool(sqlCon);
                }
            }
        }

        /// <summary>
        /// Sets enUso to "S" when some other host has a session on baseDatos, "N" when none is
        /// found, and "E" on error. Database and host names are compared ignoring case and
        /// surrounding spaces.
        /// </summary>
        public void BaseEnUso(string usuarioBD, string claveBD, string servidor, string baseDatos, string host, out string enUso, out int ret, out string retMsg)
        {
            //ret=0 / ret=1
            ret = 0;
            retMsg = "";
            enUso = "N";
            string nombrePCEnUso;
            string strSql = "";
            string ConnectionString = "";

            if (usuarioBD == "")
                ConnectionString = "Server=" + servidor + ";Database=master;Trusted_Connection=True;";
            else
                ConnectionString = "Server=" + servidor + ";Database=master;User Id=" + usuarioBD + ";Password=" + claveBD + ";";

            // HOST_NAME() returns the workstation name that this client sent with its connection.
            strSql = "Select HOST_NAME() as NombrePC";
            SqlConnection sqlCon = null;
            SqlCommand sqlCom = null;

            //Obtiene el nombreHost del equipo que se solicita.
            try
            {
                sqlCon = new SqlConnection(ConnectionString);
                sqlCom = new SqlCommand(strSql, sqlCon);
                sqlCom.CommandTimeout = 0;
                sqlCon.Open();
                nombrePCEnUso = (string)sqlCom.ExecuteScalar();
            }
            catch (Exception ex)
            {
                enUso = "E";
                ret = 1;
                retMsg = "Error en A_VariosSQL.BaseEnUso: " + ex.Message;
                // This path closes and clears the connection itself before returning, because the
                // finally below belongs only to the second try.
                if (sqlCon != null && sqlCon.State != System.Data.ConnectionState.Closed)
                {
                    sqlCon.Close();
                    SqlConnection.ClearPool(sqlCon);
                }
                return;
            }

            //Obtiene el nombre de las PCs que estan ocupando la empresa.
            try
            {
                // sp_who lists every session on the server, one row per session, with columns that
                // include dbname, loginame and hostname.
                sqlCom = new SqlCommand("sp_who", sqlCon);
                sqlCom.CommandType = CommandType.StoredProcedure;
                sqlCom.CommandTimeout = 0;

                SqlDataReader datar = sqlCom.ExecuteReader();
                while (datar.Read())
                {
                    // Rows missing a database, login or host are skipped; ToString turns a
                    // database null into an empty string, so the check does not throw and the
                    // casts below only see real strings.
                    if (!string.IsNullOrEmpty(datar["dbname"].ToString()) && !string.IsNullOrEmpty(datar["loginame"].ToString()) && !string.IsNullOrEmpty(datar["HostName"].ToString()))
                    {
                        string nombreBD = (string)datar["dbname"];
                        string host_name = (string)datar["HostName"];

                        // An empty host never matches, so with an empty host enUso stays "N".
                        // Example: baseDatos "ventas ", host "PC1" and a row for "VENTAS" from
                        // "PC2" give "S".
                        if (nombreBD.Trim().ToUpper() == baseDatos.Trim().ToUpper() && host_name.Trim().ToUpper() != host.Trim().ToUpper() && !string.IsNullOrEmpty(host))
                        {
                            enUso = "S";
                            host = host_name.Trim();
                            // Returning from inside the try still runs the finally, so the
                            // connection is closed on this path too.
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                enUso = "E";
                ret = 1;
                retMsg = "Error en A_VariosSQL.BaseEnUso: " + ex.Message;
            }
            finally
            {
                if (sqlCon != null && sqlCon.State != System.Data.ConnectionState.Closed)
                {
                    sqlCon.Close();
                    SqlConnection.ClearPool(sqlCon);
                }
            }
        }

        /// <summary>
        /// Reads the server's product version and turns its major and minor parts into one decimal,
        /// major plus minor over 100; any error after connecting sets version to 9999.
        /// </summary>
        public void ObtieneVersionServidor(string usuarioBD, string claveBD, string servidor, out decimal version, out int ret, out string retMsg)
        {
            //ret=0 / ret=1
            ret = 0; retMsg = "";
            version = 0;
            string ConnectionString = "";

            if (usuarioBD == "")
                ConnectionString = "Server=" + servidor + ";Database=master;Trusted_Connection=True;";
            else
                ConnectionString = "Server=" + servidor + ";Database=master;User Id=" + usuarioBD + ";Password=" + claveBD + ";";

            A_VariosSQL cls = new A_VariosSQL();
            SqlConnection sqlCon = cls.Conecta(ConnectionString, out ret, out retMsg);

            // When Conecta fails, version stays 0 rather than 9999, with ret 1 and the message
            // from Conecta.
            if (ret != 0)
                return;

            SqlCommand sqlCom = null;

            try
            {
                string strSql = "SELECT SERVERPROPERTY('productversion')";
                sqlCom = new SqlCommand(strSql, sqlCon);
                sqlCom.CommandTimeout = 0;
                string verSQLServer = (string)sqlCom.ExecuteScalar();
                // For a version string such as "10.50.1600.1" the pieces are 10, 50, 1600 and 1,
                // and only the first two are used.
                string[] verSplit = verSQLServer.Split('.');    //Resultados: Version secundaria y version 2008 R2
                // Split never yields null pieces, so only an empty first piece, from a string that
                // starts with a dot, switches to splitting on commas.
                if (verSplit[0] == null || verSplit[0] == "")
                {
                    verSplit = verSQLServer.Split(',');
                }
                // The minor part is divided by 100 as written, so 10.50 gives 10.50 but 10.5 gives 10.05.
                version = decimal.Parse(verSplit[0])+(decimal.Parse(verSplit[1])/100);  //2008.50
            }

            catch (Exception ex)
            {
                version = (decimal)9999;    //Si nunca sabemos la version que tiene, lo ideal sería que no restaurara, pues será por temas de compatibilidad.
                ret = 1;
                retMsg = "Error en A_VariosSQL.ObtieneVersionServidor: " + ex.Message;
            }

            finally
            {
                if (sqlCon != null && sqlCon.State != System.Data.ConnectionState.Closed)
                {
                    sqlCon.Close();
                    SqlConnection.ClearPool(sqlCon);
                }
            }
        }

        /// <summary>
        /// Reads the server version recorded in a backup file's header on the same scale as
        /// ObtieneVersionServidor, so major 10 and minor 50 give 10.50.
        /// </summary>
        public void ObtieneVersionBackupDatabase(string usuarioBD, string claveBD, string servidor, string archBackup, out decimal version, out int ret, out string retMsg)
        {
            //ret=0 / ret=1
            ret = 0; retMsg = "";
            version = 0;
            string ConnectionString = "";

            if (usuarioBD == "")
                ConnectionString = "Server=" + servidor + ";Database=master;Trusted_Connection=True;";
            else
                ConnectionString = "Server=" + servidor + ";Database=master;User Id=" + usuarioBD + ";Password=" + claveBD + ";";

            A_VariosSQL cls = new A_VariosSQL();
            SqlConnection sqlCon = cls.Conecta(ConnectionString, out ret, out retMsg);

            // A connection failure leaves version at 0, not 9999, and only prefixes the message
            // from Conecta.
            if (ret != 0)
            {
                retMsg = "Error al conectarse a la base de datos en rutina A_VariosSQL.ObtieneVersionBackupDatabase: " + retMsg;
                return;
            }

            SqlCommand sqlCom = null;
            SqlDataReader datar = null;

            try
            {
                string strSql = "RESTORE HEADERONLY From DISK = @archBackup";
                sqlCom = new SqlCommand(strSql, sqlCon);
                // A null file name is sent as an empty string; RESTORE HEADERONLY reads the path
                // on the SQL Server machine, so the path must be reachable from the server.
                sqlCom.Parameters.AddWithValue("@archBackup", archBackup ?? "");
                sqlCom.CommandTimeout = 0;
                datar = sqlCom.ExecuteReader();
                // A backup file can hold several backup sets, one row each, and the loop keeps the
                // version of the last row read.
                while (datar.Read())
                {
                    // A null header field becomes an empty string, which Convert.ToDecimal
                    // rejects, so the catch sets version to 9999.
                    decimal majorVersion = Convert.ToDecimal(datar["SoftwareVersionMajor"].ToString());
                    decimal minorVersion = Convert.ToDecimal(datar["SoftwareVersionMinor"].ToString());
                    version = majorVersion + (minorVersion/100);
                }
            }
            catch (Exception ex)
            {
                //La idea está en que esta version nuca sea superior a la que tiene el servidor de SQLServer. De hacer eso, sucederá un fatal error de
                //la rutina Restaura genera al ejecutar la tarea.
                version = (decimal)9999;    //Si nunca sabemos la version que tiene, lo ideal sería que no restaurara, pues será por temas de compatibilidad.
                ret = 1;
                retMsg = "Error en A_VariosSQL.ObtieneVersionBackupDatabase: " + ex.Message + ". Archivo: " + archBackup;
            }

            finally
            {
                if (sqlCon != null && sqlCon.State != System.Data.ConnectionState.Closed)
                {
                    sqlCon.Close();
                    SqlConnection.ClearPool(sqlCon);
                }
            }
        }

        /// <summary>
        /// Ends every session on baseDatos by using a second connection to issue KILL while the
        /// first is still reading the list. Both connections are closed before returning.
        /// </summary>
        public void KillProcessBD(string usuarioBD, string claveBD, string servidor, string baseDatos, out int ret, out string retMsg)
        {
            //ret=0|ret=1
            ret = 0; retMsg = ""; string SQLString = ""; string ConnectionString = "";

            if (usuarioBD == "")
                ConnectionString = "Server=" + servidor + ";Database=master;Trusted_Connection=True;";
            else
                ConnectionString = "Server=" + servidor + ";Database=master;User Id=" + usuarioBD + ";Password=" + claveBD + ";";

            A_VariosSQL cls = new A_VariosSQL();
            SqlConnection sqlCon = cls.Conecta(ConnectionString, out ret, out retMsg);

            // If the first connection fails, nothing is killed and the message is prefixed with
            // the method name.
            if (ret != 0)
            {
                retMsg = "Error al conectarse a la base de datos en rutina A_VariosSQL.KillProcessBD: " + retMsg;
                return;
            }

            SqlConnection sqlCon1 = cls.Conecta(ConnectionString, out ret, out retMsg);
            SqlCommand sqlCom = null;
            SqlCommand sqlCom1 = null;
            SqlDataReader datar = null;

            try
            {
                // sysprocesses has one row per session; db_id of the trimmed name selects the
                // sessions using that database, and a name with no database gives NULL, which
                // matches no row, so nothing is killed.
                SQLString = "select SPID from sysprocesses where DBId = db_id(@baseDatos)";
                sqlCom = new SqlCommand(SQLString, sqlCon);
                sqlCom.Parameters.AddWithValue("@baseDatos", baseDatos.Trim());
                sqlCom.CommandTimeout = 0;
                datar = sqlCom.ExecuteReader();

                while (datar.Read())
                {
                    // Each session id from the reader becomes a separate KILL batch on the second
                    // connection.
                    SQLString = "Kill " + datar["SPID"].ToString();
                    sqlCom1 = new SqlCommand(SQLString, sqlCon1);
                    sqlCom1.CommandTimeout = 0;
                    sqlCom1.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ret = 1;
                retMsg = "Error en VariosSQL.BaseKillProcess: " + ex.Message;
            }
            finally
            {
                if (sqlCon != null && sqlCon.State != System.Data.ConnectionState.Closed)
                {
                    sqlCon.Close();
                    SqlConnection.ClearPool(sqlCon);
                }
                // Both connections are checked separately, so one that never opened does not keep
                // the other from being closed.
                if (sqlCon1 != null && sqlCon1.State != System.Data.ConnectionState.Closed)
                {
                    sqlCon1.Close();
                    SqlConnection.ClearPool(sqlCon1);
                }
            }
        }

        /// <summary>
        /// Sets ret 1 and builds a message naming the hosts whenever a session is found on
        /// baseDatos.
        /// </summary>
        public void ControlaConexionesBD(string usuarioBD, string claveBD, string servidor, string baseDatos, string hostName, out int ret, out string retMsg)
        {
            //ret=0 | ret=1
            ret = 0; string ConnectionString = ""; string SQLString = ""; retMsg = "";

            if (usuarioBD == "") 
                ConnectionString = "Server=" + servidor + ";Database=master;Trusted_Connection=True;";
            else
                ConnectionString = "Server=" + servidor + ";Database=master;User Id=" + usuarioBD + ";Password=" + claveBD + ";";

            A_VariosSQL cls = new A_VariosSQL();
            SqlConnection sqlCon = cls.Conecta(ConnectionString, out ret, out retMsg);

            if (ret != 0)
            {
                retMsg = "Error al conectarse a la base de datos en rutina A_VariosSQL.ControlaConexionesBD: " + retMsg;
                return;
            }

            SqlCommand sqlCom = null;
            SqlDataReader datar = null;

            try
            {
                // With a hostName, sessions from that host are left out; an empty hostName counts
                // every session.
                if (hostName != "")
                    SQLString = "select b.name as dbname, a.hostname, a.spid from dbo.sysprocesses a, dbo.sysdatabases b Where a.dbid = b.dbid and b.name = @baseDatos and a.hostname <> @hostName order by a.hostname";
                else
                    SQLString = "select b.name as dbname, a.hostname, a.spid from dbo.sysprocesses a, dbo.sysdatabases b Where a.dbid = b.dbid and b.name = @baseDatos order by a.hostname";
                
                sqlCom = new SqlCommand(SQLString, sqlCon);
                sqlCom.Parameters.AddWithValue("@baseDatos", baseDatos.Trim());
                // The @hostName parameter is added in both cases, and the query without the filter
                // simply does not use it.
                sqlCom.Parameters.AddWithValue("@hostName", hostName ?? "");
                sqlCom.CommandTimeout = 0;
                datar = sqlCom.ExecuteReader();

                retMsg = "La empresa está siendo accedida por ";
                string nombrePCs = "";
                int numHostname = 0;
                string hostActual = "";
                
                // Each host is counted once because the query orders by host name, so equal names
                // arrive together and only a change from the last name adds one. Example: rows
                // PC2, PC2, PC3 give 2 and "PC2, PC3".
                while (datar.Read())
                {
                    if (hostActual != datar[1].ToString().Trim())
                    {
                        numHostname += 1;
                        if (nombrePCs == "")
                            nombrePCs += datar[1].ToString().Trim();
                        else
                            nombrePCs += ", " + datar[1].ToString().Trim();
                        hostActual = datar[1].ToString().Trim();
                    }
                }

                // With no rows, ret stays 0 and retMsg keeps only the opening phrase; with a
                // single host it ends in "el equipo PC2".
                if (numHostname > 0)
                {
                    ret = 1;
                    if (numHostname == 1)
                        retMsg += "el equipo " + nombrePCs;
                    else
                        retMsg += "los equipos " + nombrePCs;
                }
            }

            catch (Exception ex)
            {
                ret = 1;
                retMsg = "Error en VariosSQL.ControlaConexionesBD: " + ex.Message;
            }
            finally
            {
                if (sqlCon != null && sqlCon.State != System.Data.ConnectionState.Closed)
                {
                    sqlCon.Close();
                    SqlConnection.ClearPool(sqlCon);
                }
            }
        }

        /// <summary>
        /// Sets ret to 1 with an empty retMsg when baseDatos is marked suspect, and to 1 with a
        /// message when the check fails, so only retMsg tells the two apart.
        /// </summary>
        public void ControlSuspect(string usuarioBD, string claveBD, string servidor, string baseDatos, out int ret, out string retMsg)
        {
            //ret=0 // ret=1
            ret = 0; retMsg = "";
            string ConnectionString = ""; string strSql = "";

            if (usuarioBD == "")
                ConnectionString = "Server=" + servidor + ";Database=master;Trusted_Connection=True;";
            else
                ConnectionString = "Server=" + servidor + ";Database=master;User Id=" + usuarioBD + ";Password=" + claveBD + ";";

            A_VariosSQL cls = new A_VariosSQL();
            SqlConnection sqlCon = cls.Conecta(ConnectionString, out ret, out retMsg);

            if (ret != 0)
            {
                retMsg = "Error al conectarse a la base de datos en rutina A_VariosSQL.ControlSuspect: " + retMsg;
                return;
            }

            SqlCommand sqlCom = null;
            SqlDataReader datar = null;
            try
            {
                strSql = "SELECT COUNT(*) FROM sysdatabases WHERE (DATABASEPROPERTY(name, N'IsSuspect') = 1) and name = @baseDatos";
                sqlCom = new SqlCommand(strSql, sqlCon);
                sqlCom.Parameters.AddWithValue("@baseDatos", baseDatos.Trim());
                sqlCom.CommandTimeout = 0;
                datar = sqlCom.ExecuteReader();
                while (datar.Read())
                {
                    // COUNT(*) returns a single row; any count other than 0 means the named
                    // database is suspect, and a database that does not exist counts 0.
                    if (datar[0].ToString() != "0")
                        ret = 1;
                }
            }
            catch (Exception ex)
            {
                ret = 1;
                retMsg = "Error en VariosSQL.ControlSuspect: " + ex.Message;
            }
            finally
            {
                if (sqlCon != null && sqlCon.State != System.Data.ConnectionState.Closed)
                {
                    sqlCon.Close();
                    SqlConnection.ClearPool(sqlCon);
                }
            }
        }

        /// <summary>
        /// Connects to baseDatos itself rather than to master, because INFORMATION_SCHEMA.COLUMNS
        /// lists only the columns of the current database.
        /// </summary>
        public void ListaCamposDeTabla(string usuarioBD, string claveBD, string servidor, string baseDatos, string tabla, out string columnas, out int ret, out string retMsg)
        {
            //ret=0 / ret=1
            ret = 0; retMsg = ""; columnas = ""; string connectionString = ""; string strSql = "";
            if (usuarioBD == "")
                connectionString = "Server=" + servidor + ";Database=" + baseDatos + ";Trusted_Connection=True;";
            else
                connectionString = "Server=" + servidor + ";Database=" + baseDatos + ";User Id=" + usuarioBD + ";Password=" + claveBD + ";";

            A_VariosSQL cls = new A_VariosSQL();
            SqlConnection sqlCon = cls.Conecta(connectionString, out ret, out retMsg);

            if (ret != 0)
            {
                retMsg = "Error al conectarse a la base de datos en rutina A_VariosSQL.ListaCamposDeTabla: " + retMsg;
                return;
            }

            SqlCommand sqlCom = null;
            SqlDataReader datar = null;

            try
            {
                // Only the table name is matched, not its schema, so tables with the same name in
                // different schemas all add their columns; with no ORDER BY, the column order is
                // not guaranteed.
                strSql = "SELECT column_name FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tabla";
                sqlCom = new SqlCommand(strSql, sqlCon);
                sqlCom.Parameters.AddWithValue("@tabla", tabla ?? "");
                sqlCom.CommandTimeout = 0;
                datar = sqlCom.ExecuteReader();
                while (datar.Read())
                {
                    // Columns are joined with commas, so id, nombre and fecha give
                    // "id,nombre,fecha"; an unknown table leaves an empty string with ret 0.
                    if (columnas == "")
                        columnas = columnas + datar[0].ToString();
                    else
                        columnas = columnas + "," + datar[0].ToString();
                }
            }

            catch (Exception ex)
            {
                ret = 1;
                retMsg = "Error en A_VariosSQL.ListaCamposDeTabla: " + ex.Message;
            }

            finally
            {
                if (sqlCon != null && sqlCon.State != System.Data.ConnectionState.Closed)
                {
                    sqlCon.Close();
                    SqlConnection.ClearPool(sqlCon);
                }
            }
        }

        /// <summary>
        /// Returns in sizeBaseDatos the size in megabytes of the file whose logical name is
        /// nombreLogico inside baseDatos.
        /// </summary>
        public void SizeDatabase(string usuarioBD, string claveBD, string servidor, string baseDatos, string nombreLogico, out decimal sizeBaseDatos, out int ret, out string retMsg)
        {
            //ret=0 / ret=1
            ret = 0;
            retMsg = "";
            sizeBaseDatos = 0;
            string connectionString = ""; 
            A_VariosSQL cls;
            SqlConnection sqlCon;
            SqlCommand sqlCom;
            SqlDataReader sqlDat;
            string SQLString, retorno_sp;

            if (usuarioBD == "")
                connectionString = "Server=" + servidor + ";Database=master;Trusted_Connection=True;";
            else
                connectionString = "Server=" + servidor + ";Database=master;User Id=" + usuarioBD + ";Password=" + claveBD + ";";

            cls = new A_VariosSQL();
            sqlCon = cls.Conecta(connectionString, out ret, out retMsg);

            // A connection failure returns the ret and message from Conecta unchanged, with
            // sizeBaseDatos at 0.
            if (ret != 0)
                return;

            sqlCom = null;
            sqlDat = null;

            try
            {
                // USE switches to baseDatos inside the same batch because sys.database_files
                // describes only the current database; doubling any ] keeps the name a single
                // bracketed identifier, so "a]b" becomes [a]]b].
                SQLString = "USE [" + (baseDatos ?? "").Replace("]", "]]") + "]; SELECT size From sys.database_files where name=@nombreLogico";
                sqlCom = new SqlCommand(SQLString, sqlCon);
                sqlCom.Parameters.AddWithValue("@nombreLogico", nombreLogico ?? "");
                sqlCom.CommandTimeout = 0;
                sqlDat = sqlCom.ExecuteReader();
                while (sqlDat.Read())
                {
                    retorno_sp = "";
                    retorno_sp = sqlDat[0].ToString();
                    // size counts 8 KB pages, so multiplying by 8 gives KB and dividing by 1024
                    // gives MB: 2560 pages give 20. With no matching file the result stays 0.
                    if (retorno_sp != "")
                        sizeBaseDatos = (Convert.ToDecimal(retorno_sp) * 8 / 1024);
                }
            }

            catch (Exception ex)
            {
                ret = 1;
                retMsg = "Error en A_VariosSQL.SizeDatabase: " + ex.Message;
            }

            finally
            {
                if (sqlCon != null && sqlCon.State != System.Data.ConnectionState.Closed)
                {
                    sqlCon.Close();
                    SqlConnection.ClearPool(sqlCon);
                }
            }
        }

        /// <summary>
        /// Sets esExpress to 1 when the edition text contains "Express Edition", as in "Express
        /// Edition (64-bit)", and to 0 otherwise; the match is case-sensitive.
        /// </summary>
        public void ObtieneEdicionSqlServer(string usuarioBD, string claveBD, string servidor, out int esExpress, out int ret, out string retMsg)
        {
            //ret=0 / ret=1
            ret = 0; retMsg = "";
            esExpress = 0;
            string ConnectionString = "";

            if (usuarioBD == "")
                ConnectionString = "Server=" + servidor + ";Database=master;Trusted_Connection=True;";
            else
                ConnectionString = "Server=" + servidor + ";Database=master;User Id=" + usuarioBD + ";Password=" + claveBD + ";";

            A_VariosSQL cls = new A_VariosSQL();
            SqlConnection sqlCon = cls.Conecta(ConnectionString, out ret, out retMsg);

            if (ret != 0)
                return;

            SqlCommand sqlCom = null;
            SqlDataReader datar = null;

            try
            {
                string strSql = "SELECT SERVERPROPERTY('edition')";
                sqlCom = new SqlCommand(strSql, sqlCon);
                sqlCom.CommandTimeout = 0;
                datar = sqlCom.ExecuteReader();
                while (datar.Read())
                {
                    if (datar[0].ToString().Contains("Express Edition"))
                        esExpress = 1;
                    else
                        esExpress = 0;
                }
            }

            catch (Exception ex)
            {
                ret = 1;
                retMsg = "Error en A_VariosSQL.ObtieneEdicionSqlServer: " + ex.Message;
            }

            finally
            {
                if (sqlCon != null && sqlCon.State != System.Data.ConnectionState.Closed)
                {
                    sqlCon.Close();
                    SqlConnection.ClearPool(sqlCon);
                }
            }
        }
    }
}
