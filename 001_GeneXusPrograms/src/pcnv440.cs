/*
 * Adds five columns to the Marcas table in the Default data store and copies four existing hour
 * values into them. It then stores 44 as the configuration version through ppargns and 10.53 as
 * the program version through pactversion. execute runs these steps on the calling thread and
 * returns the new version through its ref argument. executeSubmit queues a separate instance on
 * the thread pool. Each SQL step builds a GxCommand on dsDefault in the shared RGZ field, runs it
 * and drops it before the next step begins.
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
   public class pcnv440 : GXProcedure
   {
      public pcnv440( )
      {
         // This constructor creates its own context and loads the data stores, so it sets IsMain
         // to true and cleanup closes the connections. The IGxContext overload shares the caller's
         // context and leaves them open.
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("Gente");
      }

      public pcnv440( IGxContext context )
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
         // The ref value is copied in, and initialize clears the work fields. After executePrivate
         // finishes, AV8CfVersion holds 44, so the caller's variable leaves as 44 whatever it held
         // before.
         this.AV8CfVersion = aP0_CfVersion;
         initialize();
         executePrivate();
         aP0_CfVersion=this.AV8CfVersion;
      }

      public decimal executeUdp( )
      {
         // Passes the aP0_CfVersion field as input and returns the version that execute leaves in
         // AV8CfVersion.
         execute(ref aP0_CfVersion);
         return AV8CfVersion ;
      }

      public void executeSubmit( ref decimal aP0_CfVersion )
      {
         pcnv440 objpcnv440;
         objpcnv440 = new pcnv440();
         objpcnv440.AV8CfVersion = aP0_CfVersion;
         objpcnv440.context.SetSubmitInitialConfig(context);
         objpcnv440.initialize();
         // The migration runs on a new instance with its own context, and this method returns
         // without waiting for it. The value copied back below is therefore this instance's
         // unchanged AV8CfVersion, not the result of the queued run.
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objpcnv440);
         aP0_CfVersion=this.AV8CfVersion;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnv440)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // The exception is written to the event log under "Design" and then rethrown, so the
            // failure still reaches the thread pool.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // Adding NOT NULL columns to a table that already has rows needs a default, so existing
         // rows receive 0 in the four SMALLMONEY columns and '' in MarObs2. Each constraint is
         // named so the statements that follow can drop it by name.
         cmdBuffer="  ALTER TABLE [Marcas] ADD [MarHIng1Im] SMALLMONEY NOT NULL CONSTRAINT MarHIng1ImMarcas_DEFAULT DEFAULT Convert(INT,0), [MarHSal1Im] SMALLMONEY NOT NULL CONSTRAINT MarHSal1ImMarcas_DEFAULT DEFAULT Convert(INT,0), [MarHIng2Im] SMALLMONEY NOT NULL CONSTRAINT MarHIng2ImMarcas_DEFAULT DEFAULT Convert(INT,0), [MarHSal2Im] SMALLMONEY NOT NULL CONSTRAINT MarHSal2ImMarcas_DEFAULT DEFAULT Convert(INT,0), [MarObs2] CHAR(50) NOT NULL CONSTRAINT MarObs2Marcas_DEFAULT DEFAULT '' ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         // Drop releases the command before RGZ is reassigned to the next statement.
         RGZ.Drop();
         // The five DROP CONSTRAINT steps depend on the names created by the ALTER above, so they
         // must run after it. Once they finish, the new columns keep NOT NULL but have no default.
         cmdBuffer="  ALTER TABLE [Marcas] DROP CONSTRAINT MarHIng1ImMarcas_DEFAULT ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  ALTER TABLE [Marcas] DROP CONSTRAINT MarHSal1ImMarcas_DEFAULT ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  ALTER TABLE [Marcas] DROP CONSTRAINT MarHIng2ImMarcas_DEFAULT ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  ALTER TABLE [Marcas] DROP CONSTRAINT MarHSal2ImMarcas_DEFAULT ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  ALTER TABLE [Marcas] DROP CONSTRAINT MarObs2Marcas_DEFAULT ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // Fills the new columns from their existing counterparts, so this must follow the ADD.
         // MarObs2 has no counterpart and keeps the '' it received when it was added.
         cmdBuffer="  UPDATE MARCAS SET MarHIng1Im = MarHIng1, MarHIng2Im = MarHIng2, MarHSal1Im = MarHSal1, MarHSal2Im = MarHSal2 ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // The version is passed by ref to ppargns with table "VARIOS", parameter "VERGEN" and
         // index 0. The same value then flows back to the caller through execute.
         AV8CfVersion = 44m;
         GXt_char1 = "VARIOS";
         GXt_char2 = "VERGEN";
         GXt_int3 = 0;
         new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
         // The program version 10.53 is passed separately from the configuration version 44.
         AV10CfversionPrograma = 10.53m;
         new pactversion(context ).execute( ref  AV10CfversionPrograma) ;
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         // Connections are closed only by an instance that created its own context, so a caller
         // that passed its context keeps its connections.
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
      private decimal AV8CfVersion ;
      private decimal AV10CfversionPrograma ;
      private string cmdBuffer ;
      private string GXt_char1 ;
      private string GXt_char2 ;
      /// <summary>
      /// Only dsDefault is used by the statements in this class. The other three stores are fetched
      /// by name in both constructors.
      /// </summary>
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private decimal aP0_CfVersion ;
      private GxCommand RGZ ;
   }

}
