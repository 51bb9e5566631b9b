/*
 * Reads the stored version of the TELLAVIO_SIPS database through plgversips and, when it is below
 * the required 2, runs pcvss2 with the same user, password and server. The three connection values
 * travel by ref through both calls and back to the caller. The out result starts at 0 and only
 * pcvss2 can change it, so 0 also covers the case where no conversion was needed.
 */
using GeneXus;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
namespace GeneXus.Programs {
   /// <summary>
   /// Reads the TELLAVIO_SIPS version and converts that database when the version is below 2.
   /// </summary>
   public class pdetcvsips_info : GXProcedure {
      public pdetcvsips_info( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Shares the caller's context. IsMain stays false, so cleanup leaves its connections open.
      /// </summary>
      public pdetcvsips_info( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// aP3_ret is reset to 0 before the run and set from AV10ret afterwards.
      /// </summary>
      public void execute( ref string aP0_usuarioBD ,
                           ref string aP1_ContraseniaBD ,
                           ref string aP2_servidor ,
                           out short aP3_ret )
      {
         this.AV13usuarioBD = aP0_usuarioBD;
         this.AV8ContraseniaBD = aP1_ContraseniaBD;
         this.AV11servidor = aP2_servidor;
         this.AV10ret = 0 ;
         initialize();
         executePrivate();
         aP0_usuarioBD=this.AV13usuarioBD;
         aP1_ContraseniaBD=this.AV8ContraseniaBD;
         aP2_servidor=this.AV11servidor;
         aP3_ret=this.AV10ret;
      }

      public short executeUdp( ref string aP0_usuarioBD ,
                               ref string aP1_ContraseniaBD ,
                               ref string aP2_servidor )
      {
         execute(ref aP0_usuarioBD, ref aP1_ContraseniaBD, ref aP2_servidor, out aP3_ret);
         return AV10ret ;
      }

      /// <summary>
      /// Runs on a thread pool thread with a new instance and returns without waiting for the
      /// version check or the conversion.
      /// </summary>
      public void executeSubmit( ref string aP0_usuarioBD ,
                                 ref string aP1_ContraseniaBD ,
                                 ref string aP2_servidor ,
                                 out short aP3_ret )
      {
         pdetcvsips_info objpdetcvsips_info;
         objpdetcvsips_info = new pdetcvsips_info();
         objpdetcvsips_info.AV13usuarioBD = aP0_usuarioBD;
         objpdetcvsips_info.AV8ContraseniaBD = aP1_ContraseniaBD;
         objpdetcvsips_info.AV11servidor = aP2_servidor;
         objpdetcvsips_info.AV10ret = 0 ;
         objpdetcvsips_info.context.SetSubmitInitialConfig(context);
         objpdetcvsips_info.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpdetcvsips_info);
         aP0_usuarioBD=this.AV13usuarioBD;
         aP1_ContraseniaBD=this.AV8ContraseniaBD;
         aP2_servidor=this.AV11servidor;
         aP3_ret=this.AV10ret;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((pdetcvsips_info)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // Arguments for plgversips: two values of 1 and the key "VERSION". The version that was
         // read comes back in AV12SipsValor.
         GXt_int1 = 1;
         GXt_int2 = 1;
         GXt_char3 = "VERSION";
         new plgversips(context ).execute( ref  AV13usuarioBD, ref  AV8ContraseniaBD, ref  AV11servidor, ref  GXt_int1, ref  GXt_int2, ref  GXt_char3, ref  AV12SipsValor) ;
         AV14versionReq = 2;
         // The integer version is converted to decimal for the comparison. Example: version 1 is
         // below 2 and starts the conversion; version 2 or higher leaves AV10ret at 0 and does
         // nothing else.
         if ( Convert.ToDecimal(AV12SipsValor) < AV14versionReq )
         {
            if ( AV12SipsValor < 2 )
            {
               new pcvss2(context ).execute( ref  AV13usuarioBD, ref  AV8ContraseniaBD, ref  AV11servidor, ref  AV10ret) ;
            }
            // A nonzero result from pcvss2 adds an error message to the message list, and AV10ret
            // is still returned to the caller.
            if ( AV10ret != 0 )
            {
               GX_msglist.addItem("No pudop convertir la base de datos TELLAVIO_SIPS");
            }
         }
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Only the key temporary and the error code are reset; no cursors are used.
      /// </summary>
      public override void initialize( )
      {
         GXt_char3 = "";
         context.Gx_err = 0;
      }

      private short AV10ret ;
      private short GXt_int1 ;
      private short GXt_int2 ;
      private int AV12SipsValor ;
      private decimal AV14versionReq ;
      private string AV13usuarioBD ;
      private string AV8ContraseniaBD ;
      private string AV11servidor ;
      private string GXt_char3 ;
      private string aP0_usuarioBD ;
      private string aP1_ContraseniaBD ;
      private string aP2_servidor ;
      private short aP3_ret ;
   }

}
