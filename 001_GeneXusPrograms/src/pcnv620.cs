/*
 * Upgrades the default database in four steps. It recreates an empty table and adds a unique index
 * on its user-name column. It then adds one task row with the next free code, and finally passes
 * version 62 to ppargns and a program version to pactversion. Each statement runs through its own
 * GxCommand with S111 as the error handler, which writes a log message. execute reads the version
 * in, runs these steps in order and hands back AV8CfVersion.
 */
using System;
using GeneXus.Core.genexus.common;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   public class pcnv620 : GXProcedure
   {
      private short GXt_int3 ;
      private decimal AV8CfVersion ;
      private decimal AV9CfversionPrograma ;
      private string cmdBuffer ;
      private string GXt_char1 ;
      private string GXt_char2 ;
      private string Gx_msg ;
      private string AV15Pgmname ;
      private bool returnInSub ;
      private GeneXus.Data.IGxDataStore dsTELLAVIO_SIPS;
      private GeneXus.Data.IGxDataStore dsTELLAVIO_MASTER;
      private GeneXus.Data.IGxDataStore dsMaster;
      private GeneXus.Data.IGxDataStore dsDefault;
      private decimal aP0_CfVersion ;
      private GxCommand RGZ ;
      private GxErrorHandler ErrorHandler ;
      /// <summary>
      /// Standalone use creates its own context and sets IsMain, so cleanup closes connections; the
      /// other constructor shares the caller's context.
      /// </summary>
      public pcnv620( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public pcnv620( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( ref decimal aP0_CfVersion )
      {
         this.AV8CfVersion = aP0_CfVersion;
         initialize();
         try
         {
            executePrivate();
         }
         catch ( ReturnInErrorHandlerException )
         {
            cleanup();
            aP0_CfVersion=this.AV8CfVersion;
            return;
         }
         aP0_CfVersion=this.AV8CfVersion;
      }

      public decimal executeUdp( )
      {
         execute(ref aP0_CfVersion);
         return AV8CfVersion ;
      }

      /// <summary>
      /// Queues executePrivate for a new instance on a thread-pool thread and returns at once with
      /// this instance's AV8CfVersion.
      /// </summary>
      public void executeSubmit( ref decimal aP0_CfVersion )
      {
         pcnv620 objpcnv620;
         objpcnv620 = new pcnv620();
         objpcnv620.AV8CfVersion = aP0_CfVersion;
         objpcnv620.context.SetSubmitInitialConfig(context);
         objpcnv620.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objpcnv620);
         aP0_CfVersion=this.AV8CfVersion;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnv620)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // S111 puts Gx_etb into its log message as the table name. It is set before each
         // statement, so every message reports "N/A".
         context.Gx_etb = "N/A";
         // Dropping first lets the conversion run again on a database where the table already
         // exists, and the IF EXISTS guard skips the drop when it doesn't.
         cmdBuffer=" "+(" IF EXISTS (SELECT 1 FROM sys.tables WHERE name = 'TotpUsuario') BEGIN DROP TABLE [TotpUsuario] END; ");
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         context.Gx_etb = "N/A";
         cmdBuffer=" "+(" CREATE TABLE [TotpUsuario] ([TotpUId] INT NOT NULL IDENTITY (1,1), [TotpUsuaNo] NCHAR(20) NOT NULL, [TotpUKey] VARCHAR(256) NOT NULL, [TotpUFchCr] DATETIME NOT NULL, [TotpUFchVe] DATETIME NOT NULL, [TotpUFchUp] DATETIME NULL, PRIMARY KEY ([TotpUId])); ");
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         context.Gx_etb = "N/A";
         // Must follow the CREATE TABLE, and it makes each TotpUsuaNo value unique.
         cmdBuffer=" "+(" CREATE UNIQUE NONCLUSTERED INDEX [TOTPUSUNOMBRE] ON [TotpUsuario] ([TotpUsuaNo]); ");
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         context.Gx_etb = "N/A";
         // Takes the highest TarCodigo plus one as the new code, so with codes up to 41 the row
         // gets 42. A lookup by this exact description can later find the row.
         cmdBuffer=" "+(" Declare @i int Select @i = max(TarCodigo) + 1 from TAREAS Insert Into TAREAS ([TarCodigo], [TarDescrip]) Values (@i ,'Ingreso en Gente'); ");
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKOBJEXIST;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // The new version is set only after all four statements have been issued.
         AV8CfVersion = 62;
         GXt_char1 = "VARIOS";
         GXt_char2 = "VERGEN";
         GXt_int3 = 0;
         // All four arguments are passed by reference, so ppargns may change AV8CfVersion before
         // it is returned to the caller.
         new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
         AV9CfversionPrograma = 10.73m;
         new pactversion(context ).execute( ref  AV9CfversionPrograma) ;
         cleanup();
      }

      /// <summary>
      /// Error handler for every statement above. It builds a multi-line message from the program
      /// name, error number, operation, native error text and Gx_etb, joined with carriage returns,
      /// and writes it through SdtLog with "PCnv" and 30 as the other arguments.
      /// </summary>
      protected void S111( )
      {
         returnInSub = false;
         // Gx_err is formatted with width 3 and no decimals, then trimmed, so error 5 prints as
         // "5".
         Gx_msg = AV15Pgmname+" Error "+StringUtil.Trim( StringUtil.Str( (decimal)(context.Gx_err), 3, 0))+StringUtil.Chr( 13);
         Gx_msg = Gx_msg+" - Operación: "+context.Gx_ope+StringUtil.Chr( 13);
         Gx_msg = Gx_msg+" - Error nativo: "+context.Gx_dbt+StringUtil.Chr( 13);
         Gx_msg = Gx_msg+" - Tabla: "+context.Gx_etb;
         new GeneXus.Core.genexus.common.SdtLog(context).write(Gx_msg, "PCnv", 30);
         context.Gx_eop = 2 ;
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
         cmdBuffer = "";
         ErrorHandler = new GxErrorHandler();
         GXt_char1 = "";
         GXt_char2 = "";
         Gx_msg = "";
         AV15Pgmname = "";
         // S111 uses this as the start of each error message.
         AV15Pgmname = "PCnv620";
         /* GeneXus formulas. */
         AV15Pgmname = "PCnv620";
         context.Gx_err = 0;
      }

   }

}
