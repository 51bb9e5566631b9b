/*
 * Runs a one-shot schema change on a SQL Server database. It reads global settings, passes the
 * stored user and password through pdecryp64, builds one multi-statement T-SQL script, and hands
 * the script to an SdtA_VariosSQL object together with the server name. The script adds SipsEspId
 * to CARGOS, rebuilds SIPSFUNE as SIPSFUN1, rebuilds SIPSDATO with a RefAuxId key column through a
 * temporary copy, and reworks the SIPSPARA indexes. execute runs the work inline, and
 * executeSubmit runs it on a thread-pool worker.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Utils;
using GeneXus.Mail;
using GeneXus.Http;
using System.Xml.Serialization;
using GeneXus.XML;
using GeneXus.Search;
using GxClasses.Web;
namespace GeneXus.Programs {
   public class pcnvsip2 : GeneXus.Procedure.GXProcedure
   {
      /// <summary>
      /// The standalone constructor creates and loads its own context and sets IsMain, so cleanup
      /// closes the connections.
      /// </summary>
      public pcnvsip2( )
      {
         context = new GeneXus.Application.GxContext();
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Uses the caller's context, and with IsMain false, cleanup leaves the caller's connections
      /// open.
      /// </summary>
      public pcnvsip2( IGxContext context )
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
      /// The work runs on a fresh instance that gets this context's submit settings, so this method
      /// returns before the script executes.
      /// </summary>
      public void executeSubmit( )
      {
         pcnvsip2 objpcnvsip2;
         objpcnvsip2 = new pcnvsip2();
         objpcnvsip2.context.SetSubmitInitialConfig(context);
         objpcnvsip2.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(GeneXus.Procedure.GXProcedure.PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objpcnvsip2);
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((pcnvsip2)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Logs the failure under "Design" and then rethrows it with its original stack.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         new getglobal(context ).execute( out  AV13SDTGlobal) ;
         // GXt_char1 is a scratch out-target, and each decoded value is copied back from it.
         GXt_char1 = AV12usuarioBD;
         new pdecryp64(context ).execute( AV13SDTGlobal.gxTpr_Usuariobd, out  GXt_char1) ;
         AV12usuarioBD = GXt_char1;
         GXt_char1 = AV9contraseniaBD;
         new pdecryp64(context ).execute( AV13SDTGlobal.gxTpr_Contraseniabd, out  GXt_char1) ;
         AV9contraseniaBD = GXt_char1;
         AV8base = AV13SDTGlobal.gxTpr_Base;
         AV10servidor = AV13SDTGlobal.gxTpr_Servidor;
         // Doubling ']' keeps the name inside the brackets, so "a]b" becomes "USE [a]]b]". A null
         // base is treated as empty.
         AV11SQL = "USE [" + (AV13SDTGlobal.gxTpr_Base ?? "").Replace("]", "]]") + "]";
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "ALTER TABLE [CARGOS] ADD [SipsEspId] int null ";
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ICARGO20] ON [CARGOS] ([SipsEspId] )";
         // SIPSFUN1 is filled from SIPSFUNE before SIPSFUNE is dropped, so this order must hold.
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "CREATE TABLE [SIPSFUN1] ([FunId] int NOT null , [SipsEspId] int NOT null , [RefAuxId] char(15) NOT null , [SipsRelId] smallint null , PRIMARY KEY([FunId], [SipsEspId], [RefAuxId]))";
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "INSERT INTO [SIPSFUN1] ([FunId],[SipsEspId],[RefAuxId],[SipsRelId]) SELECT [FunId],[SipsEspId],[RefAuxId],[SipsRelId] FROM [SIPSFUNE]";
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "DROP TABLE [SIPSFUNE]";
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ISIPSFU2] ON [SIPSFUN1] ([SipsRelId])";
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ISIPSFU5] ON [SIPSFUN1] ([RefAuxId])";
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ISIPSFUN] ON [SIPSFUN1] ([SipsEspId])";
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "CREATE TABLE [GXA0192] ([FunId] int NOT null , [SipsEspId] int NOT null , [RefAuxId] char(15) NOT null , [SipsCamId] decimal( 10) NOT null , [SipsCamVal] money null , [SipsCamEnt] smallint null , [SipsCamDec] smallint null)";
         // A correlated subquery matching on FunId and SipsEspId fills RefAuxId. More than one
         // match raises an error, and no match gives NULL, which the NOT NULL column rejects.
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "INSERT INTO [GXA0192] ([FunId],[SipsEspId],[RefAuxId],[SipsCamId],[SipsCamVal],[SipsCamEnt],[SipsCamDec]) SELECT [FunId],[SipsEspId],(select [RefAuxId] from [SIPSFUN1] where [SIPSFUN1].[FunId] = [SIPSDATO].[FunId] and [SIPSFUN1].[SipsEspId] = [SIPSDATO].[SipsEspId]),[SipsCamId],[SipsCamVal],[SipsCamEnt],[SipsCamDec] FROM [SIPSDATO]";
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "DROP TABLE [SIPSDATO]";
         // SIPSDATO is recreated with RefAuxId in its primary key and refilled from GXA0192 before
         // the temporary table is dropped.
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "CREATE TABLE [SIPSDATO] ([FunId] int NOT null , [SipsEspId] int NOT null , [RefAuxId] char(15) NOT null , [SipsCamId] decimal( 10) NOT null , [SipsCamVal] money null , [SipsCamEnt] smallint null , [SipsCamDec] smallint null , PRIMARY KEY([FunId], [SipsEspId], [RefAuxId], [SipsCamId]))";
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "INSERT INTO [SIPSDATO] ([FunId],[SipsEspId],[RefAuxId],[SipsCamId],[SipsCamVal],[SipsCamEnt],[SipsCamDec]) SELECT [FunId],[SipsEspId],[RefAuxId],[SipsCamId],[SipsCamVal],[SipsCamEnt],[SipsCamDec] FROM [GXA0192]";
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "DROP TABLE [GXA0192]";
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ISIPSPA7] ON [SIPSPARA] ([SipsFunId])";
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "CREATE NONCLUSTERED INDEX [ISIPSPA8] ON [SIPSPARA] ([SipsEspId])";
         // ISIPSPA1 is dropped only after the two new SIPSPARA indexes exist.
         AV11SQL = AV11SQL + StringUtil.NewLine( ) + "DROP INDEX [SIPSPARA].[ISIPSPA1]";
         GXt_int2 = AV15retN;
         // The database is selected only through the USE line. The result code and message come
         // back as out values, and the code never reads them afterwards.
         AV14A_VariosSQL.execsql(  AV12usuarioBD,  AV9contraseniaBD,  AV10servidor,  AV11SQL, out  GXt_int2, out  AV16retMsg) ;
         // Convert.ToInt16 throws OverflowException if the returned code falls outside the range
         // of short.
         AV15retN = Convert.ToInt16(GXt_int2);
         /* Actualiza modeli sql */
         cleanup();
      }

      /// <summary>
      /// Runs at the end of executePrivate and closes connections only when this procedure owns its
      /// context.
      /// </summary>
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
      /// Both entry points call this before executePrivate. It creates the SDT objects, clears the
      /// strings and resets Gx_err.
      /// </summary>
      public override void initialize( )
      {
         AV13SDTGlobal = new SdtsdtGlobal(context);
         AV12usuarioBD = "";
         AV9contraseniaBD = "";
         GXt_char1 = "";
         AV8base = "";
         AV10servidor = "";
         AV11SQL = "";
         AV14A_VariosSQL = new SdtA_VariosSQL(context);
         AV16retMsg = "";
         context.Gx_err = 0;
      }

      private short AV15retN ;
      private int GXt_int2 ;
      private string AV12usuarioBD ;
      private string AV9contraseniaBD ;
      private string GXt_char1 ;
      private string AV8base ;
      private string AV10servidor ;
      private string AV11SQL ;
      private string AV16retMsg ;
      private SdtsdtGlobal AV13SDTGlobal ;
      private SdtA_VariosSQL AV14A_VariosSQL ;
   }

}
