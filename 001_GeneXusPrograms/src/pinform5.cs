/*
 * Computes an InfCarId value by counting up from 1 alongside the Informe5 rows, which are read in
 * ascending InfCarId order, and stops at the first gap; the result comes back through an out
 * parameter. Callers run execute or executeUdp synchronously, or executeSubmit to run a separate
 * instance on the thread pool. Each path calls initialize before executePrivate. initialize builds
 * the result buffers and the DataStoreProvider, and getResults in pinform5__default fills those
 * buffers row by row; executePrivate ends by calling cleanup.
 */
using GeneXus.Data.Cursor;
using GeneXus.Utils;
using System;
using GeneXus;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Programs;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs
{
   public class pinform5 : GXProcedure
   {
      /// <summary>
      /// Standalone entry: builds its own context, loads the data stores and sets IsMain, so
      /// cleanup closes the connections this run opened.
      /// </summary>
      public pinform5( )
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
      /// Nested entry: reuses the caller's context, so IsMain is false and cleanup leaves the
      /// shared connections open.
      /// </summary>
      public pinform5( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( out short aP0_InfCarId )
      {
         this.AV8InfCarId = 0 ;
         initialize();
         executePrivate();
         aP0_InfCarId=this.AV8InfCarId;
      }

      /// <summary>
      /// Passes the aP0_InfCarId field as the out target and returns AV8InfCarId, which holds the
      /// same value once execute returns.
      /// </summary>
      public short executeUdp( )
      {
         execute(out aP0_InfCarId);
         return AV8InfCarId ;
      }

      /// <summary>
      /// Builds a fresh standalone instance, copies the submit configuration from this context,
      /// initializes it and queues it on a thread pool thread, returning without waiting for it.
      /// </summary>
      public void executeSubmit( out short aP0_InfCarId )
      {
         pinform5 objpinform5;
         objpinform5 = new pinform5();
         objpinform5.AV8InfCarId = 0 ;
         objpinform5.context.SetSubmitInitialConfig(context);
         objpinform5.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objpinform5);
         aP0_InfCarId=this.AV8InfCarId;
      }

      /// <summary>
      /// Thread pool callback: writes any exception to the event log and then rethrows it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pinform5)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         // The counter starts at 1, so an empty Informe5 table gives the result 1.
         AV8InfCarId = 1;
         /* Using cursor P004P2 */
         pr_default.execute(0);
         // Loops until the cursor reports status 101. Each row whose InfCarId is not above the
         // counter advances the counter by one. Ids 1, 2, 3 give 4, and ids 1, 3 stop at the row
         // with id 3, giving 2. A duplicate id or an id below 1 also advances the counter.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A1045InfCarDes = P004P2_A1045InfCarDes[0];
            A183InfCarId = P004P2_A183InfCarId[0];
            // A row id larger than the counter means no row read so far holds the counter's value,
            // so reading stops here.
            if ( ( AV8InfCarId < A183InfCarId ) )
            {
               /* Exit For each command. Update data (if necessary), close cursors & exit. */
               if (true) break;
            }
            AV8InfCarId = (short)(AV8InfCarId+1);
            pr_default.readNext(0);
         }
         pr_default.close(0);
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
         scmdbuf = "";
         P004P2_A1045InfCarDes = new string[] {""} ;
         P004P2_A183InfCarId = new short[1] ;
         A1045InfCarDes = "";
         // The one-element buffers must be listed in the order getResults writes them: description
         // first, id second.
         pr_default = new DataStoreProvider(context, new pinform5__default(),
            new Object[][] {
                new Object[] {
                P004P2_A1045InfCarDes, P004P2_A183InfCarId
                }
            }
         );
         context.Gx_err = 0;
      }

      private String scmdbuf ;
      private short A183InfCarId ;
      private short AV8InfCarId ;
      private String A1045InfCarDes ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private short aP0_InfCarId ;
      private IDataStoreProvider pr_default ;
      private String[] P004P2_A1045InfCarDes ;
      private short[] P004P2_A183InfCarId ;
   }

   /// <summary>
   /// Supplies the single read cursor over Informe5, which executePrivate uses as cursor 0.
   /// </summary>
   public class pinform5__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
       };
   }

   private static CursorDef[] def;
   /// <summary>
   /// Builds the static def array only on first use, so every later call and instance reuses the
   /// same definitions.
   /// </summary>
   private void cursorDefinitions( )
   {
      if ( def == null )
      {
         Object[] prmP004P2;
         prmP004P2 = new Object[] {
         } ;
         def= new CursorDef[] {
             new CursorDef("P004P2", "SELECT [InfCarDes], [InfCarId] FROM [Informe5] WITH (NOLOCK) ORDER BY [InfCarId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this, prmP004P2,100, GxCacheFrequency.OFF ,false,false )
         };
      }
   }

   public void getResults( int cursor ,
                           IFieldGetter rslt ,
                           Object[] buf )
   {
      switch ( cursor )
      {
            // Column 1 is read as text of up to 60 characters into the description buffer, and
            // column 2 as a short into the id buffer.
            case 0 :
               ((String[]) buf[0])[0] = rslt.getString(1, 60);
               ((short[]) buf[1])[0] = rslt.getShort(2);
               break;
      }
   }

}

}
