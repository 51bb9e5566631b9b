using System;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Web;
using GeneXus.Http;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Cryptography;
using System.Xml.Serialization;
using System.Data.Common;
using GeneXus.Data;
using GeneXus.Data.NTier;
using System.Threading;
namespace GeneXus.Programs
{
   public class pcnvsi12 : GXProcedure
   {
      public pcnvsi12( )
      {
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public pcnvsi12( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( )
      {
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Runs the work on a thread-pool thread using a fresh instance, initialized before queueing,
      /// so this call returns at once and the caller's state is not touched.
      /// </summary>
      public void executeSubmit( )
      {
         pcnvsi12 objpcnvsi12;
         objpcnvsi12 = new pcnvsi12();
         objpcnvsi12.context.SetSubmitInitialConfig(context);
         objpcnvsi12.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpcnvsi12);
      }

      void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcnvsi12)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "Design", e);
            // A bare throw keeps the original stack trace after the exception is written to the
            // event log.
            throw;
         }
      }

      void executePrivate( )
      {
         // Reads the database settings, then passes the user and password fields through
         // pdecryp64; GXt_char1 only holds each out result before it is copied to its variable.
         new getglobal(context ).execute( out  AV14SDTGlobal) ;
         GXt_char1 = AV9usuarioBD;
         new pdecryp64(context ).execute(  AV14SDTGlobal.gxTpr_Usuariobd, out  GXt_char1) ;
         AV9usuarioBD = GXt_char1;
         GXt_char1 = AV10contraseniaBD;
         new pdecryp64(context ).execute(  AV14SDTGlobal.gxTpr_Contraseniabd, out  GXt_char1) ;
         AV10contraseniaBD = GXt_char1;
         AV11base = AV14SDTGlobal.gxTpr_Base;
         AV12servidor = AV14SDTGlobal.gxTpr_Servidor;
         // Doubling each "]" keeps the name inside the bracket quoting, so a name such as a]b
         // becomes [a]]b]; a null base gives "USE []".
         AV15SQL = "USE [" + (AV14SDTGlobal.gxTpr_Base ?? "").Replace("]", "]]") + "]";
         // The composite primary key allows each CamSips1/CamSips2 pair at most once.
         AV15SQL = AV15SQL + StringUtil.NewLine() + "CREATE TABLE [SIPSRELCAMPOS] (CamSips1 decimal(10) NOT null, CamSips2 decimal(10) NOT null, PRIMARY KEY(CamSips1, CamSips2))";
         GXt_int2 = AV17retN;
         // The user, password, server and two-statement batch are handed to execsql, which returns
         // a numeric code and a message.
         AV16A_VariosSQL.execsql(AV9usuarioBD,AV10contraseniaBD,AV12servidor,AV15SQL, out GXt_int2, out  AV18retMsg) ;
         // Convert.ToInt16 throws OverflowException if the returned code falls outside the short
         // range.
         AV17retN = Convert.ToInt16(GXt_int2);
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         // Only an instance built by the parameterless constructor closes connections, because a
         // context passed in belongs to the caller.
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
         AV14SDTGlobal = new SdtsdtGlobal(context);
         AV9usuarioBD = "";
         AV10contraseniaBD = "";
         GXt_char1 = "";
         AV11base = "";
         AV12servidor = "";
         AV15SQL = "";
         AV16A_VariosSQL = new SdtA_VariosSQL(context);
         AV18retMsg = "";
         context.Gx_err = 0;
      }

      private short AV17retN;
      private int GXt_int2 ;
      private string AV9usuarioBD ;
      private string AV10contraseniaBD ;
      private string GXt_char1 ;
      private string AV11base ;
      private string AV12servidor ;
      private string AV15SQL ;
      private string AV18retMsg ;
      private SdtsdtGlobal AV14SDTGlobal ;
      private SdtA_VariosSQL AV16A_VariosSQL ;
   }

}
