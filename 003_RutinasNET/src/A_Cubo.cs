/*
 * Builds an OLAP cube file by opening an ADO connection through the MSOLAP provider, and shows any
 * error in a message box instead of returning it.
 */
using System;
using ADODB;
using Microsoft.Win32;
using System.Windows.Forms;

//Este programa tiene por objeto efectuar
//utilidades de Cubo.

namespace RutinasNET
{
    public class A_Cubo
    {
        ADODB.Connection adocon = new ADODB.ConnectionClass();

        public void Conecta(string archivo, string sourceDSN, string createCube, string insertInto)
        {
            try
            {
                this.adocon.Provider = "MSOLAP";
                // Opening a connection with these keys is what makes the provider create and fill
                // the cube, so the connection is closed straight after.
                this.adocon.ConnectionString = "LOCATION=" + archivo + ";SOURCE_DSN=" + sourceDSN + ";CREATECUBE=" + createCube + ";INSERTINTO=" +  insertInto;
                this.adocon.Open("", "", "", -1);
                this.adocon.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error al conectarse con cubo. " + ex.Message);
            }
        }

    }
}
