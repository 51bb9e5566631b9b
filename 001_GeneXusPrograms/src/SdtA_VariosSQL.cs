using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// External object A_VariosSQL: calls RutinasNET.A_VariosSQL, made on first use.
   /// </summary>
   public class SdtA_VariosSQL : GxUserType
   {
      public SdtA_VariosSQL( IGxContext context )
      {
         this.context = context;
      }

      public void conecta( string gxTp_usuarioBD ,
                           string gxTp_claveBD ,
                           string gxTp_servidor ,
                           string gxTp_BaseDatos ,
                           out int gxTp_ret ,
                           out string gxTp_retMsg )
      {
         Reference.Conecta(gxTp_usuarioBD, gxTp_claveBD, gxTp_servidor, gxTp_BaseDatos, out gxTp_ret, out gxTp_retMsg);
      }

      public void execsql( string gxTp_usuarioBD ,
                           string gxTp_claveBD ,
                           string gxTp_servidor ,
                           string gxTp_sql ,
                           out int gxTp_ret ,
                           out string gxTp_retMsg )
      {
         Reference.ExecSQL(gxTp_usuarioBD, gxTp_claveBD, gxTp_servidor, gxTp_sql, out gxTp_ret, out gxTp_retMsg);
      }

      public void obtieneversionservidor( string gxTp_usuarioBD ,
                                          string gxTp_claveBD ,
                                          string gxTp_servidor ,
                                          out decimal gxTp_version ,
                                          out int gxTp_ret ,
                                          out string gxTp_retMsg )
      {
         Reference.ObtieneVersionServidor(gxTp_usuarioBD, gxTp_claveBD, gxTp_servidor, out gxTp_version, out gxTp_ret, out gxTp_retMsg);
      }

      public void listacamposdetabla( string gxTp_usuarioBD ,
                                      string gxTp_claveBD ,
                                      string gxTp_servidor ,
                                      string gxTp_baseDatos ,
                                      string gxTp_tabla ,
                                      out string gxTp_columnas ,
                                      out int gxTp_ret ,
                                      out string gxTp_retMsg )
      {
         Reference.ListaCamposDeTabla(gxTp_usuarioBD, gxTp_claveBD, gxTp_servidor, gxTp_baseDatos, gxTp_tabla, out gxTp_columnas, out gxTp_ret, out gxTp_retMsg);
      }

      private RutinasNET.A_VariosSQL Reference
      {
         get {
            if ( A_VariosSQL_externalReference == null )
            {
               A_VariosSQL_externalReference = new RutinasNET.A_VariosSQL();
            }
            return A_VariosSQL_externalReference ;
         }

      }

      protected RutinasNET.A_VariosSQL A_VariosSQL_externalReference=null ;
   }

}
