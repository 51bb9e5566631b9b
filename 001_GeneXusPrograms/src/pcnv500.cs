/*
 * Changes the CamDes column of the Campos table in the Default data store to a nullable CHAR(50).
 * It then stores 50 as the configuration version under "VARIOS"/"VERGEN" through ppargns and 10.59
 * as the program version through pactversion. execute runs these steps on the calling thread and
 * returns the version through its ref argument. executeSubmit queues a fresh instance on the
 * thread pool.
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
   public class pcnv500 : GXProcedure
   {
      public pcnv500( )
      {
         // A self-created context makes IsMain true, so cleanup closes the connections. The
         // constructor that takes a context leaves closing to its caller.
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("Gente");
      }

      public pcnv500( IGxContext context )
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
         // Whatever version the caller passes in is overwritten: after executePrivate,
         // AV8CfVersion is 50, and that value is copied back.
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

      public void executeSubmit( ref decimal aP0_CfVersion )
      {
         pcnv500 objpcnv500;
         objpcnv500 = new pcnv500();
         objpcnv500.AV8CfVersion = aP0_CfVersion;
         objpcnv500.context.SetSubmitInitialConfig(context);
         objpcnv500.initialize();
         // The queued instance runs on its own, so this call returns before the ALTER runs. The
         // value copied back comes from this instance, not from the queued one.
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objpcnv500);
         aP0_CfVersion=this.AV8CfVersion;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnv500)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Failures on the worker thread are logged under "Design" and rethrown.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // ALTER COLUMN both resizes the column to CHAR(50) and allows NULL, so existing rows are
         // kept and later inserts may omit CamDes.
         cmdBuffer="  ALTER TABLE [Campos] ALTER COLUMN [CamDes] CHAR(50) NULL ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // The configuration version is written only after the ALTER statement has run, through
         // ppargns keyed by "VARIOS", "VERGEN" and index 0.
         AV8CfVersion = 50m;
         GXt_char1 = "VARIOS";
         GXt_char2 = "VERGEN";
         GXt_int3 = 0;
         new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
         // The program version 10.59 is recorded separately through pactversion.
         AV10CfversionPrograma = 10.59m;
         new pactversion(context ).execute( ref  AV10CfversionPrograma) ;
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         // Connections are closed only when this instance owns its context.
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
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private decimal aP0_CfVersion ;
      private GxCommand RGZ ;
   }

}
