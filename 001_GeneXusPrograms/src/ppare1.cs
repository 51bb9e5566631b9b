/*
 * Deletes the Parametr rows whose ParTabla and ParParamet both equal the two given strings.
 * execute copies the strings into fields, and executePrivate runs delete cursor 0 of
 * ppare1__default through pr_default. It then marks Parametr as updated in the smart cache, and
 * cleanup commits before closing connections. The ref parameters come back unchanged, since
 * nothing in the run assigns them, and no row count or status is returned.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.Types;
using GeneXus.Data.Access;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.WebControls;
using System.Xml.Serialization;
using System.Web.Services;
namespace GeneXus.Programs {
	public class ppare1 : GXProcedure
   {
      /// <summary>
      /// A standalone instance gets its own context and data stores and is marked main, so cleanup
      /// closes the connections.
      /// </summary>
      public ppare1( )
      {
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = this.context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = this.context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = this.context.GetDataStore("Master");
         dsDefault = this.context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Uses the caller's context, so cleanup still commits through it but leaves the connections
      /// open.
      /// </summary>
      public ppare1( IGxContext context )
      {
         this.context = context;
		 IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( ref string aP0_ParTabla ,
                           ref string aP1_ParParamet )
      {
         this.A202ParTabla = aP0_ParTabla;
         this.A203ParParamet = aP1_ParParamet;
         initialize();
         executePrivate();
         aP0_ParTabla=this.A202ParTabla;
         aP1_ParParamet=this.A203ParParamet;
      }

      /// <summary>
      /// The second argument is the instance field aP1_ParParamet, and the method returns
      /// A203ParParamet, which holds that field's value after the run.
      /// </summary>
      public string executeUdp( ref string aP0_ParTabla )
      {
         execute(ref aP0_ParTabla, ref aP1_ParParamet);
         return A203ParParamet ;
      }

      /// <summary>
      /// Runs the delete on a new instance on a thread-pool thread. The ref values are copied back
      /// from this instance, not from the queued one.
      /// </summary>
      public void executeSubmit( ref string aP0_ParTabla ,
                                 ref string aP1_ParParamet )
      {
         ppare1 objppare1;
         objppare1 = new ppare1();
         objppare1.A202ParTabla = aP0_ParTabla;
         objppare1.A203ParParamet = aP1_ParParamet;
         objppare1.context.SetSubmitInitialConfig(context);
         objppare1.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objppare1);
         aP0_ParTabla=this.A202ParTabla;
         aP1_ParParamet=this.A203ParParamet;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((ppare1)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         /* Using cursor P000K2 */
         pr_default.execute(0, new Object[] {A202ParTabla, A203ParParamet});
         pr_default.close(0);
         // After the delete, Parametr is marked as changed in the Default store's smart cache.
         dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
         cleanup();
      }

      public override void cleanup( )
      {  
         // The data stores are committed under the name "ppare1" before cursors and connections
         // are closed.
         context.CommitDataStores("ppare1",pr_default);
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
         // Cursor 0 gets an empty buffer list because a delete returns no rows to store.
         pr_default = new DataStoreProvider(context, new ppare1__default(),
            new Object[][] {
                new Object[] {
               }
            }
         );
         /* Execute Start event if defined. */
         context.Gx_err = 0;
      }

      private string A202ParTabla ;
      private string A203ParParamet ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private string aP0_ParTabla ;
      private string aP1_ParParamet ;
      private IDataStoreProvider pr_default ;
   }

   /// <summary>
   /// Cursor table for ppare1, in which index 0 is an UpdateCursor that issues the DELETE.
   /// </summary>
   public class ppare1__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new UpdateCursor(def[0])
         };
      }

      /// <summary>
      /// Built once on first use and then shared by all instances through the static field.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP000K2;
            prmP000K2 = new Object[] {
            new ParDef("@ParTabla",GXType.NVarChar,10,0) ,
            new ParDef("@ParParamet",GXType.NVarChar,10,0)
            };
            // The delete has no row limit, so every row matching both key columns is removed.
            def= new CursorDef[] {
                new CursorDef("P000K2", "DELETE FROM [Parametr]  WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP000K2)
             };
         }
      }

      /// <summary>
      /// Left empty because the delete cursor yields no result set.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
      }

      /// <summary>
      /// Binding is done by the base class from the two ParDef entries above.
      /// </summary>
      void IDataStoreHelper.setParameters( int cursor ,
                                           IFieldSetter stmt ,
                                           Object[] parms )
      {
         base.setParameters(cursor, stmt, parms);
      }

   }

}
