/*
 * Applies a schema change to a SQL Server database. It reads the global settings, decrypts the
 * stored database user and password, and builds a batch that switches to the configured database.
 * The batch widens CONCEPT.ConScarhM to char(7) and adds a nullable smallmoney column ConSipsImp,
 * then runs through SdtA_VariosSQL with the server name and credentials. initialize must run
 * before executePrivate so the settings and SQL helper objects exist; execute does both on the
 * caller's thread.
 */
using GeneXus.Mime;
using System;
using GeneXus;
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Web;
using GeneXus.Http;
using GeneXus.Http.Server;
using GeneXus.Http.Client;
using GeneXus.Serialization;
using System.Threading;
using System.Web.Services;
using System.Xml.Serialization;
using GeneXus.XML;
using System.Web.Services.Protocols;
using System.Web;
using Microsoft.SqlServer.Server;
using GeneXus.Programs;
namespace GeneXus.Programs {
   public class pcnvsip8 : GXProcedure
   {
      public pcnvsip8( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// Standalone entry point: builds its own context and loads data stores, and sets IsMain so
      /// cleanup closes the connections it opened.
      /// </summary>
      public pcnvsip8( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public void execute( )
      {
         /* Execute initialize method */
         initialize();
         executePrivate();
      }

      public void executeSubmit( )
      {
         pcnvsip8 objpcnvsip8;
         objpcnvsip8 = new pcnvsip8();
         objpcnvsip8.context.SetSubmitInitialConfig(context);
         objpcnvsip8.initialize();
         // The queued work runs on the fresh instance objpcnvsip8, which received this context's
         // configuration, so the caller returns before the SQL executes.
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)), objpcnvsip8);
      }

      void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnvsip8)stateInfo).executePrivate();
         } catch ( Exception e ) {
            GXUtil.SaveToEventLog("Design", e);
            // The exception is logged to the event log under "Design" and rethrown on the pool
            // thread.
            throw;
         }
      }

      void executePrivate( )
      {
         new getglobal(context ).execute( out  AV11SDTGlobal) ;
         GXt_char1 = AV16usuarioBD;
         // GXt_char1 serves as the out target of each decryption before being copied into its own
         // variable.
         new pdecryp64(context ).execute(  AV11SDTGlobal.gxTpr_Usuariobd, out  GXt_char1) ;
         AV16usuarioBD = GXt_char1;
         GXt_char1 = AV14contraseniaBD;
         new pdecryp64(context ).execute(  AV11SDTGlobal.gxTpr_Contraseniabd, out  GXt_char1) ;
         AV14contraseniaBD = GXt_char1;
         AV13base = AV11SDTGlobal.gxTpr_Base;
         AV15servidor = AV11SDTGlobal.gxTpr_Servidor;
         // Doubling "]" keeps a database name such as a]b inside the brackets as [a]]b]; a null
         // base gives "USE []".
         AV12sql = "USE [" + (AV11SDTGlobal.gxTpr_Base ?? "").Replace("]", "]]") + "]";
         AV12sql = AV12sql + StringUtil.NewLine( ) + "ALTER TABLE CONCEPT ALTER COLUMN [ConScarhM] char(7) ";
         AV12sql = AV12sql + StringUtil.NewLine( ) + "ALTER TABLE CONCEPT ADD [ConSipsImp] smallmoney null ";
         GXt_int2 = AV10retN;
         AV8A_VariosSQL.execsql(AV16usuarioBD, AV14contraseniaBD, AV15servidor, AV12sql, out  GXt_int2, out  AV9retMsg) ;
         // Convert.ToInt16 throws OverflowException if execsql returns a value outside the short
         // range.
         AV10retN = Convert.ToInt16(GXt_int2);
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
         AV16usuarioBD = "";
         AV14contraseniaBD = "";
         GXt_char1 = "";
         AV13base = "";
         AV15servidor = "";
         AV12sql = "";
         AV8A_VariosSQL = new SdtA_VariosSQL(context);
         AV9retMsg = "";
         context.Gx_err = 0;
      }

      private short AV10retN ;
      private int GXt_int2 ;
      private string AV16usuarioBD ;
      private string AV14contraseniaBD ;
      private string GXt_char1 ;
      private string AV13base ;
      private string AV15servidor ;
      private string AV12sql ;
      private string AV9retMsg ;
      private SdtA_VariosSQL AV8A_VariosSQL ;
      private SdtsdtGlobal AV11SDTGlobal ;
   }

}
