/*
 * Fills in the login, password and connection string of a data store just before it connects.
 * executePrivate gets the server and credentials from leeservidor and a global settings object
 * from getglobal, both sharing this procedure's context. It then picks the database name from the
 * store's Id, compared after upper-casing, and writes the connection fields back onto the same
 * GxDataStore the caller passed in. A blank database name only adds a message to GX_msglist, and
 * the connection fields are still set.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Data.ADO;
   using GeneXus.Data.NTier;
   using GeneXus.Procedure;
   using GeneXus.Utils;
   using System.Threading;
   using GeneXus.Cryptography;
   public class beforeconnect : GXProcedure
   {
      /// <summary>
      /// Standalone entry: it builds its own context and loads the data stores, and IsMain makes
      /// cleanup close those connections at the end.
      /// </summary>
      public beforeconnect( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Used when called from another procedure: it shares the caller's context, and IsMain false
      /// leaves the connections open in cleanup.
      /// </summary>
      public beforeconnect( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( ref GxDataStore aP0_DBConnection )
      {
         // The store object is changed in place, so the caller's reference sees the new UserId,
         // password and Data fields.
         this.AV11DBConnection = aP0_DBConnection;
         initialize();
         executePrivate();
         aP0_DBConnection=this.AV11DBConnection;
      }

      public GxDataStore executeUdp( )
      {
         execute(ref aP0_DBConnection);
         return AV11DBConnection ;
      }

      public void executeSubmit( ref GxDataStore aP0_DBConnection )
      {
         beforeconnect objbeforeconnect;
         // The queued run uses a fresh instance with its own context, given this one's submit
         // configuration, so it shares no fields with the caller.
         objbeforeconnect = new beforeconnect();
         objbeforeconnect.AV11DBConnection = aP0_DBConnection;
         objbeforeconnect.context.SetSubmitInitialConfig(context);
         objbeforeconnect.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )), objbeforeconnect );
         aP0_DBConnection=this.AV11DBConnection;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((beforeconnect)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Failures are written to the event log and rethrown, so they still surface on the
            // worker thread.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         new leeservidor(context ).execute( out  AV19servidor, out  AV18usuarioBD, out  AV17contraseniaBD, out  AV13retN) ;
         new getglobal(context ).execute( out  AV15SdtGlobal) ;
         // Id is upper-cased first, so 'Default' and 'default' both take the base name from the
         // global settings. An Id matching none of the four names leaves AV9base at the empty
         // string set in initialize.
         if ( StringUtil.StrCmp(StringUtil.Upper( AV11DBConnection.Id), "DEFAULT") == 0 )
         {
            AV9base = AV15SdtGlobal.gxTpr_Base;
         }
         else if ( StringUtil.StrCmp(StringUtil.Upper( AV11DBConnection.Id), "MASTER") == 0 )
         {
            AV9base = "master";
         }
         else if ( StringUtil.StrCmp(StringUtil.Upper( AV11DBConnection.Id), "TELLAVIO_MASTER") == 0 )
         {
            AV9base = "TELLAVIO_MASTER";
         }
         else if ( StringUtil.StrCmp(StringUtil.Upper( AV11DBConnection.Id), "TELLAVIO_SIPS") == 0 )
         {
            AV9base = "TELLAVIO_SIPS";
         }
         AV11DBConnection.Connection.UserId = AV18usuarioBD;
         AV11DBConnection.Connection.UserPassword = AV17contraseniaBD;
         // Example: base 'Ventas' and server 'srv01,1433' give
         // 'Database=Ventas;Server=srv01,1433;'. The server already has ':' replaced by ',' in
         // leeservidor.
         AV11DBConnection.Connection.Data = "Database="+AV9base+";Server="+AV19servidor+";";
         AV11DBConnection.Connection.ShowPrompt = 2;
         // This check runs after the fields are set, so a blank base still reaches the connection
         // string. RTrim makes an all-spaces name count as blank.
         if ( String.IsNullOrEmpty(StringUtil.RTrim( AV9base)) )
         {
            GX_msglist.addItem("Error en rutina BeforeConnect, base en blanco para datastore: "+AV11DBConnection.Id);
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
         AV19servidor = "";
         AV18usuarioBD = "";
         AV17contraseniaBD = "";
         AV15SdtGlobal = new SdtsdtGlobal(context);
         AV9base = "";
         /*GeneXus formulas. */
         Gx_err = 0;
      }

      private short AV13retN ;
      private string AV19servidor ;
      private string AV18usuarioBD ;
      private string AV17contraseniaBD ;
      private string AV9base ;
      private GxDataStore aP0_DBConnection ;
      private GxDataStore AV11DBConnection ;
      private SdtsdtGlobal AV15SdtGlobal ;
   }

}
