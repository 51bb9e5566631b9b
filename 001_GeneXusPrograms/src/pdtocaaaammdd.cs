/*
 * Turns a date into a text of year, month and day with no separators, and gives an empty text for
 * DateTime.MinValue. execute copies its ref arguments into fields, runs initialize and
 * executePrivate, then writes the fields back. executeUdp returns the text directly, and
 * executeSubmit runs a copy of the procedure on the thread pool. No cursors are opened, so cleanup
 * only closes connections, and only when the procedure owns its context.
 */
using GeneXus;
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Utils;
using GeneXus.Programs;
using GeneXus.Procedure;
using GeneXus.Http;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using GeneXus.XML;
using GeneXus.Search;
using System.Xml.Xsl;
using System.Threading;
using GeneXus.Http.Client;
using System.Drawing.Drawing2D;
using Jayrock.Json;
namespace GeneXus.Programs {
   public class pdtocaaaammdd : GXProcedure
   {
      /// <summary>
      /// This constructor creates its own context, so IsMain is true and cleanup will close that
      /// context's connections.
      /// </summary>
      public pdtocaaaammdd( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// This constructor shares the caller's context, and IsMain false stops cleanup from closing
      /// the caller's connections.
      /// </summary>
      public pdtocaaaammdd( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( ref DateTime aP0_fecha ,
                           ref String aP1_aaaammdd )
      {
         this.AV8fecha = aP0_fecha;
         this.AV9aaaammdd = aP1_aaaammdd;
         initialize();
         executePrivate();
         aP0_fecha=this.AV8fecha;
         aP1_aaaammdd=this.AV9aaaammdd;
      }

      public String executeUdp( ref DateTime aP0_fecha )
      {
         execute(ref aP0_fecha, ref aP1_aaaammdd);
         return AV9aaaammdd ;
      }

      public void executeSubmit( ref DateTime aP0_fecha ,
                                 ref String aP1_aaaammdd )
      {
         pdtocaaaammdd objpdtocaaaammdd;
         objpdtocaaaammdd = new pdtocaaaammdd();
         objpdtocaaaammdd.AV8fecha = aP0_fecha;
         objpdtocaaaammdd.AV9aaaammdd = aP1_aaaammdd;
         objpdtocaaaammdd.context.SetSubmitInitialConfig(context);
         objpdtocaaaammdd.initialize();
         // The queued copy's result does not come back through the ref arguments, which receive
         // this instance's fields instead.
         ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)), objpdtocaaaammdd);
         aP0_fecha=this.AV8fecha;
         aP1_aaaammdd=this.AV9aaaammdd;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((pdtocaaaammdd)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // The exception is logged under the source "Design" and then propagated unchanged.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         if ( (DateTime.MinValue==AV8fecha) )
         {
            AV9aaaammdd = "";
         }
         else
         {
            // Str writes the year as four characters with no decimals. Then the characters at
            // 1-based positions 4–5 and then 1–2 of the DToC text are appended. For a dd/mm/yy
            // text such as 25/12/23 on 25 Dec 2023, this gives 20231225.
            AV9aaaammdd = StringUtil.Str( (decimal)(DateTimeUtil.Year( AV8fecha)), 4, 0) + StringUtil.Substring( context.localUtil.DToC( AV8fecha, 2, "/"), 4, 2) + StringUtil.Substring( context.localUtil.DToC( AV8fecha, 2, "/"), 1, 2);
         }
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         if (IsMain)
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
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private String AV9aaaammdd ;
      private DateTime AV8fecha ;
      private DateTime aP0_fecha ;
      private String aP1_aaaammdd ;
   }

}
