using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// External object A_VariosEmpresa: calls RutinasNET.A_VariosEmpresa. Its callers pass by reference
   /// what the library hands back as out.
   /// </summary>
   public class SdtA_VariosEmpresa : GxUserType
   {
      public SdtA_VariosEmpresa( IGxContext context )
      {
         this.context = context;
      }

      public void cargaempresasentablae( string gxTp_usuarioBD ,
                                         string gxTp_claveBD ,
                                         string gxTp_servidor ,
                                         ref int gxTp_ret ,
                                         ref string gxTp_retMsg )
      {
         if ( A_VariosEmpresa_externalReference == null )
         {
            A_VariosEmpresa_externalReference = new RutinasNET.A_VariosEmpresa();
         }
         A_VariosEmpresa_externalReference.CargaEmpresasEnTablaE(gxTp_usuarioBD, gxTp_claveBD, gxTp_servidor, out gxTp_ret, out gxTp_retMsg);
      }

      protected RutinasNET.A_VariosEmpresa A_VariosEmpresa_externalReference=null ;
   }

}
