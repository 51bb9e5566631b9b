/*
 * Creates the DetCal and LiquidDC tables in the Default data store, plus three nonclustered
 * indexes on DetCal. It then stores 2 as the web version under "VARIOS"/"VERGENWEB" through
 * ppargns. No program version is recorded. execute runs these steps on the calling thread and
 * returns the version through its ref argument. executeSubmit queues a fresh instance on the
 * thread pool. Each statement is built in the shared RGZ field, executed and dropped before the
 * next.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Programs;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   public class pcnvw002 : GXProcedure
   {
      public pcnvw002( )
      {
         // A self-created context makes IsMain true, so cleanup closes the connections. A context
         // passed in by the caller is left open.
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("Gente");
      }

      public pcnvw002( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( ref decimal aP0_VersionWEB )
      {
         // The caller's value is replaced: after executePrivate, AV8VersionWEB is 2, and that
         // value is copied back.
         this.AV8VersionWEB = aP0_VersionWEB;
         initialize();
         executePrivate();
         aP0_VersionWEB=this.AV8VersionWEB;
      }

      public decimal executeUdp( )
      {
         execute(ref aP0_VersionWEB);
         return AV8VersionWEB ;
      }

      public void executeSubmit( ref decimal aP0_VersionWEB )
      {
         pcnvw002 objpcnvw002;
         objpcnvw002 = new pcnvw002();
         objpcnvw002.AV8VersionWEB = aP0_VersionWEB;
         objpcnvw002.context.SetSubmitInitialConfig(context);
         objpcnvw002.initialize();
         // The DDL runs later on a separate instance. The value copied back is this instance's
         // AV8VersionWEB, not the queued run's result.
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objpcnvw002);
         aP0_VersionWEB=this.AV8VersionWEB;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnvw002)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Worker-thread failures are logged under "Design" and rethrown.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // DetCal's primary key spans five columns (FunId, HCorLiq, HCorLin, DCTipo, DCLin), so
         // two rows may share any four of them. Most detail columns allow NULL. DCMovFunAL and the
         // key columns do not.
         cmdBuffer="  CREATE TABLE [DetCal] (FunId INT NOT NULL, [HCorLiq] INT NOT NULL,[HCorLin] SMALLINT NOT NULL,[DCTipo] CHAR(1) NOT NULL,[DCLin] SMALLINT NOT NULL,[DCOpe] CHAR(1) NULL,[DCApar] CHAR(1) NULL,[DCUsar] CHAR(3) NULL,[DCNro] SMALLINT NULL,[DCAnio] CHAR(1) NULL,[BasId] SMALLINT NULL,[DCCargo] CHAR(1) NULL,[DCMult] DECIMAL(10,4) NULL,[DCDiv] SMALLINT NULL,[DCCCosto] CHAR(1) NULL,[DCCPar] CHAR(1) NULL,[DCImpLinea] DECIMAL(14,5) NULL,[DCImpParci] DECIMAL(14,5) NULL,[DCObservac] CHAR(170) NULL,[DCAporId] SMALLINT NULL,[DCConId] SMALLINT NULL,[DCRefAux] CHAR(1) NULL,[DCIniAguin] DATETIME NULL,[DCFinAguin] DATETIME NULL,[DCMovFunAL] SMALLINT NOT NULL,PRIMARY KEY (FunId,[HCorLiq],[HCorLin],DCTipo,[DCLin] )) ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // The three index statements need the table created above, so they must follow it. Each
         // one indexes a single nullable column: BasId, DCAporId or DCConId.
         cmdBuffer="  CREATE NONCLUSTERED INDEX [IDETCAL1] ON [DetCal] ([BasId]) ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  CREATE NONCLUSTERED INDEX [IDETCAL2] ON [DetCal] ([DCAporId]) ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  CREATE NONCLUSTERED INDEX [IDETCAL3] ON [DetCal] ([DCConId]) ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // In LiquidDC every column is NOT NULL, and the key is LId, DCTipo and DCLin. An insert
         // must therefore supply all seven values, including LDCObserva, since no defaults are
         // declared.
         cmdBuffer="  CREATE TABLE [LiquidDC] ([LId] INT NOT NULL,[DCTipo] CHAR(1) NOT NULL,[DCLin] SMALLINT NOT NULL,[LDCImpLine] DECIMAL(14,5) NOT NULL,[LDCImpParc] DECIMAL(14,5) NOT NULL,[LDCMovFunA] SMALLINT NOT NULL, LDCObserva CHAR(70) NOT NULL, PRIMARY KEY ( [LId],[DCTipo],[DCLin] )) ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // The version is set only after all the DDL above has been issued.
         AV8VersionWEB = 2m;
         GXt_char1 = "VARIOS";
         GXt_char2 = "VERGENWEB";
         GXt_int3 = 0;
         // Uses parameter "VERGENWEB" instead of "VERGEN", so this web version is stored
         // separately from the configuration version.
         new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8VersionWEB) ;
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         // Only an instance that created its own context closes the connections.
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
         GXt_char1 = "";
         GXt_char2 = "";
         context.Gx_err = 0;
      }

      private short GXt_int3 ;
      private decimal AV8VersionWEB ;
      private string cmdBuffer ;
      private string GXt_char1 ;
      private string GXt_char2 ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private decimal aP0_VersionWEB ;
      private GxCommand RGZ ;
   }

}
