/*
 * Applies a fixed database conversion to the Default data store. It adds columns to FicCod,
 * HisLiqFu and Funciona, inserts task 28 into TAREAS and sets HLFEstFact to 'I' on every HisLiqFu
 * row. Each SQL text goes through the same cycle: build a GxCommand, set its error mask, execute
 * it and drop it. It then stores 54 as the configuration version through ppargns under
 * "VARIOS"/"VERGEN" and records program version 10.65 through pactversion. The statements carry no
 * existence checks, so they expect a schema that has not yet had this step applied.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class pcnv540 : GeneXus.Procedure.GXProcedure {
      /// <summary>
      /// Standalone constructor: it creates its own context, loads the data stores and sets IsMain,
      /// so cleanup closes these connections.
      /// </summary>
      public pcnv540( )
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
      /// Nested constructor: it reuses the caller's context, so cleanup leaves the caller's
      /// connections open.
      /// </summary>
      public pcnv540( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// The ref argument comes back as AV8CfVersion left by executePrivate. That method sets it to
      /// 54 and then passes it by ref to ppargns.
      /// </summary>
      public void execute( ref decimal aP0_CfVersion )
      {
         this.AV8CfVersion = aP0_CfVersion;
         initialize();
         executePrivate();
         aP0_CfVersion=this.AV8CfVersion;
      }

      /// <summary>
      /// The ref argument is the aP0_CfVersion field, so the incoming version is that field's
      /// value, not one supplied by a caller.
      /// </summary>
      public decimal executeUdp( )
      {
         execute(ref aP0_CfVersion);
         return AV8CfVersion ;
      }

      /// <summary>
      /// Queues the conversion on a ThreadPool thread using a new standalone instance. The ref
      /// argument is set from this instance before the queued work has run.
      /// </summary>
      public void executeSubmit( ref decimal aP0_CfVersion )
      {
         pcnv540 objpcnv540;
         objpcnv540 = new pcnv540();
         objpcnv540.AV8CfVersion = aP0_CfVersion;
         objpcnv540.context.SetSubmitInitialConfig(context);
         objpcnv540.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpcnv540);
         aP0_CfVersion=this.AV8CfVersion;
      }

      void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnv540)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // The last constructor argument is null, so these commands run without an error handler
         // routine.
         cmdBuffer="  ALTER TABLE [FicCod] ADD [FicTLId] CHAR(1) NULL, [FicImpCant] CHAR(1) NULL ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         cmdBuffer="  ALTER TABLE [HisLiqFu] ADD [HLFFecFact] DATETIME NULL, [HLFNumFact] DECIMAL(10) NULL, [HLFImpFact] MONEY NULL, [HLFImpLiqu] MONEY NULL, [HLFFecModF] DATETIME NULL, [HLFEstFact] CHAR(1) NULL, [HLFFecCier] DATETIME NULL ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         cmdBuffer="  INSERT INTO [dbo].[TAREAS] ([TarCodigo],[TarDescrip]) VALUES (28,'Gestión de facturas') ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         // This must come after the HisLiqFu ALTER that adds HLFEstFact. With no WHERE clause,
         // every row, including rows already present, becomes 'I'.
         cmdBuffer="  UPDATE HISLIQFU SET HLFEstFact = 'I'\t ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         cmdBuffer="  ALTER TABLE [Funciona] ADD [FunSModCro] SMALLINT NULL; ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK|GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt() ;
         RGZ.Drop();
         // The version is assigned only after all five statements have been issued.
         AV8CfVersion = 54;
         GXt_char1 = "VARIOS";
         GXt_char2 = "VERGEN";
         GXt_int3 = 0;
         // ppargns receives the section, key, a zero and the new version, each by ref.
         new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
         AV9CfversionPrograma = 10.65m;
         new pactversion(context ).execute( ref  AV9CfversionPrograma) ;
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
         cmdBuffer = "";
         GXt_char1 = "";
         GXt_char2 = "";
         context.Gx_err = 0;
      }

      private short GXt_int3 ;
      private decimal AV8CfVersion ;
      private decimal AV9CfversionPrograma ;
      private string cmdBuffer ;
      private string GXt_char1 ;
      private string GXt_char2 ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private decimal aP0_CfVersion ;
      private GxCommand RGZ ;
   }

}
