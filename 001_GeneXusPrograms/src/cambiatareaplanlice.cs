/*
 * Walks every row returned by the first cursor and, for each row, runs the second cursor with that
 * row's correlative value as its only parameter. Execution needs initialize before executePrivate,
 * because initialize creates pr_default and the arrays that cursor 0 fills row by row.
 * executePrivate moves each fetched row into the A-fields and hands the correlative to S111
 * through AV9AudCorrelativo. cleanup then commits once for the whole run and closes connections
 * only when this instance owns its context.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Cryptography;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Printer;
using GeneXus.Procedure;
using GeneXus.Resources;
using GeneXus.Utils;
using GeneXus.XML;
using GeneXus.Mail;
using System.Threading;
namespace GeneXus.Programs
{
   public class cambiatareaplanlice : GXProcedure
   {
      /// <summary>
      /// Standalone entry: builds its own context and loads the data stores, and IsMain true makes
      /// cleanup close the connections afterwards.
      /// </summary>
      public cambiatareaplanlice( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = this.context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = this.context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = this.context.GetDataStore("Master");
         dsDefault = this.context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Reuses the caller's context, and IsMain false leaves its connections open for the caller.
      /// </summary>
      public cambiatareaplanlice( IGxContext context )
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

      /// <summary>
      /// Runs on a fresh instance on a thread-pool thread, so the caller returns at once. The copy
      /// takes the caller's submit configuration and is initialized before it is queued.
      /// </summary>
      public void executeSubmit( )
      {
         cambiatareaplanlice objcambiatareaplanlice;
         objcambiatareaplanlice = new cambiatareaplanlice();
         objcambiatareaplanlice.context.SetSubmitInitialConfig(context);
         objcambiatareaplanlice.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objcambiatareaplanlice);
      }

      private void executePrivateCatch( object stateInfo )
      {
         // The exception is logged and then rethrown, so it still surfaces on the worker thread.
         try
         {
            ((cambiatareaplanlice)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         /* Using cursor P00X82 */
         pr_default.execute(0);
         // Status 101 from getStatus ends the row loop. An empty result set skips the body
         // entirely and goes straight to cleanup.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A242AudDescrip = P00X82_A242AudDescrip[0];
            A98TarCodigo = P00X82_A98TarCodigo[0];
            A96AudCorrela = P00X82_A96AudCorrela[0];
            A97AudLinea = P00X82_A97AudLinea[0];
            // Only the correlative is carried into S111, which reads AV9AudCorrelativo rather than
            // the cursor buffers.
            AV9AudCorrelativo = A96AudCorrela;
            S111 ();
            if ( returnInSub )
            {
               pr_default.close(0);
               cleanup();
               if (true) return;
            }
            // Advances cursor 0; the buffers are overwritten with the next row.
            pr_default.readNext(0);
         }
         pr_default.close(0);
         cleanup();
      }

      /// <summary>
      /// Runs for one row: cursor 1 executes with the current correlative and is closed at once.
      /// "Auditori" is then marked as updated in the smart cache.
      /// </summary>
      protected void S111( )
      {
         /* 'UPDATE' Routine */
         returnInSub = false;
         /* Using cursor P00X85 */
         pr_default.execute(1, new Object[] {AV9AudCorrelativo});
         pr_default.close(1);
         dsDefault.SmartCacheProvider.SetUpdated("Auditori") ;
      }

      public override void cleanup( )
      {
         // No commit happens inside the loop, so the statements for every row are committed
         // together here at the end.
         this.context.CommitDataStores( "cambiatareaplanlice",pr_default);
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
         P00X82_A242AudDescrip = new string[] {""} ;
         P00X82_A98TarCodigo = new short[1] ;
         P00X82_A96AudCorrela = new long[1] ;
         P00X82_A97AudLinea = new short[1] ;
         A242AudDescrip = "";
         // Cursor 0 writes into the four P00X82 arrays in this order. Cursor 1 has an empty buffer
         // list because it returns no columns.
         pr_default = new DataStoreProvider(context, new cambiatareaplanlice__default(),
            new Object[][] {
                new Object[] {
               P00X82_A242AudDescrip, P00X82_A98TarCodigo, P00X82_A96AudCorrela, P00X82_A97AudLinea
               }
               , 
               new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

      private short A98TarCodigo ;
      private short A97AudLinea ;
      private long A96AudCorrela ;
      private long AV9AudCorrelativo ;
      private string scmdbuf ;
      private string A242AudDescrip ;
      private bool returnInSub ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private string[] P00X82_A242AudDescrip ;
      private short[] P00X82_A98TarCodigo ;
      private long[] P00X82_A96AudCorrela ;
      private short[] P00X82_A97AudLinea ;
   }

}
