/*
 * Drops four constraints, IDETCAL1 through IDETCAL4, from the DETCAL table of the database named
 * in the global settings. It then hands the version number 4 to ppargns together with the keys
 * VARIOS and VERGENWEB. Connection data come from getglobal, and the stored user and password pass
 * through pdecryp64 before execsql receives them along with the server name. Every run ends in
 * cleanup, which closes connections only when the procedure created its own context.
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
   public class pcnvw004 : GXProcedure
   {
      /// <summary>
      /// Standalone entry that creates and owns a fresh context, so cleanup closes its connections.
      /// </summary>
      public pcnvw004( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Runs inside the caller's context. Setting IsMain to false keeps cleanup from closing
      /// connections the caller still uses.
      /// </summary>
      public pcnvw004( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// The incoming value is overwritten with 4 before anything reads it. ppargns may change it
      /// again through its ref parameter, and that final value is what is returned.
      /// </summary>
      public void execute( ref decimal aP0_VersionWeb )
      {
         this.AV8VersionWeb = aP0_VersionWeb;
         initialize();
         executePrivate();
         aP0_VersionWeb=this.AV8VersionWeb;
      }

      public decimal executeUdp( )
      {
         execute(ref aP0_VersionWeb);
         return AV8VersionWeb ;
      }

      /// <summary>
      /// Works on a new instance and context on a thread-pool thread, so this method returns before
      /// that work finishes. aP0_VersionWeb therefore gets this instance's field, not the queued
      /// result.
      /// </summary>
      public void executeSubmit( ref decimal aP0_VersionWeb )
      {
         pcnvw004 objpcnvw004;
         objpcnvw004 = new pcnvw004();
         objpcnvw004.AV8VersionWeb = aP0_VersionWeb;
         objpcnvw004.context.SetSubmitInitialConfig(context);
         objpcnvw004.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpcnvw004);
         aP0_VersionWeb=this.AV8VersionWeb;
      }

      /// <summary>
      /// Logs any failure of the queued run to the event log under Design and then rethrows it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnvw004)stateInfo).executePrivate();
         }
         catch (Exception e)
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         new getglobal(context ).execute( out  AV10SDTGlobal) ;
         GXt_char1 = AV11UsuarioBD;
         new pdecryp64(context ).execute(  AV10SDTGlobal.gxTpr_Usuariobd, out  GXt_char1) ;
         AV11UsuarioBD = GXt_char1;
         GXt_char1 = AV12ContraseniaBD;
         new pdecryp64(context ).execute(  AV10SDTGlobal.gxTpr_Contraseniabd, out  GXt_char1) ;
         AV12ContraseniaBD = GXt_char1;
         // All four statements are sent as one batch. With Base set to DB1, the text begins ALTER
         // TABLE DB1..DETCAL DROP CONSTRAINT IDETCAL1; and then repeats for 2, 3 and 4. The empty
         // part between the dots means the default schema.
         AV9sql = "ALTER TABLE " + AV10SDTGlobal.gxTpr_Base + "..DETCAL";
         AV9sql = AV9sql + " DROP CONSTRAINT IDETCAL1;";
         AV9sql = AV9sql + "ALTER TABLE " + AV10SDTGlobal.gxTpr_Base + "..DETCAL";
         AV9sql = AV9sql + " DROP CONSTRAINT IDETCAL2;";
         AV9sql = AV9sql + "ALTER TABLE " + AV10SDTGlobal.gxTpr_Base + "..DETCAL";
         AV9sql = AV9sql + " DROP CONSTRAINT IDETCAL3;";
         AV9sql = AV9sql + "ALTER TABLE " + AV10SDTGlobal.gxTpr_Base + "..DETCAL";
         AV9sql = AV9sql + " DROP CONSTRAINT IDETCAL4;";
         GXt_int2 = AV15retN;
         AV13A_VariosSQL.execsql(AV11UsuarioBD, AV12ContraseniaBD, AV10SDTGlobal.gxTpr_Servidor, AV9sql, out  GXt_int2, out  AV14retMsg) ;
         AV15retN = (short)(GXt_int2);
         // Unlike pcvsm06, nothing here branches on retN, so the version step below runs whatever
         // execsql returned.
         AV8VersionWeb = 4;
         // GXt_char1 and GXt_char3 carry the two keys because ppargns takes them by ref, which
         // needs variables rather than literals.
         GXt_char1 = "VARIOS";
         GXt_char3 = "VERGENWEB";
         GXt_int4 = 0;
         new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char3, ref  GXt_int4, ref  AV8VersionWeb) ;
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
      /// Resets the working strings and the error code. executeSubmit calls this on the new
      /// instance before queuing it.
      /// </summary>
      public override void initialize( )
      {
         AV10SDTGlobal = new SdtsdtGlobal(context);
         AV11UsuarioBD = "";
         AV12ContraseniaBD = "";
         AV9sql = "";
         AV13A_VariosSQL = new SdtA_VariosSQL(context);
         AV14retMsg = "";
         GXt_char1 = "";
         GXt_char3 = "";
         context.Gx_err = 0;
      }

      private short AV15retN ;
      private short GXt_int4 ;
      private int GXt_int2 ;
      private decimal AV8VersionWeb ;
      private string AV11UsuarioBD ;
      private string AV12ContraseniaBD ;
      private string AV9sql ;
      private string AV14retMsg ;
      private string GXt_char1 ;
      private string GXt_char3 ;
      private decimal aP0_VersionWeb ;
      private SdtsdtGlobal AV10SDTGlobal ;
      private SdtA_VariosSQL AV13A_VariosSQL ;
   }

}
