/*
 * Produces a random identifier string and hands it back through the out parameter of execute, or
 * as the return value of executeUdp. A new GUID is formatted and its hyphens are removed. execute
 * resets the value, calls initialize and then executePrivate, which ends by calling cleanup.
 * executeSubmit instead prepares a fresh instance and queues it on the thread pool. No data store
 * is read or written, so cleanup's only real work is closing the connections of an instance that
 * created its own context.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;

namespace GeneXus.Programs {
   using System;
	public class idunico : GXProcedure
   {
      public idunico( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("Gente");
      }

      public idunico( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( out string aP0_IdUnico )
      {
         this.AV8IdUnico = "" ;
         initialize();
         executePrivate();
         aP0_IdUnico=this.AV8IdUnico;
      }

      public string executeUdp( )
      {
         this.execute(out aP0_IdUnico);
         return AV8IdUnico ;
      }

      public void executeSubmit( out string aP0_IdUnico )
      {
         idunico objidunico;
         objidunico = new idunico();
         objidunico.AV8IdUnico = "" ;
         objidunico.context.SetSubmitInitialConfig(context);
         objidunico.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objidunico);
         aP0_IdUnico=this.AV8IdUnico;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((idunico)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         AV8IdUnico = System.Guid.NewGuid( ).ToString() ;
         // Guid.ToString() gives the 36-character hyphenated form, and removing the four hyphens
         // leaves 32 hexadecimal characters: 0f8fad5b-d9cb-469f-a165-70af86626f1a becomes
         // 0f8fad5bd9cb469fa16570af86626f1a.
         AV8IdUnico = StringUtil.StringReplace( AV8IdUnico, "-", "") ;
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         // Only an instance built with the parameterless constructor owns its context, so an
         // instance sharing a caller's context leaves the connections open for that caller.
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
         AV8IdUnico = "" ;
         context.Gx_err = 0 ;
      }

      private string AV8IdUnico ;
      private string aP0_IdUnico ;
   }

}
