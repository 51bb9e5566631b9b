/*
 * Applies a schema change to the Default data store and then records the new versions.
 * executePrivate runs four SQL statements in order: it adds the nullable RubCCId column to Rubros,
 * indexes it, links it by foreign key to CCId of Centroco, and adds the nullable ConRubId column
 * to Concept. It then sets the configuration version to 47, saves it through ppargns under
 * "VARIOS" and "VERGEN", and passes program version 10.56 to pactversion. The caller gets 47 back
 * through its ref argument.
 */
using GeneXus;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
namespace GeneXus.Programs {
   public class pcnv470 : GXProcedure {
      public pcnv470( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public pcnv470( IGxContext context )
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
         executePrivate();
         aP0_CfVersion=this.AV8CfVersion;
      }

      public decimal executeUdp( )
      {
         execute(ref aP0_CfVersion);
         return AV8CfVersion ;
      }

      /// <summary>
      /// Queues the conversion on a thread pool thread with a new instance and returns without
      /// waiting for the statements to finish.
      /// </summary>
      public void executeSubmit( ref decimal aP0_CfVersion )
      {
         pcnv470 objpcnv470;
         objpcnv470 = new pcnv470();
         objpcnv470.AV8CfVersion = aP0_CfVersion;
         objpcnv470.context.SetSubmitInitialConfig(context);
         objpcnv470.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpcnv470);
         aP0_CfVersion=this.AV8CfVersion;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((pcnv470)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // The column must be added before the index and the foreign key below refer to it, so the
         // order of these statements matters.
         cmdBuffer="  ALTER TABLE [Rubros] ADD [RubCCId] CHAR(12) NULL ";
         /* Execute SQL Statement */
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db,cmdBuffer,dsDefault,0,true,false,null);
         // Each command is built on the Default data store's connection, run once and dropped
         // before the next one is created in the same field.
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  CREATE NONCLUSTERED INDEX [IRUBROS1] ON [Rubros] ([RubCCId]) ";
         /* Execute SQL Statement */
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db,cmdBuffer,dsDefault,0,true,false,null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // Requires a CCId column in Centroco; this constraint is created separately from the
         // index above.
         cmdBuffer="  ALTER TABLE [Rubros] ADD CONSTRAINT [IRUBROS1] FOREIGN KEY ( [RubCCId] ) REFERENCES [Centroco]([CCId]) ";
         /* Execute SQL Statement */
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db,cmdBuffer,dsDefault,0,true,false,null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer="  ALTER TABLE [Concept] ADD [ConRubId] CHAR(20) NULL ";
         /* Execute SQL Statement */
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db,cmdBuffer,dsDefault,0,true,false,null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // Version 47 is written back through the ref argument, after ppargns receives it together
         // with the two keys and a zero.
         AV8CfVersion = 47;
         GXt_char1 = "VARIOS";
         GXt_char2 = "VERGEN";
         GXt_int3 = 0;
         new ppargns(context ).execute(  ref  GXt_char1,  ref  GXt_char2,  ref  GXt_int3,  ref  AV8CfVersion) ;
         // Program version as a decimal with two fractional digits.
         AV10CfversionPrograma = 010.56m;
         /* Actualizo la versión del programa */
         new pactversion(context ).execute( ref  AV10CfversionPrograma) ;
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
      /// No cursor provider here; the SQL commands are created inside executePrivate.
      /// </summary>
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
      private IGxDataStore dsTELLAVIO_SIPS;
      private IGxDataStore dsTELLAVIO_MASTER;
      private IGxDataStore dsMaster;
      private IGxDataStore dsDefault;
      private decimal aP0_CfVersion ;
      private GeneXus.Data.ADO.GxCommand RGZ ;
   }

}
