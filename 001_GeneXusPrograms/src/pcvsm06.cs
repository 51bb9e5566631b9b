/*
 * Builds two CREATE TABLE statements as text and runs each one through S111, which sends it to
 * execsql with the decrypted credentials and the configured server. S111 reports failure through
 * two fields: retorno for the caller and returnInSub for executePrivate. executePrivate checks the
 * flag after each call and cleans up before returning early. The SQL text, credentials and server
 * are kept in fields so that S111 can read them without parameters.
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
   /// <summary>
   /// Schema step 6: creates EmiElec and SMParame in TELLAVIO_MASTER, stops at the first failure
   /// with retorno 1, and records version 6 only when both succeed.
   /// </summary>
   public class pcvsm06 : GXProcedure
   {
      /// <summary>
      /// Standalone entry that owns a fresh context, so cleanup closes its connections.
      /// </summary>
      public pcvsm06( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Shares the caller's context. Setting IsMain to false keeps cleanup from closing the
      /// caller's connections.
      /// </summary>
      public pcvsm06( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// retorno starts at 0 and only S111 sets it to 1, so 0 means execsql returned 0 for both
      /// statements.
      /// </summary>
      public void execute( out short aP0_retorno )
      {
         this.AV15retorno = 0 ;
         initialize();
         executePrivate();
         aP0_retorno=this.AV15retorno;
      }

      public short executeUdp( )
      {
         execute(out aP0_retorno);
         return AV15retorno ;
      }

      /// <summary>
      /// The caller gets this instance's retorno straight away, before the queued copy has run, so
      /// it does not reflect that run's outcome.
      /// </summary>
      public void executeSubmit( out short aP0_retorno )
      {
         pcvsm06 objpcvsm06;
         objpcvsm06 = new pcvsm06();
         objpcvsm06.AV15retorno = 0 ;
         objpcvsm06.context.SetSubmitInitialConfig(context);
         objpcvsm06.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpcvsm06);
         aP0_retorno=this.AV15retorno;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pcvsm06)stateInfo).executePrivate();
         }
         catch (Exception e)
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // Settings are read first because the server and both credentials below come from them.
         new getglobal(context ).execute( out  AV18sdtglobal) ;
         AV15retorno = 0;
         AV12servidor = AV18sdtglobal.gxTpr_Servidor;
         // The pdecryp64 output becomes the user and password that S111 passes to execsql.
         GXt_char1 = AV14usuarioBD;
         new pdecryp64(context ).execute(  AV18sdtglobal.gxTpr_Usuariobd, out  GXt_char1) ;
         AV14usuarioBD = GXt_char1;
         GXt_char1 = AV9ContraseniaBD;
         new pdecryp64(context ).execute(  AV18sdtglobal.gxTpr_Contraseniabd, out  GXt_char1) ;
         AV9ContraseniaBD = GXt_char1;
         // The database name is fixed here, unlike the configured Base used by pcnvw004, so this
         // step always targets TELLAVIO_MASTER.
         AV13sql = "CREATE TABLE [TELLAVIO_MASTER].[dbo].[EmiElec](";
         AV13sql = AV13sql + "[EmiRUT] [numeric](12, 0) NOT NULL,";
         AV13sql = AV13sql + "[EmiDen] [char](50) NULL,";
         AV13sql = AV13sql + "[EmiFecIni] [datetime] NULL,";
         AV13sql = AV13sql + "[EmiFecFin] [datetime] NULL,";
         AV13sql = AV13sql + "[EmiCorreo] [char](50) NULL,";
         AV13sql = AV13sql + "CONSTRAINT [PK_EmiElec] PRIMARY KEY CLUSTERED ";
         AV13sql = AV13sql + "(";
         AV13sql = AV13sql + "[EmiRUT] ASC";
         // The first ) ON [PRIMARY] closes the key's column list and places the primary-key index.
         // The second closes the table's column list and places the table. Both go on the PRIMARY
         // filegroup.
         AV13sql = AV13sql + ") ON [PRIMARY]";
         AV13sql = AV13sql + ") ON [PRIMARY]";
         /* Execute user subroutine: S111 */
         S111 ();
         // A return inside S111 only leaves S111. Without this check, a failed EmiElec statement
         // would still be followed by the SMParame statement and the version call.
         if ( returnInSub )
         {
            cleanup();
            if (true) return;
         }
         // AV13sql is overwritten rather than appended to, so S111 sends only this second
         // statement.
         AV13sql = "CREATE TABLE [TELLAVIO_MASTER].[dbo].[SMParame](";
         AV13sql = AV13sql + "[SMPEmpresa] [char](30) NOT NULL,";
         AV13sql = AV13sql + "[SMPUsuario] [char](30) NOT NULL,";
         AV13sql = AV13sql + "[SMPTabla] [char](30) NOT NULL,";
         AV13sql = AV13sql + "[SMPParamet] [char](30) NOT NULL,";
         AV13sql = AV13sql + "[SMPIndice] int NOT NULL,";
         AV13sql = AV13sql + "[SMPValor] [char](500) NULL,";
         AV13sql = AV13sql + "[SMPBinario] [image] NULL,";
         AV13sql = AV13sql + "CONSTRAINT [PK_SMParame] PRIMARY KEY CLUSTERED ";
         AV13sql = AV13sql + "(";
         // The clustered key has five columns in this order: SMPEmpresa, SMPUsuario, SMPTabla,
         // SMPParamet and SMPIndice. Two rows may share any four of these values but not all five.
         AV13sql = AV13sql + "[SMPEmpresa] ASC,";
         AV13sql = AV13sql + " [SMPUsuario] ASC,";
         AV13sql = AV13sql + " [SMPTabla] ASC,";
         AV13sql = AV13sql + " [SMPParamet] ASC,";
         AV13sql = AV13sql + " [SMPIndice] ASC";
         AV13sql = AV13sql + ") ON [PRIMARY]";
         AV13sql = AV13sql + ") ON [PRIMARY]";
         /* Execute user subroutine: S111 */
         S111 ();
         if ( returnInSub )
         {
            cleanup();
            if (true) return;
         }
         AV8version = 6;
         GXt_char1 = "Version";
         // GXt_char1 carries Version because the parameter is ref and so needs a variable;
         // AV8version is passed by ref as well.
         new lgversaicomaster(context ).execute( "G",  ref  GXt_char1, ref  AV8version) ;
         cleanup();
      }

      /// <summary>
      /// Shared by both statements. It reads AV13sql, the credentials and the server from fields,
      /// and reports back only through retorno, returnInSub and the message list. returnInSub is
      /// cleared on entry so a flag left by an earlier call cannot stop the next step.
      /// </summary>
      protected void S111( )
      {
         /* 'EJECUTAR SQL' Routine */
         returnInSub = false;
         GXt_int2 = AV10ret;
         AV19A_VariosSQL.execsql(AV14usuarioBD, AV9ContraseniaBD, AV12servidor, AV13sql, out  GXt_int2, out  AV11retMsg) ;
         AV10ret = (short)(GXt_int2);
         if ( AV10ret != 0 )
         {
            // The message quotes the full failing statement, a line break, and then the text
            // execsql returned. It is queued on GX_msglist rather than thrown.
            Gx_msg = "Error al ejecutar la sql " + AV13sql + ":" + StringUtil.NewLine( ) + AV11retMsg;
            GX_msglist.addItem(Gx_msg);
            AV15retorno = 1;
            returnInSub = true;
            if (true) return;
         }
      }

      /// <summary>
      /// Reached on every path, including both early exits.
      /// </summary>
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
         AV18sdtglobal = new SdtsdtGlobal(context);
         AV12servidor = "";
         AV14usuarioBD = "";
         AV9ContraseniaBD = "";
         AV13sql = "";
         GXt_char1 = "";
         AV19A_VariosSQL = new SdtA_VariosSQL(context);
         AV11retMsg = "";
         Gx_msg = "";
         context.Gx_err = 0;
      }

      private short AV15retorno ;
      private short AV10ret ;
      private int GXt_int2 ;
      private decimal AV8version ;
      private string AV12servidor ;
      private string AV14usuarioBD ;
      private string AV9ContraseniaBD ;
      private string AV13sql ;
      private string GXt_char1 ;
      private string AV11retMsg ;
      private string Gx_msg ;
      /// <summary>
      /// Set only by S111; executePrivate reads it right after each call.
      /// </summary>
      private bool returnInSub ;
      private short aP0_retorno ;
      private SdtsdtGlobal AV18sdtglobal ;
      private SdtA_VariosSQL AV19A_VariosSQL ;
   }

}
