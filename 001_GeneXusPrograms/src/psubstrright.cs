/*
 * Returns the last cant characters of a string, trimmed at both ends, by computing a 1-based start
 * position and cutting from there. When cant exceeds the length, the input is returned as given,
 * without trimming. The procedure reads no data, so its context matters only for cleanup.
 */
using System ;
using System.Web ;
using System.Web.SessionState ;
using System.Xml.Serialization ;
using System.Threading ;
using GeneXus.Application ;
using GeneXus.Cache ;
using GeneXus.Data ;
using GeneXus.Data.ADO ;
using GeneXus.Data.NTier ;
using GeneXus.Data.NTier.ADO ;
using GeneXus.Diagnostics ;
using GeneXus.Distributed ;
using GeneXus.HTTP ;
using GeneXus.HTTP.Client ;
using GeneXus.Http.Server ;
using GeneXus.Management ;
using GeneXus.Metadata ;
using GeneXus.Mime.ContentTypes ;
using GeneXus.Mime ;
using GeneXus.Resources ;
using GeneXus.Procedure ;
using GeneXus.Search ;
using GeneXus.Security ;
using GeneXus.Services ;
using GeneXus.Storage ;
using GeneXus.Utils ;
using GeneXus.Xml ;
using GeneXus.XML ;
using GeneXus.Web.Security ;
using GeneXus.WebControls ;
using GeneXus.Web.Security ;
using System.Data.SqlClient ;
namespace GeneXus.Programs {
   public class psubstrright : GXProcedure
   {
      public psubstrright( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Shares the caller's context. Setting IsMain to false means cleanup leaves the caller's
      /// connections open.
      /// </summary>
      public psubstrright( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_in ,
                           short aP1_cant ,
                           out string aP2_out )
      {
         this.AV8in = aP0_in;
         this.AV10cant = aP1_cant;
         this.AV9out = "" ;
         initialize();
         executePrivate();
         aP2_out=this.AV9out;
      }

      /// <summary>
      /// Function form for use inside expressions; it returns the same string that execute places
      /// in aP2_out.
      /// </summary>
      public string executeUdp( string aP0_in ,
                                short aP1_cant )
      {
         execute(aP0_in, aP1_cant, out aP2_out);
         return AV9out ;
      }

      public void executeSubmit( string aP0_in ,
                                 short aP1_cant ,
                                 out string aP2_out )
      {
         psubstrright objpsubstrright;
         objpsubstrright = new psubstrright();
         objpsubstrright.AV8in = aP0_in;
         objpsubstrright.AV10cant = aP1_cant;
         objpsubstrright.AV9out = "" ;
         objpsubstrright.context.SetSubmitInitialConfig(context);
         objpsubstrright.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpsubstrright);
         aP2_out=this.AV9out;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((psubstrright)stateInfo).executePrivate();
         }
         catch (Exception e)
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         /* 
            INPUT:  Len da string,Cantidad de caracteres a retornar
            OUTPUT: Devuelve los ultimos n caracteres de una cadena
         */
         AV11inicio = (short)(StringUtil.Len( AV8in)+1-AV10cant);
         // inicio is the 1-based position of the first kept character. For ABCDEF with cant 2 it
         // is 6+1-2 = 5, giving EF. With cant 6 it is 1, so the whole string is taken. With cant 8
         // it is -1, so the else branch returns ABCDEF.
         if ( AV11inicio > 0 )
         {
            // At most 9999 characters are taken from inicio onward. Trim removes spaces at both
            // ends, so the result can be shorter than cant when the tail holds spaces.
            AV9out = StringUtil.Trim( StringUtil.Substring( AV8in, AV11inicio, 9999));
         }
         else
         {
            // Returned as given, untrimmed, unlike the other branch.
            AV9out = AV8in;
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
      /// Only the output needs resetting, because in and cant are set by execute or executeSubmit
      /// before this runs.
      /// </summary>
      public override void initialize( )
      {
         AV9out = "";
         context.Gx_err = 0;
      }

      private short AV10cant ;
      private short AV11inicio ;
      private string AV8in ;
      private string AV9out ;
      private string aP2_out ;
   }

}
