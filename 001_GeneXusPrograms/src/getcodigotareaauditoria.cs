/*
 * Looks up a task's code by its exact description and returns it as a short, or 0 when no row
 * matches. execute stores the description and calls initialize, which binds the result arrays to a
 * data-store provider. executePrivate then opens the single cursor, copies the first row's code
 * and cleans up. The helper class supplies the SQL and copies each fetched row into the arrays the
 * provider was built with, and the procedure reads them after each fetch.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   public class getcodigotareaauditoria : GXProcedure
   {
      private short AV9TarCodigo ;
      private short A98TarCodigo ;
      private string AV8TarDescripcion ;
      private string scmdbuf ;
      private string A1315TarDescrip ;
      private IDataStoreProvider pr_default ;
      private string[] P013P2_A1315TarDescrip ;
      private short[] P013P2_A98TarCodigo ;
      private GeneXus.Data.IGxDataStore dsTELLAVIO_SIPS;
      private GeneXus.Data.IGxDataStore dsTELLAVIO_MASTER;
      private GeneXus.Data.IGxDataStore dsMaster;
      private GeneXus.Data.IGxDataStore dsDefault;
      private short aP1_TarCodigo ;
      /// <summary>
      /// Standalone use builds its own context and data stores and sets IsMain, so cleanup closes
      /// the connections.
      /// </summary>
      public getcodigotareaauditoria( )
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
      /// Nested use shares the caller's context and leaves its connections open on cleanup.
      /// </summary>
      public getcodigotareaauditoria( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( string aP0_TarDescripcion ,
                           out short aP1_TarCodigo )
      {
         this.AV8TarDescripcion = aP0_TarDescripcion;
         // Reset so that a description with no matching row yields 0 rather than a value left from
         // an earlier call.
         this.AV9TarCodigo = 0 ;
         initialize();
         executePrivate();
         aP1_TarCodigo=this.AV9TarCodigo;
      }

      public short executeUdp( string aP0_TarDescripcion )
      {
         execute(aP0_TarDescripcion, out aP1_TarCodigo);
         return AV9TarCodigo ;
      }

      /// <summary>
      /// Runs the lookup on a thread-pool thread with a fresh instance whose context takes the
      /// caller's submit settings, and returns at once with this instance's AV9TarCodigo.
      /// </summary>
      public void executeSubmit( string aP0_TarDescripcion ,
                                 out short aP1_TarCodigo )
      {
         getcodigotareaauditoria objgetcodigotareaauditoria;
         objgetcodigotareaauditoria = new getcodigotareaauditoria();
         objgetcodigotareaauditoria.AV8TarDescripcion = aP0_TarDescripcion;
         objgetcodigotareaauditoria.AV9TarCodigo = 0 ;
         objgetcodigotareaauditoria.context.SetSubmitInitialConfig(context);
         objgetcodigotareaauditoria.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objgetcodigotareaauditoria);
         aP1_TarCodigo=this.AV9TarCodigo;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((getcodigotareaauditoria)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Logs the failure to the event log, then rethrows so the worker thread still sees it.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         /* Using cursor P013P2 */
         pr_default.execute(0, new Object[] {AV8TarDescripcion});
         // The unconditional break below turns this into a fetch-first: at most one row is read.
         // If the body never runs, the output keeps the 0 set in execute. For example, a
         // description stored with code 7 sets AV9TarCodigo to 7.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A1315TarDescrip = P013P2_A1315TarDescrip[0];
            A98TarCodigo = P013P2_A98TarCodigo[0];
            AV9TarCodigo = A98TarCodigo;
            /* Exiting from a For First loop. */
            if (true) break;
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
         P013P2_A1315TarDescrip = new string[] {""} ;
         P013P2_A98TarCodigo = new short[1] ;
         A1315TarDescrip = "";
         // The provider receives the result arrays for each cursor, and getResults writes into
         // these same arrays, which is why executePrivate reads element 0 after a fetch.
         pr_default = new DataStoreProvider(context, new getcodigotareaauditoria__default(),
            new Object[][] {
                new Object[] {
               P013P2_A1315TarDescrip, P013P2_A98TarCodigo
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

   }

   public class getcodigotareaauditoria__default : DataStoreHelperBase, IDataStoreHelper
   {
      /// <summary>
      /// Static, so the cursor definitions are built once and shared by all instances.
      /// </summary>
      private static CursorDef[] def;
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP013P2;
            prmP013P2 = new Object[] {
            new ParDef("@AV8TarDescripcion",GXType.NVarChar,50,0)
            };
            // TOP 1 matches the single-row read in executePrivate, and the description is bound as
            // an nvarchar parameter of length 50. WITH (NOLOCK) reads without taking shared locks.
            def = new CursorDef[] {
                new CursorDef("P013P2", "SELECT TOP 1 [TarDescrip], [TarCodigo] FROM [Tareas] WITH (NOLOCK) WHERE [TarDescrip] = @AV8TarDescripcion ORDER BY [TarDescrip] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKOBJEXIST, false, this,prmP013P2, 1,GxCacheFrequency.OFF ,false,true )
             };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Cursor 0 fills buffer 0 with the description (up to 50 characters) and buffer 1
               // with the code, in select-list order.
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 50);
                  ((short[]) buf[1])[0] = rslt.getShort(2);
                  return;
         }
      }

   }

}
