/*
 * Brings the Default database to conversion version 63 through a series of guarded SQL Server
 * statements. Each one adds a column, changes a column's type, creates a table or index, or drops
 * a table, but only when INFORMATION_SCHEMA or sys.indexes shows the change is still needed. This
 * lets the sequence run again on a database that already has some or all of it. Every statement
 * uses the same GxCommand cycle with S111 attached as its error handler, and S111 logs a message
 * built from the context's error fields. execute catches ReturnInErrorHandlerException to clean up
 * and return early. At the end, version 63 is stored through ppargns and program version 10.74
 * through pactversion.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class pcnv630 : GeneXus.Procedure.GXProcedure {
      /// <summary>
      /// Standalone constructor: it owns a new context and data stores, and IsMain makes cleanup
      /// close them.
      /// </summary>
      public pcnv630( )
      {
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Nested constructor: it shares the caller's context and leaves its connections open on
      /// cleanup.
      /// </summary>
      public pcnv630( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// The ref argument is written back on both paths. On an early return through
      /// ReturnInErrorHandlerException, cleanup is called here because executePrivate did not reach
      /// its own cleanup call.
      /// </summary>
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

      /// <summary>
      /// Passes the aP0_CfVersion field as the ref argument and returns AV8CfVersion after the run.
      /// </summary>
      public decimal executeUdp( )
      {
         execute(ref aP0_CfVersion);
         return AV8CfVersion ;
      }

      /// <summary>
      /// The ref argument is read from the new instance right after the input was copied into it,
      /// so the caller gets back its own input. The queued run's result is not returned.
      /// </summary>
      public void executeSubmit( ref decimal aP0_CfVersion )
      {
         pcnv630 objpcnv630;
         objpcnv630 = new pcnv630();
         objpcnv630.AV8CfVersion = aP0_CfVersion;
         objpcnv630.context.SetSubmitInitialConfig(context);
         objpcnv630.initialize();
         aP0_CfVersion=objpcnv630.AV8CfVersion;
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpcnv630);
      }

      /// <summary>
      /// Worker-thread entry point: any exception is logged under "Design" and then rethrown.
      /// </summary>
      void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnv630)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // Gx_etb is set to "N/A" before each statement, so the "Tabla" line of an S111 message
         // shows N/A for every command in this method.
         context.Gx_etb = "N/A";
         cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Funciona' AND COLUMN_NAME = 'FunEmailIn') BEGIN ALTER TABLE [Funciona] ADD [FunEmailIn] VARCHAR(80) NULL END; ";
         // S111 is bound as the error routine for this command and for each one below, together
         // with the context's ErrorHandlerInfo.
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         context.Gx_etb = "N/A";
         // Runs only when FunEmail exists, so a database without that column is left as it is.
         cmdBuffer="  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Funciona' AND COLUMN_NAME = 'FunEmail') BEGIN ALTER TABLE [Funciona] ALTER COLUMN [FunEmail] VARCHAR(80) NULL END; ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         context.Gx_etb = "N/A";
         // IntegTimeO is added only if Integra does not already have it, which keeps a second run
         // from failing on a duplicate column.
         cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Integra' AND COLUMN_NAME = 'IntegTimeO') BEGIN ALTER TABLE [Integra] ADD [IntegTimeO] DECIMAL(10) NULL END; ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         context.Gx_etb = "N/A";
         // The guard checks INFORMATION_SCHEMA.COLUMNS by table name only, so any existing column
         // of PerfilesAd counts as the table being present and CREATE TABLE is skipped. The key is
         // PrfClave plus PrfAdiId.
         cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'PerfilesAd') BEGIN CREATE TABLE [PerfilesAd] ([PrfClave] CHAR(20) NOT NULL, [PrfAdiId] INT NOT NULL, [PrfAdiDesc] VARCHAR(100) NULL, [PrfAdiDCom] VARCHAR(MAX) NULL, [PrfAdiModu] VARCHAR(20) NULL, [PrfAdiDSim] CHAR(1) NULL, PRIMARY KEY ( [PrfClave],[PrfAdiId] )) END; ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         context.Gx_etb = "N/A";
         // The composite primary key is FunId, FunAL and FunCarHisI.
         cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'CargosFunH') BEGIN CREATE TABLE [CargosFunH] ([FunId] INT NOT NULL, [FunAL] SMALLINT NOT NULL, [FunCarHisI] INT NOT NULL, [FunCarHisN] VARCHAR(50) NULL, [FunCarHisT] SMALLINT NULL, [FunCarHisP] VARCHAR(1000) NULL, [FunCarHisC] VARCHAR(1000) NULL, [UsuNombre] CHAR(20) NULL, [FunCarHisF] DATETIME NULL, [FunCarHisA] VARCHAR(200) NULL, [FunCarHisD] SMALLINT NULL, [FunCarHisS] VARCHAR(20) NULL, PRIMARY KEY ( [FunId],[FunAL],[FunCarHisI])) END; ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         context.Gx_etb = "N/A";
         cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'CargosFunH') BEGIN CREATE TABLE [CargosFunH] ([FunId] INT NOT NULL, [FunAL] SMALLINT NOT NULL, [FunCarHisI] INT NOT NULL, [FunCarHisN] VARCHAR(50) NULL, [FunCarHisT] SMALLINT NULL, [FunCarHisP] VARCHAR(1000) NULL, [FunCarHisC] VARCHAR(1000) NULL, [UsuNombre] CHAR(20) NULL, [FunCarHisF] DATETIME NULL, [FunCarHisA] VARCHAR(200) NULL, [FunCarHisD] SMALLINT NULL, [FunCarHisS] VARCHAR(20) NULL, PRIMARY KEY ( [FunId],[FunAL],[FunCarHisI])) END; ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         context.Gx_etb = "N/A";
         // Changes CarDesc1 to CHAR(40) only when the column is present.
         cmdBuffer="  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Cargos' AND COLUMN_NAME = 'CarDesc1') BEGIN ALTER TABLE [Cargos] ALTER COLUMN [CarDesc1] CHAR(40) NULL END; ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         context.Gx_etb = "N/A";
         // HLFTipoFac and HLFSerFact on HisLiqFu are each guarded separately, so one can be added
         // even if the other already exists.
         cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HisLiqFu' AND COLUMN_NAME = 'HLFTipoFac') BEGIN ALTER TABLE [HisLiqFu] ADD [HLFTipoFac] CHAR(1) NULL END; ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         context.Gx_etb = "N/A";
         cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HisLiqFu' AND COLUMN_NAME = 'HLFSerFact') BEGIN ALTER TABLE [HisLiqFu] ADD [HLFSerFact] CHAR(2) NULL END; ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         context.Gx_etb = "N/A";
         cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'TipLiqui' AND COLUMN_NAME = 'TLConIdSue') BEGIN ALTER TABLE [TipLiqui] ADD [TLConIdSue] SMALLINT NULL END; ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         context.Gx_etb = "N/A";
         // This has to follow the ADD of TLConIdSue above, and the outer guard skips it if that
         // column is missing. The inner check finds ITIPLIQ6 by name among non-unique,
         // non-primary-key indexes in sys.indexes without filtering on the table, so an index with
         // that name on any table also prevents creation.
         cmdBuffer="  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'TipLiqui' AND COLUMN_NAME = 'TLConIdSue') BEGIN IF ((SELECT object_id FROM sys.indexes WHERE name = 'ITIPLIQ6' and is_unique = 0 and is_primary_key = 0) IS NULL) CREATE NONCLUSTERED INDEX [ITIPLIQ6] ON [TipLiqui] ([TLConIdSue]) END; ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         context.Gx_etb = "N/A";
         cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'TipLiqui' AND COLUMN_NAME = 'TLConIdTkS') BEGIN ALTER TABLE [TipLiqui] ADD [TLConIdTkS] SMALLINT NULL END; ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         context.Gx_etb = "N/A";
         // Same pattern as the ITIPLIQ6 step: this depends on the TLConIdTkS ADD just above and
         // creates ITIPLIQ7 only if no such index is found.
         cmdBuffer="  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'TipLiqui' AND COLUMN_NAME = 'TLConIdTkS') BEGIN IF ((SELECT object_id FROM sys.indexes WHERE name = 'ITIPLIQ7' and is_unique = 0 and is_primary_key = 0) IS NULL) CREATE NONCLUSTERED INDEX [ITIPLIQ7] ON [TipLiqui] ([TLConIdTkS]) END; ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         context.Gx_etb = "N/A";
         cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'TipLiqui' AND COLUMN_NAME = 'TLRecSueRe') BEGIN ALTER TABLE [TipLiqui] ADD [TLRecSueRe] CHAR(1) NULL END; ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         context.Gx_etb = "N/A";
         // FunRetSue goes into Funciona, separately from the TipLiqui flag TLRecSueRe above.
         cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Funciona' AND COLUMN_NAME = 'FunRetSue') BEGIN ALTER TABLE [Funciona] ADD [FunRetSue] CHAR(1) NULL END; ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         context.Gx_etb = "N/A";
         // Drops the whole ActosMedic table, data included, but only when its ActMedId column is
         // present. A missing table is skipped.
         cmdBuffer="  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'ActosMedic' AND COLUMN_NAME = 'ActMedId') BEGIN DROP TABLE [ActosMedic] END; ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         // This is reached only after every statement has returned. If the run ends through
         // ReturnInErrorHandlerException, AV8CfVersion keeps the value the caller passed.
         AV8CfVersion = 63;
         GXt_char1 = "VARIOS";
         GXt_char2 = "VERGEN";
         GXt_int3 = 0;
         // ppargns receives "VARIOS", "VERGEN", a zero and the new version, all by ref.
         new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
         AV9CfversionPrograma = 10.74m;
         new pactversion(context ).execute( ref  AV9CfversionPrograma) ;
         cleanup();
      }

      /// <summary>
      /// Example: with Gx_err 5, Str gives "  5" at width 3 and Trim reduces it to "5", so the
      /// first line reads "PCnv630 Error 5" followed by Chr(13). The operation, native error
      /// (Gx_dbt) and table lines follow, and the whole text is written through SdtLog with "PCnv"
      /// and 30.
      /// </summary>
      protected void S111( )
      {
         /* 'FILEMESSAGE' Routine */
         returnInSub = false;
         Gx_msg = AV15Pgmname + " Error " + StringUtil.Trim( StringUtil.Str( (decimal)(context.Gx_err), 3, 0)) + StringUtil.Chr( (short)(13));
         Gx_msg = Gx_msg + " - Operación: " + context.Gx_ope + StringUtil.Chr( (short)(13));
         Gx_msg = Gx_msg + " - Error nativo: " + context.Gx_dbt + StringUtil.Chr( (short)(13));
         Gx_msg = Gx_msg + " - Tabla: " + context.Gx_etb;
         new GeneXus.Core.genexus.common.SdtLog(context).write( Gx_msg, "PCnv", 30) ;
         context.Gx_eop = (short)(2);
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
      /// Resets the working strings and the ErrorHandler field, and fixes AV15Pgmname to "PCnv630",
      /// which is the prefix of every S111 message.
      /// </summary>
      public override void initialize( )
      {
         cmdBuffer = "";
         ErrorHandler = new GxErrorHandler();
         GXt_char1 = "";
         GXt_char2 = "";
         Gx_msg = "";
         AV15Pgmname = "";
         /* GeneXus formulas. */
         AV15Pgmname = "PCnv630";
         /* GeneXus formulas. */
         AV15Pgmname = "PCnv630";
         // Clearing Gx_err keeps a stale code out of the first S111 message.
         context.Gx_err = 0;
      }

      private short GXt_int3 ;
      private decimal AV8CfVersion ;
      private decimal AV9CfversionPrograma ;
      private string cmdBuffer ;
      private string GXt_char1 ;
      private string GXt_char2 ;
      private string Gx_msg ;
      /// <summary>
      /// Holds the program name that S111 puts at the start of each log message.
      /// </summary>
      private string AV15Pgmname ;
      private bool returnInSub ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      /// <summary>
      /// Serves only as executeUdp's ref target, so it holds whatever version was last stored
      /// there.
      /// </summary>
      private decimal aP0_CfVersion ;
      private GxCommand RGZ ;
      private GxErrorHandler ErrorHandler ;
   }

}
