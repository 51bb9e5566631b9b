/*
 * Reads the global settings record, passes its stored database user and password through
 * pdecryp64, and builds a two-statement SQL script that switches to the configured database and
 * changes column ConScarhM of table CONCEPT to char(6). The script runs through
 * SdtA_VariosSQL.execsql with the server and those credentials, and the returned code and message
 * land in fields. execute runs this synchronously, while executeSubmit runs a fresh instance on a
 * thread-pool thread; initialize must precede executePrivate because it creates the objects that
 * executePrivate fills.
 */
using GeneXus;
using System;
    using System.Web;
    using System.Threading;
    using System.Xml.Serialization;
    using GeneXus.Application;
    using GeneXus.Encryption;
    using GeneXus.Http;
    using GeneXus.Http.Server;
    using GeneXus.Mail;
    using GeneXus.Procedure;
    using GeneXus.Utils;
    using GeneXus.XML;
    using GeneXus.Metadata;
    using GeneXus.Programs;
    using GeneXus.Programs.miviren;
    using System.Data.SqlClient;
    using System.Data.Common;
    using GeneXus.Data;
    using GeneXus.Data.NTier;
    using GeneXus.Data.Types;

namespace GeneXus.Programs {
   public class pcnvsip6 : GXProcedure
   {
      public pcnvsip6( )
      {
         // Standalone entry: it owns a new context, so IsMain makes cleanup close its connections.
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Called from another program: it shares the caller's context, and cleanup leaves those
      /// connections open.
      /// </summary>
      public pcnvsip6( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( )
      {
         initialize();
         executePrivate();
      }

      public void executeSubmit( )
      {
         pcnvsip6 objpcnvsip6;
         objpcnvsip6 = new pcnvsip6();
         // The worker instance is configured and initialized before queuing, so its fields exist
         // before executePrivate runs.
         objpcnvsip6.context.SetSubmitInitialConfig(context);
         objpcnvsip6.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpcnvsip6);
      }

      void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnvsip6)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // The exception is logged and then rethrown, so the failure still ends the worker.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         new getglobal(context ).execute( out  AV11SDTGlobal) ;
         // GXt_char1 is a shared out-buffer, and each result is copied out before it is reused.
         GXt_char1 = AV10usuarioBD;
         new pdecryp64(context ).execute(  AV11SDTGlobal.gxTpr_Usuariobd, out  GXt_char1) ;
         AV10usuarioBD = GXt_char1;
         GXt_char1 = AV8contraseniaBD;
         new pdecryp64(context ).execute(  AV11SDTGlobal.gxTpr_Contraseniabd, out  GXt_char1) ;
         AV8contraseniaBD = GXt_char1;
         AV12base = AV11SDTGlobal.gxTpr_Base;
         AV9servidor = AV11SDTGlobal.gxTpr_Servidor;
         // Brackets quote the name, with ] doubled so that a]b becomes [a]]b]; null is treated as
         // empty.
         AV13SQL = "USE ["+(AV11SDTGlobal.gxTpr_Base ?? "").Replace("]", "]]")+"]";
         // A newline joins both statements so one execsql call runs them in order.
         AV13SQL = AV13SQL + GeneXus.Utils.StringUtil.NewLine( ) + "ALTER TABLE [CONCEPT] alter column [ConScarhM] char(6)";
         GXt_int2 = AV15retN;
         AV14A_VariosSQL.execsql(AV10usuarioBD,AV8contraseniaBD,AV9servidor,AV13SQL, out  GXt_int2, out  AV16retMsg) ;
         // Convert.ToInt16 throws OverflowException when the returned code is outside the short
         // range.
         AV15retN = Convert.ToInt16(GXt_int2);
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
         AV11SDTGlobal = new SdtsdtGlobal(context);
         AV10usuarioBD = "";
         AV8contraseniaBD = "";
         GXt_char1 = "";
         AV12base = "";
         AV9servidor = "";
         AV13SQL = "";
         AV14A_VariosSQL = new SdtA_VariosSQL(context);
         AV16retMsg = "";
         context.Gx_err = 0;
      }

      private short AV15retN ;
      private int GXt_int2 ;
      private string AV10usuarioBD ;
      private string AV8contraseniaBD ;
      private string GXt_char1 ;
      private string AV12base ;
      private string AV9servidor ;
      private string AV13SQL ;
      private string AV16retMsg ;
      private SdtsdtGlobal AV11SDTGlobal ;
      private SdtA_VariosSQL AV14A_VariosSQL ;
   }

}
