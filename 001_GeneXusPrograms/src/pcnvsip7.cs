/*
 * Reads the global connection settings, decodes the stored database user and password, and sends
 * one SQL batch to the configured server. The batch selects the configured database, adds a
 * nullable decimal column SipsCamRel to SIPSCAMP, and indexes that column. The numeric result and
 * the message from execsql are kept in AV15retN and AV16retMsg.
 */
using System;
using GeneXus.Application;
using GeneXus.Cryptography;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Printer;
using GeneXus.Procedure;
using GeneXus.Resources;
using GeneXus.Utils;
using GeneXus.XML;
using GeneXus.Mail;
using System.Threading;
namespace GeneXus.Programs
{
   public class pcnvsip7 : GXProcedure
   {
      public pcnvsip7( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Shares the caller's context, and IsMain false keeps cleanup from closing the caller's
      /// connections.
      /// </summary>
      public pcnvsip7( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( )
      {
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Runs the same work on a new instance on a thread-pool thread, after copying the caller's
      /// submit configuration.
      /// </summary>
      public void executeSubmit( )
      {
         pcnvsip7 objpcnvsip7;
         objpcnvsip7 = new pcnvsip7();
         objpcnvsip7.context.SetSubmitInitialConfig(context);
         objpcnvsip7.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpcnvsip7);
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnvsip7)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         new getglobal(context ).execute( out  AV12SDTGlobal) ;
         // GXt_char1 is one scratch variable that receives each out result in turn. The user is
         // copied out before the same variable is reused for the password.
         GXt_char1 = AV11usuarioBD;
         new pdecryp64(context ).execute(  AV12SDTGlobal.gxTpr_Usuariobd, out  GXt_char1) ;
         AV11usuarioBD = GXt_char1;
         GXt_char1 = AV9contraseniaBD;
         new pdecryp64(context ).execute(  AV12SDTGlobal.gxTpr_Contraseniabd, out  GXt_char1) ;
         AV9contraseniaBD = GXt_char1;
         AV13base = AV12SDTGlobal.gxTpr_Base;
         AV10servidor = AV12SDTGlobal.gxTpr_Servidor;
         // A closing bracket in the database name is doubled so the name stays inside the bracket
         // quotes. For example, a]b becomes USE [a]]b]. A null name is turned into an empty string
         // first.
         AV8SQL = "USE ["+(AV12SDTGlobal.gxTpr_Base ?? "").Replace("]", "]]")+"]";
         AV8SQL = AV8SQL + StringUtil.NewLine( ) + "ALTER TABLE [SIPSCAMP] ADD [SipsCamRel] decimal( 10) null";
         // This statement relies on the column added by the line above, so the two must keep this
         // order in the batch.
         AV8SQL = AV8SQL + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ISIPSC11] ON [SIPSCAMP] ([SipsCamRel])";
         GXt_int2 = AV15retN;
         // The credentials and server go in separately, and the batch itself picks the database
         // with its USE line.
         AV14A_VariosSQL.execsql(AV11usuarioBD, AV9contraseniaBD, AV10servidor, AV8SQL, out  GXt_int2, out  AV16retMsg) ;
         // Convert.ToInt16 throws an OverflowException if the returned int is outside -32768 to
         // 32767.
         AV15retN = System.Convert.ToInt16(GXt_int2);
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

      public override void initialize( )
      {
         AV12SDTGlobal = new SdtsdtGlobal(context);
         AV11usuarioBD = "";
         AV9contraseniaBD = "";
         GXt_char1 = "";
         AV13base = "";
         AV10servidor = "";
         AV8SQL = "";
         AV14A_VariosSQL = new SdtA_VariosSQL(context);
         AV16retMsg = "";
         context.Gx_err = 0;
      }

      private short AV15retN ;
      private int GXt_int2 ;
      private string AV11usuarioBD ;
      private string AV9contraseniaBD ;
      private string GXt_char1 ;
      private string AV13base ;
      private string AV10servidor ;
      private string AV8SQL ;
      private string AV16retMsg ;
      private SdtsdtGlobal AV12SDTGlobal ;
      private SdtA_VariosSQL AV14A_VariosSQL ;
   }

}
