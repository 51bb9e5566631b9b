/*
 * Checks whether a user database with the given name exists on the server of the MASTER data store
 * by querying sysdatabases, and reports 0 when it does and 1 when it does not. execute, executeUdp
 * and executeSubmit copy the name into AV8base and call initialize, which builds the cursor
 * provider, before executePrivate runs the query. The SQL text and the result mapping live in
 * existebd__master, which fills the buffer array that executePrivate reads. The query filters out
 * the four system databases, so asking for any of them gives 1.
 */
using GeneXus;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
namespace GeneXus.Programs {
   public class existebd : GXProcedure {
      /// <summary>
      /// Standalone constructor: builds its own context and data stores and sets IsMain, so cleanup
      /// closes the connections when the run ends.
      /// </summary>
      public existebd( )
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

      /// <summary>
      /// Constructor for calls from another procedure: shares the caller's context and leaves
      /// IsMain false, so cleanup keeps that context's connections open.
      /// </summary>
      public existebd( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( string aP0_base ,
                           out short aP1_retN )
      {
         this.AV8base = aP0_base;
         this.AV9retN = 0 ;
         initialize();
         executePrivate();
         aP1_retN=this.AV9retN;
      }

      public short executeUdp( string aP0_base )
      {
         execute(aP0_base, out aP1_retN);
         return AV9retN ;
      }

      /// <summary>
      /// Queues the run on a thread pool thread, using a new instance whose context takes this
      /// one's submit configuration, and returns without waiting for the query.
      /// </summary>
      public void executeSubmit( string aP0_base ,
                                 out short aP1_retN )
      {
         existebd objexistebd;
         objexistebd = new existebd();
         objexistebd.AV8base = aP0_base;
         objexistebd.AV9retN = 0 ;
         objexistebd.context.SetSubmitInitialConfig(context);
         objexistebd.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objexistebd);
         aP1_retN=this.AV9retN;
      }

      /// <summary>
      /// Worker callback for executeSubmit: logs any exception to the event log under "Design" and
      /// then rethrows it.
      /// </summary>
      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((existebd)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // Flag set to 1 once the cursor yields a row; it stays 0 when the name is not found.
         AV12GXLvl9 = 0;
         /* Using cursor P00042 */
         pr_master.execute(0, new Object[] {AV8base});
         // Status 101 from the provider means no row. The loop body runs at most once because it
         // breaks after the first row.
         while ( (pr_master.getStatus(0) != 101) )
         {
            A7Sysdatabas = P00042_A7Sysdatabas[0];
            AV12GXLvl9 = 1;
            AV9retN = 0 ;
            /* Exit For each command. Update data (if necessary), close cursors & exit. */
            if (true) break;
         }
         pr_master.close(0);
         // Example: for "master", or for a name with no entry, the cursor yields nothing, the flag
         // is still 0 and the result becomes 1.
         if ( AV12GXLvl9 == 0 )
         {
            AV9retN = 1 ;
         }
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
      /// Must run before executePrivate: the one-element array is registered as the output buffer
      /// of cursor 0, so each fetched row lands in P00042_A7Sysdatabas[0].
      /// </summary>
      public override void initialize( )
      {
         scmdbuf = "";
         P00042_A7Sysdatabas = new string[] {""} ;
         A7Sysdatabas = "";
         pr_master = new DataStoreProvider(context, new existebd__master(),
            new Object[][] {
                new Object[] {
               P00042_A7Sysdatabas
               }
            }
         );
         context.Gx_err = 0;
      }

      private short AV9retN ;
      private short AV12GXLvl9 ;
      private string AV8base ;
      private string scmdbuf ;
      private string A7Sysdatabas ;
      private IGxDataStore dsTELLAVIO_SIPS;
      private IGxDataStore dsTELLAVIO_MASTER;
      private IGxDataStore dsMaster;
      private IGxDataStore dsDefault;
      private IDataStoreProvider pr_master ;
      private string[] P00042_A7Sysdatabas ;
      private short aP1_retN ;
   }

   public class existebd__master : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
       };
   }

   /// <summary>
   /// Static, so the definitions are built once on first use and shared by every helper instance.
   /// </summary>
   private static CursorDef[] def;
   private void cursorDefinitions( )
   {
      if ( def == null )
      {
         Object[] prmP00042;
         prmP00042 = new Object[] {
         new ParDef("@AV8base",GXType.NVarChar,50,0)
         };
         def= new CursorDef[] {
             new CursorDef("P00042", "SELECT [name] FROM [sysdatabases] WITH (NOLOCK) WHERE ([name] = @AV8base) AND (Not [name] IN ('master','tempdb','model','msdb')) ORDER BY [name] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00042,1,GxCacheFrequency.OFF,false,true )
         };
      }
   }

   /// <summary>
   /// Copies column 1, read with a maximum of 128 characters, into the first slot of the string
   /// buffer registered in initialize; other cursor numbers are ignored.
   /// </summary>
   public void getResults( int cursor ,
                           IFieldGetter rslt ,
                           Object[] buf )
   {
      switch ( cursor )
      {
            case 0 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 128);
                  return;
      }
   }

   public override string getDataStoreName( )
   {
      return "MASTER";
   }

}

}
