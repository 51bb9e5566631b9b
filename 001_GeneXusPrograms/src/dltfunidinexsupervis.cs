/*
 * Runs through every row of cursor 0. For each row whose FunId finds no row in cursor 1, it runs
 * cursor 2 with that FunId and SaGHId and marks the Supervis cache as changed. execute runs
 * initialize and then the loop on the caller's thread, while executeSubmit runs them on a thread
 * pool worker through a new instance. initialize must come first because it creates pr_default and
 * the row buffers the cursors fill. cleanup commits the data stores once at the end, and it closes
 * connections only when the instance owns its context.
 */
using GeneXus;
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class dltfunidinexsupervis : GXProcedure
   {
      /// <summary>
      /// Used standalone, the instance builds and owns its own context, so IsMain lets cleanup
      /// close its connections.
      /// </summary>
      public dltfunidinexsupervis( )
      {
         context = new GxContext();
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Shares the caller's context, and IsMain false keeps cleanup from closing connections the
      /// caller still holds.
      /// </summary>
      public dltfunidinexsupervis( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( )
      {
         initialize();
         executePrivate();
      }

      public void executeSubmit( )
      {
         dltfunidinexsupervis objdltfunidinexsupervis;
         // The queued work runs on a separate instance, whose context takes its submit settings
         // from this one.
         objdltfunidinexsupervis = new dltfunidinexsupervis();
         objdltfunidinexsupervis.context.SetSubmitInitialConfig(context);
         objdltfunidinexsupervis.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objdltfunidinexsupervis);
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((dltfunidinexsupervis)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Logs the failure under "Design" before rethrowing, because the worker thread has no
            // caller to report to.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         /* Using cursor P00Y12 */
         pr_default.execute(0);
         while ( (pr_default.getStatus(0) != 101) )
         {
            A36FunId = P00Y12_A36FunId[0];
            A216SaGHId = P00Y12_A216SaGHId[0];
            AV9existe = false;
            // Copies FunId before cursor 1 can overwrite A36FunId, so the lookup parameter keeps
            // the outer row's value.
            AV8FunIdSupervis = A36FunId;
            /* Using cursor P00Y13 */
            pr_default.execute(1, new Object[] {AV8FunIdSupervis});
            while ( (pr_default.getStatus(1) != 101) )
            {
               A36FunId = P00Y13_A36FunId[0];
               // Finding a first row is enough to skip cursor 2, so the loop stops right away.
               AV9existe = true;
               /* Exiting from a For First loop. */
               if (true) break;
            }
            pr_default.close(1);
            // With no match, the assignment inside the inner loop never ran, so A36FunId still
            // holds the outer value; for example, an outer FunId of 7 with no match passes 7 and
            // its SaGHId to cursor 2.
            if ( ! AV9existe )
            {
               /* Using cursor P00Y14 */
               pr_default.execute(2, new Object[] {A36FunId, A216SaGHId});
               pr_default.close(2);
               // Marks cached data under "Supervis" as changed after cursor 2 runs.
               dsDefault.SmartCacheProvider.SetUpdated("Supervis") ;
            }
            pr_default.readNext(0);
         }
         pr_default.close(0);
         this.cleanup();
      }

      public override void cleanup( )
      {
         // All the writes done in the loop are committed here together, after the outer cursor is
         // closed.
         context.CommitDataStores("dltfunidinexsupervis",pr_default);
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
         scmdbuf = "";
         P00Y12_A36FunId = new int[1] ;
         P00Y12_A216SaGHId = new string[] {""} ;
         A216SaGHId = "";
         P00Y13_A36FunId = new int[1] ;
         // Buffers are given in cursor order: cursor 0 fills FunId and SaGHId, cursor 1 fills
         // FunId, and cursor 2 returns nothing.
         pr_default = new DataStoreProvider(context, new dltfunidinexsupervis__default(),
            new Object[][] {
                new Object[] {
               P00Y12_A36FunId, P00Y12_A216SaGHId
               }
               , new Object[] {
               P00Y13_A36FunId
               }
               , new Object[] {
               }
            }
         );
         // Clears the context's error code before the run starts.
         context.Gx_err = 0;
      }

      private int A36FunId ;
      private int AV8FunIdSupervis ;
      private string scmdbuf ;
      private string A216SaGHId ;
      private bool AV9existe ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private int[] P00Y12_A36FunId ;
      private string[] P00Y12_A216SaGHId ;
      private int[] P00Y13_A36FunId ;
   }

}
