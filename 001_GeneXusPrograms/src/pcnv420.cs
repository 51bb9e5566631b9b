/*
 * Adds the HMNocCompl SMALLINT column to the HorMarca table, then records new version numbers.
 * executePrivate gets connection settings from getglobal and passes the stored user and password
 * through pdecryp64. It sends a script that switches to the configured database before the ALTER,
 * through SdtA_VariosSQL.execsql. It then stores 42 via ppargns under "VARIOS"/"VERGEN" and hands
 * 10.51 to pactversion. initialize must run before executePrivate, because it creates the SDT and
 * SQL helper objects those calls use.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class pcnv420 : GXProcedure
   {
      public pcnv420( )
      {
         context = new GeneXus.Application.GxContext();
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public pcnv420( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// Synchronous entry point. The ref value is copied into AV8CfVersion and the work runs.
      /// Whatever AV8CfVersion holds afterwards is written back: it is set to 42 before ppargns,
      /// which receives it by ref.
      /// </summary>
      public void execute( ref decimal aP0_CfVersion )
      {
         this.AV8CfVersion = aP0_CfVersion;
         initialize();
         executePrivate();
         aP0_CfVersion=this.AV8CfVersion;
      }

      public decimal executeUdp( )
      {
         // The field aP0_CfVersion is the ref argument here; it is zero until an earlier call
         // writes back into it.
         execute(ref aP0_CfVersion);
         return AV8CfVersion ;
      }

      public void executeSubmit( ref decimal aP0_CfVersion )
      {
         pcnv420 objpcnv420;
         objpcnv420 = new pcnv420();
         objpcnv420.AV8CfVersion = aP0_CfVersion;
         // The background run uses a fresh instance with its own context; SetSubmitInitialConfig
         // copies the caller's settings into it before initialize.
         objpcnv420.context.SetSubmitInitialConfig(context);
         objpcnv420.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), (Object)(objpcnv420));
         // This runs right after queuing, so it writes back this instance's AV8CfVersion, not the
         // value produced by the queued run.
         aP0_CfVersion=this.AV8CfVersion;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnv420)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // A failure in the thread-pool run is logged to the event log under "Design" and then
            // rethrown.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         new getglobal(context ).execute( out  AV13SDTGlobal) ;
         GXt_char1 = AV14UsuarioBD;
         new pdecryp64(context ).execute( AV13SDTGlobal.gxTpr_Usuariobd, out  GXt_char1) ;
         AV14UsuarioBD = GXt_char1;
         GXt_char1 = AV15ContraseniaBD;
         new pdecryp64(context ).execute( AV13SDTGlobal.gxTpr_Contraseniabd, out  GXt_char1) ;
         AV15ContraseniaBD = GXt_char1;
         AV11sql = "USE " + AV13SDTGlobal.gxTpr_Base;
         // StringUtil.NewLine separates the USE statement from the ALTER, so both reach the server
         // as one script and the ALTER applies to the selected database.
         AV11sql = AV11sql + StringUtil.NewLine( ) + "ALTER TABLE [HorMarca] ADD [HMNocCompl] SMALLINT";
         GXt_int2 = AV16retN;
         AV12A_VariosSQL.execsql( AV14UsuarioBD, AV15ContraseniaBD, AV13SDTGlobal.gxTpr_Servidor, AV11sql, out  GXt_int2, out  AV17retMsg) ;
         // execsql yields an int; rounding an integer leaves it unchanged, so this step only
         // narrows it to short.
         AV16retN = (short)(Math.Round((decimal)(GXt_int2),6,MidpointRounding.ToEven));
         AV8CfVersion = 42;
         GXt_char1 = "VARIOS";
         GXt_char3 = "VERGEN";
         GXt_int4 = 0;
         new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char3, ref  GXt_int4, ref  AV8CfVersion) ;
         AV10CfversionPrograma = 10.51m;
         new pactversion(context ).execute( ref  AV10CfversionPrograma) ;
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         // Connections are closed only when the parameterless constructor created this context; a
         // context passed in by a caller stays open for that caller.
         if (IsMain)
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         AV13SDTGlobal = new SdtsdtGlobal(context);
         AV14UsuarioBD = "";
         AV15ContraseniaBD = "";
         AV11sql = "";
         AV12A_VariosSQL = new SdtA_VariosSQL(context);
         AV17retMsg = "";
         GXt_char1 = "";
         GXt_char3 = "";
         context.Gx_err = 0;
      }

      private short AV16retN ;
      private short GXt_int4 ;
      private int GXt_int2 ;
      private decimal AV8CfVersion ;
      private decimal AV10CfversionPrograma ;
      private string AV14UsuarioBD ;
      private string AV15ContraseniaBD ;
      private string AV11sql ;
      private string GXt_char1 ;
      private string AV17retMsg ;
      private string GXt_char3 ;
      private decimal aP0_CfVersion ;
      private SdtA_VariosSQL AV12A_VariosSQL ;
      private SdtsdtGlobal AV13SDTGlobal ;
   }

}
