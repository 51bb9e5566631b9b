/*
 * Deletes every Parametr row whose ParTabla equals the given value, marks the Parametr table as
 * updated in the Default store's smart cache, and commits. executePrivate runs the delete and then
 * calls cleanup, which commits before closing. If no row matches, nothing is deleted but the
 * commit still runs.
 */
using System;
using GeneXus.Data;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class ppare2 : GeneXus.Procedure.GXProcedure
   {
      private string A202ParTabla ;
      private GeneXus.Data.IGxDataStore dsTELLAVIO_SIPS ;
      private GeneXus.Data.IGxDataStore dsTELLAVIO_MASTER ;
      private GeneXus.Data.IGxDataStore dsMaster ;
      private GeneXus.Data.IGxDataStore dsDefault ;
      private GeneXus.Data.NTier.IDataStoreProvider pr_default ;
      /// <summary>
      /// Standalone entry with its own context; IsMain true makes cleanup close the connections.
      /// </summary>
      public ppare2( )
      {
         context = new GeneXus.Application.GxContext( );
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS") ;
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER") ;
         dsMaster = context.GetDataStore("Master") ;
         dsDefault = context.GetDataStore("Default") ;
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Shares the caller's context and connections; IsMain false leaves them open after cleanup.
      /// </summary>
      public ppare2( GeneXus.Application.IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS") ;
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER") ;
         dsMaster = context.GetDataStore("Master") ;
         dsDefault = context.GetDataStore("Default") ;
      }

      /// <summary>
      /// The parameter is never changed, so it returns to the caller as passed.
      /// </summary>
      public void execute( ref string aP0_ParTabla )
      {
         this.A202ParTabla = aP0_ParTabla;
         initialize();
         executePrivate();
         aP0_ParTabla=this.A202ParTabla;
      }

      /// <summary>
      /// Returns the ParTabla value it was given, after the delete has run.
      /// </summary>
      public string executeUdp( string aP0_ParTabla )
      {
         execute(ref aP0_ParTabla);
         return A202ParTabla ;
      }

      public void executeSubmit( ref string aP0_ParTabla )
      {
         ppare2 objppare2;
         objppare2 = new ppare2();
         objppare2.A202ParTabla = aP0_ParTabla;
         objppare2.context.SetSubmitInitialConfig(context);
         objppare2.initialize();
         // The delete runs later on a thread-pool thread against a fresh instance. This call
         // returns at once with its own field as the ref result.
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objppare2);
         aP0_ParTabla=this.A202ParTabla;
      }

      /// <summary>
      /// Writes a failed background run to the event log and rethrows the exception.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((ppare2)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw  ;
         }
      }

      private void executePrivate( )
      {
         /* Using cursor P000L2 */
         pr_default.execute(0, new Object[] {A202ParTabla});
         // The delete cursor returns no rows, so it is closed right after it runs.
         pr_default.close(0);
         dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
         cleanup();
      }

      public override void cleanup( )
      {
         // Every run commits here, before the cursors and connections are closed, with no flag to
         // skip the commit.
         context.CommitDataStores("ppare2",pr_default);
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
         // One provider for the Default store, with an empty buffer list because its only cursor
         // is a delete.
         pr_default = new GeneXus.Data.NTier.DataStoreProvider(context, new ppare2__default(),
            new Object[][] {
                new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

   }

   /// <summary>
   /// Defines a single delete cursor at index 0, matching pr_default.execute(0, ...).
   /// </summary>
   public class ppare2__default : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
   {
      private static GeneXus.Data.NTier.ADO.CursorDef[] def;

      public GeneXus.Data.NTier.ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new GeneXus.Data.NTier.ADO.Cursor[] {new GeneXus.Data.NTier.ADO.UpdateCursor(def[0])
         };
      }

      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP000L2;
            // The single Char 10 parameter receives A202ParTabla.
            prmP000L2 = new Object[] {
            new GeneXus.Data.ADO.ParDef("@ParTabla",GeneXus.Data.GXType.Char,10,0)
            } ;
            def= new GeneXus.Data.NTier.ADO.CursorDef[] {
                new GeneXus.Data.NTier.ADO.CursorDef("P000L2", "DELETE FROM [Parametr]  WHERE [ParTabla] = @ParTabla", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP000L2)
            };
         }
      }

      public void getResults( int cursor ,
                              GeneXus.Data.NTier.IFieldGetter rslt ,
                              Object[] buf )
      {
      }

   }

}
