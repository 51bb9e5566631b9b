/*
 * Looks up the description stored in the FunAtrib table for one FunAId. execute copies the id in,
 * and executePrivate runs cursor 0 through pr_default, keeping only the first row. The result
 * comes back as the out parameter or as the executeUdp return value. getfunadescripcion__default
 * supplies the SELECT and moves each fetched row into the two single-element buffer arrays that
 * initialize gives to the DataStoreProvider. An id of 0, or an id with no matching row, gives an
 * empty string.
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
	public class getfunadescripcion : GXProcedure
   {
      /// <summary>
      /// A standalone instance gets its own context, loads and fetches all four named data stores,
      /// and is marked main so cleanup closes the connections.
      /// </summary>
      public getfunadescripcion( )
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
      /// Shares the caller's context and its data stores, so cleanup leaves the connections open.
      /// </summary>
      public getfunadescripcion( IGxContext context )
      {
         this.context = context;
		 IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( short aP0_FunAId ,
                           out string aP1_FunADescripcion )
      {
         this.A18FunAId = aP0_FunAId;
         this.AV8FunADescripcion = "" ;
         initialize();
         executePrivate();
         aP1_FunADescripcion=this.AV8FunADescripcion;
      }

      /// <summary>
      /// Passes the instance field as the out target and returns the same description through
      /// AV8FunADescripcion.
      /// </summary>
      public string executeUdp( short aP0_FunAId )
      {
         execute(aP0_FunAId, out aP1_FunADescripcion);
         return AV8FunADescripcion ;
      }

      /// <summary>
      /// The description is read from this instance straight after queuing, so it is not the result
      /// of the background lookup.
      /// </summary>
      public void executeSubmit( short aP0_FunAId ,
                                 out string aP1_FunADescripcion )
      {
         getfunadescripcion objgetfunadescripcion;
         objgetfunadescripcion = new getfunadescripcion();
         objgetfunadescripcion.A18FunAId = aP0_FunAId;
         objgetfunadescripcion.AV8FunADescripcion = "" ;
         objgetfunadescripcion.context.SetSubmitInitialConfig(context);
         objgetfunadescripcion.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objgetfunadescripcion);
         aP1_FunADescripcion=this.AV8FunADescripcion;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((getfunadescripcion)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         AV8FunADescripcion = "";
         // Zero is treated as no id: the query is skipped and the description stays empty.
         if ( A18FunAId != 0 )
         {
            /* Using cursor P00VQ2 */
            pr_default.execute(0, new Object[] {A18FunAId});
            // When no row matched, status 101 ends the loop before anything is read. Otherwise the
            // first row's description is taken and the loop breaks, so duplicate ids yield the
            // first row in FunAId order.
            while ( (pr_default.getStatus(0) != 101) )
            {
               A258FunADescri = P00VQ2_A258FunADescri[0];
               AV8FunADescripcion = A258FunADescri;
               /* Exiting from a For First loop. */
               break;
            }
            // The cursor is closed on both the found and the not-found paths before cleanup.
            pr_default.close(0);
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

      public override void initialize( )
      {
         AV8FunADescripcion = "";
         scmdbuf = "";
         // These arrays must exist before the provider is built, because getResults writes row
         // values into them by position: index 0 gets the id and index 1 gets the description.
         P00VQ2_A18FunAId = new short[1] ;
         P00VQ2_A258FunADescri = new string[] {""} ;
         A258FunADescri = "";
         pr_default = new DataStoreProvider(context, new getfunadescripcion__default(),
            new Object[][] {
                new Object[] {
               P00VQ2_A18FunAId, P00VQ2_A258FunADescri
               }
            }
         );
         /* Execute Start event if defined. */
         context.Gx_err = 0;
      }

      private short A18FunAId ;
      private string AV8FunADescripcion ;
      private string scmdbuf ;
      private string A258FunADescri ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private short[] P00VQ2_A18FunAId ;
      private string[] P00VQ2_A258FunADescri ;
      private string aP1_FunADescripcion ;
   }

   /// <summary>
   /// Cursor table for getfunadescripcion, in which index 0 is the single-row lookup by FunAId.
   /// </summary>
   public class getfunadescripcion__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      /// <summary>
      /// Built on first use and then shared by all instances through the static field.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00VQ2;
            prmP00VQ2 = new Object[] {
            new ParDef("@FunAId",GXType.Int16,4,0)
            };
            // The query reads with NOLOCK, so it takes no shared locks and may see uncommitted
            // changes from other transactions. Caching for this cursor is off.
            def= new CursorDef[] {
                new CursorDef("P00VQ2", "SELECT [FunAId], [FunADescri] FROM [FunAtrib] WITH (NOLOCK) WHERE [FunAId] = @FunAId ORDER BY [FunAId] ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00VQ2,1, GxCacheFrequency.OFF ,false,true )
             };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Column 1 goes to the id buffer, and column 2 goes to the description buffer with
               // a read length of 50.
               case 0 :
                  ((short[]) buf[0])[0] = rslt.getShort(1);
                  ((string[]) buf[1])[0] = rslt.getString(2, 50);
                  return;
         }
      }

      /// <summary>
      /// Parameter binding is left to the base class, which works from the cursor's ParDef list.
      /// </summary>
      void IDataStoreHelper.setParameters( int cursor ,
                                           IFieldSetter stmt ,
                                           Object[] parms )
      {
         base.setParameters(cursor, stmt, parms);
      }

   }

}
