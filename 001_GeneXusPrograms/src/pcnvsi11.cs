/*
 * Creates the SIPSRULES table in the database named by the global settings. It loads those
 * settings through getglobal and decrypts the stored database user and password with pdecryp64. It
 * then builds a batch of a USE statement followed by CREATE TABLE. The batch goes, with the
 * credentials and server name, to SdtA_VariosSQL.execsql, which reports a numeric result and a
 * message. The procedure opens no data store cursor, so cleanup commits nothing.
 */
using System;
using GeneXus.Application;
using GeneXus.Presentation.WebControls;
using GeneXus.Presentation.WebGroup;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Web;
using System.Xml.Serialization;
using GeneXus.Data.NTier;
namespace GeneXus.Programs {
   public class pcnvsi11 : GXProcedure
   {
      public pcnvsi11( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         // Standalone use: this instance owns the context, and cleanup closes its connections.
         IsMain = true ;
         context.SetDefaultTheme("Gente");
      }

      public pcnvsi11( IGxContext context )
      {
         this.context = context;
         // Shares the caller's context; cleanup will not close its connections.
         IsMain = false;
      }

      public void execute( )
      {
         initialize();
         executePrivate();
      }

      public void executeSubmit( )
      {
         pcnvsi11 objpcnvsi11;
         objpcnvsi11 = new pcnvsi11();
         objpcnvsi11.context.SetSubmitInitialConfig(context);
         objpcnvsi11.initialize();
         // Returns right after queueing the separate instance; errors on the worker thread are
         // only logged and rethrown.
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpcnvsi11);
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnvsi11)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         new getglobal(context ).execute( out  AV14SDTGlobal) ;
         GXt_char1 = AV9usuarioBD;
         // The out parameter overwrites GXt_char1, so the value seeded just before has no effect.
         new pdecryp64(context ).execute(  AV14SDTGlobal.gxTpr_Usuariobd, out  GXt_char1) ;
         AV9usuarioBD = GXt_char1;
         GXt_char1 = AV10contraseniaBD;
         new pdecryp64(context ).execute(  AV14SDTGlobal.gxTpr_Contraseniabd, out  GXt_char1) ;
         AV10contraseniaBD = GXt_char1;
         AV11base = AV14SDTGlobal.gxTpr_Base;
         AV12servidor = AV14SDTGlobal.gxTpr_Servidor;
         // Brackets in the trimmed database name are doubled so it stays one bracketed identifier:
         // a name a]b becomes [a]]b].
         AV15SQL = "USE [" + StringUtil.Trim( AV14SDTGlobal.gxTpr_Base).Replace("]", "]]") + "]";
         // StringUtil.NewLine separates USE from CREATE TABLE in one batch, so the table is
         // created in the chosen database. The primary key is built from the first two columns
         // together.
         AV15SQL = AV15SQL + StringUtil.NewLine( ) + "CREATE TABLE [SIPSRULES] (SipsCamId1 decimal(10) NOT null, SipsCamId2 decimal(10) NOT null, SipsOperad smallint null, SipsOpValo decimal(12,2) null, SipsObliga smallint null, PRIMARY KEY(SipsCamId1, SipsCamId2))";
         GXt_int2 = AV17retN;
         // The database name reaches the server only through the SQL text; execsql itself gets the
         // user, password and server.
         AV16A_VariosSQL.execsql(AV9usuarioBD, AV10contraseniaBD, AV12servidor, AV15SQL, out  GXt_int2, out  AV18retMsg) ;
         // Convert.ToInt16 throws if execsql returns a value outside the short range.
         AV17retN = Convert.ToInt16(GXt_int2);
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
         // The settings and SQL helper objects are created here because executePrivate uses them.
         AV14SDTGlobal = new SdtsdtGlobal(context);
         AV9usuarioBD = "";
         AV10contraseniaBD = "";
         GXt_char1 = "";
         AV11base = "";
         AV12servidor = "";
         AV15SQL = "";
         AV16A_VariosSQL = new SdtA_VariosSQL(context);
         AV18retMsg = "";
         context.Gx_err = 0;
      }

      private short AV17retN ;
      private int GXt_int2 ;
      private string AV9usuarioBD ;
      private string AV10contraseniaBD ;
      private string GXt_char1 ;
      private string AV11base ;
      private string AV12servidor ;
      private string AV15SQL ;
      private string AV18retMsg ;
      private SdtsdtGlobal AV14SDTGlobal ;
      private SdtA_VariosSQL AV16A_VariosSQL ;
   }

}
