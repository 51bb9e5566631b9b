/*
 * Runs a fixed batch of thirteen data-store statements, numbered 0 through 12, through the default
 * provider and then commits. A caller either uses execute, which builds the provider in initialize
 * and runs the batch on the current thread, or executeSubmit, which does the same on a fresh
 * instance queued to the thread pool. executePrivate executes and closes each statement in index
 * order and, after each one, marks SipsCamp as updated in the default store's smart cache. cleanup
 * then commits the work and closes the connections only for an instance that built its own
 * context.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class pcnvsip5 : GXProcedure {
      /// <summary>
      /// Standalone entry point: it creates its own context, loads the data stores and sets IsMain,
      /// so cleanup also closes this context's connections.
      /// </summary>
      public pcnvsip5( )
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

      /// <summary>
      /// Runs inside a caller's context, and IsMain is false, so cleanup commits but leaves the
      /// shared connections open for the caller.
      /// </summary>
      public pcnvsip5( IGxContext context )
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
         // initialize must come first because it creates pr_default, which executePrivate relies
         // on.
         initialize();
         executePrivate();
      }

      public void executeSubmit( )
      {
         // The work runs on a separate instance with its own new context, seeded from this
         // context's submit configuration, so the background thread does not share the caller's
         // context.
         pcnvsip5 objpcnvsip5;
         objpcnvsip5 = new pcnvsip5();
         objpcnvsip5.context.SetSubmitInitialConfig(context);
         // The copy is initialized before queueing, so the worker thread only has to run the
         // batch.
         objpcnvsip5.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpcnvsip5);
      }

      void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnvsip5)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Any failure of the background run is written to the event log under Design before it
            // is rethrown.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // The order is fixed: each index is executed and closed before the next one starts, and
         // the SipsCamp cache mark follows every statement rather than only the last.
         pr_default.execute(0);
         pr_default.close(0);
         dsDefault.SmartCacheProvider.SetUpdated("SipsCamp") ;
         pr_default.execute(1);
         pr_default.close(1);
         dsDefault.SmartCacheProvider.SetUpdated("SipsCamp") ;
         pr_default.execute(2);
         pr_default.close(2);
         dsDefault.SmartCacheProvider.SetUpdated("SipsCamp") ;
         pr_default.execute(3);
         pr_default.close(3);
         dsDefault.SmartCacheProvider.SetUpdated("SipsCamp") ;
         pr_default.execute(4);
         pr_default.close(4);
         dsDefault.SmartCacheProvider.SetUpdated("SipsCamp") ;
         pr_default.execute(5);
         pr_default.close(5);
         dsDefault.SmartCacheProvider.SetUpdated("SipsCamp") ;
         pr_default.execute(6);
         pr_default.close(6);
         dsDefault.SmartCacheProvider.SetUpdated("SipsCamp") ;
         pr_default.execute(7);
         pr_default.close(7);
         dsDefault.SmartCacheProvider.SetUpdated("SipsCamp") ;
         pr_default.execute(8);
         pr_default.close(8);
         dsDefault.SmartCacheProvider.SetUpdated("SipsCamp") ;
         pr_default.execute(9);
         pr_default.close(9);
         dsDefault.SmartCacheProvider.SetUpdated("SipsCamp") ;
         pr_default.execute(10);
         pr_default.close(10);
         dsDefault.SmartCacheProvider.SetUpdated("SipsCamp") ;
         pr_default.execute(11);
         pr_default.close(11);
         dsDefault.SmartCacheProvider.SetUpdated("SipsCamp") ;
         pr_default.execute(12);
         pr_default.close(12);
         dsDefault.SmartCacheProvider.SetUpdated("SipsCamp") ;
         cleanup();
      }

      public override void cleanup( )
      {
         // Commits first; connections are closed only when IsMain is true, while ExitApp runs in
         // both cases.
         context.CommitDataStores( "pcnvsip5",pr_default);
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
         // Holds one empty parameter array for each statement index from 0 to 12, matching the
         // thirteen indexes that executePrivate runs.
         pr_default = new DataStoreProvider(context, new pcnvsip5__default(),
            new Object[][] {
                new Object[] {
               },
               new Object[] {
               },
               new Object[] {
               },
               new Object[] {
               },
               new Object[] {
               },
               new Object[] {
               },
               new Object[] {
               },
               new Object[] {
               },
               new Object[] {
               },
               new Object[] {
               },
               new Object[] {
               },
               new Object[] {
               },
               new Object[] {
               }
            }
         );
         // Clears the error code so the run starts from a zero status.
         context.Gx_err = 0;
      }

      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
   }

}
