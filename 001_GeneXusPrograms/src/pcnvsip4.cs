/*
 * Reads the global connection settings, decodes the stored database user and password, and runs a
 * SQL batch that switches to the configured database and adds a nullable smallint column ConImae
 * to table CONCEPT. execute runs this on the caller's thread, while executeSubmit runs a new
 * instance on a thread pool thread. The status code and message from execsql are kept in AV11retN
 * and AV10retMsg.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Cryptography;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class pcnvsip4 : GXProcedure
	{
		public pcnvsip4( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcnvsip4( IGxContext context )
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
			pcnvsip4 objpcnvsip4;
			objpcnvsip4 = new pcnvsip4();
			objpcnvsip4.context.SetSubmitInitialConfig(context);
			objpcnvsip4.initialize();
			// The queued instance comes from the parameterless constructor, so IsMain is true and
			// its cleanup closes connections.
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpcnvsip4);
		}

		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pcnvsip4)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "Design", e);
				// The exception is logged first, then rethrown, so the failure still surfaces.
				throw;
			}
		}

		void executePrivate( )
		{
			new getglobal(context ).execute( out  AV12SDTGlobal) ;
			// GXt_char1 is scratch space for the out parameter; each decoded value is copied out
			// before the next call reuses it.
			GXt_char1 = AV16usuarioBD;
			new pdecryp64(context ).execute( AV12SDTGlobal.gxTpr_Usuariobd, out  GXt_char1) ;
			AV16usuarioBD = GXt_char1;
			GXt_char1 = AV14contraseniaBD;
			new pdecryp64(context ).execute( AV12SDTGlobal.gxTpr_Contraseniabd, out  GXt_char1) ;
			AV14contraseniaBD = GXt_char1;
			AV9base = AV12SDTGlobal.gxTpr_Base;
			AV15servidor = AV12SDTGlobal.gxTpr_Servidor;
			// Doubling "]" keeps a name such as a]b one identifier, [a]]b]; a null base gives "USE
			// []".
			AV13SQL = "USE ["+(AV12SDTGlobal.gxTpr_Base ?? "").Replace("]", "]]")+"]";
			AV13SQL = AV13SQL+StringUtil.NewLine( )+"ALTER TABLE [CONCEPT] ADD [ConImae] smallint null";
			GXt_int2 = AV11retN;
			AV8A_VariosSQL.execsql( AV16usuarioBD, AV14contraseniaBD, AV15servidor, AV13SQL, out  GXt_int2, out  AV10retMsg) ;
			AV11retN = Convert.ToInt16(GXt_int2);
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			// An instance sharing a caller's context leaves that caller's connections open.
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
			AV12SDTGlobal = new SdtsdtGlobal(context);
			AV16usuarioBD = "";
			AV14contraseniaBD = "";
			GXt_char1 = "";
			AV9base = "";
			AV15servidor = "";
			AV13SQL = "";
			AV8A_VariosSQL = new SdtA_VariosSQL(context);
			AV10retMsg = "";
			context.Gx_err = 0;
		}

		private short AV11retN ;
		private int GXt_int2 ;
		private string AV16usuarioBD ;
		private string AV14contraseniaBD ;
		private string GXt_char1 ;
		private string AV9base ;
		private string AV15servidor ;
		private string AV13SQL ;
		private string AV10retMsg ;
		private SdtA_VariosSQL AV8A_VariosSQL ;
		private SdtsdtGlobal AV12SDTGlobal ;
	}

}
