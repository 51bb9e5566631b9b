/*
 * Applies one schema change step to the database and records the new version. executePrivate loads
 * the global settings and passes the stored user and the second credential through pdecryp64. It
 * runs a batch through SdtA_VariosSQL that switches to the configured base and removes IRUBROS1
 * from Rubros, then widens two decimal columns with direct commands on the Default data store. It
 * ends by storing 48 under VARIOS/VERGEN with ppargns and passing 10.57 to pactversion, and
 * execute hands 48 back through its ref parameter.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs
{
	public class pcnv480 : GXProcedure
	{
		/// <summary>
		/// Standalone entry point that creates and owns its context, so cleanup closes all
		/// connections. Both constructors look up the four data stores by name.
		/// </summary>
		public pcnv480( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente" );
		}

		public pcnv480( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( ref decimal aP0_CfVersion )
		{
			this.AV8CfVersion = aP0_CfVersion;
			initialize();
			executePrivate();
			aP0_CfVersion=this.AV8CfVersion;
		}

		/// <summary>
		/// Runs execute on the aP0_CfVersion field and returns the version the run sets, which is
		/// 48.
		/// </summary>
		public decimal executeUdp( )
		{
			execute(ref aP0_CfVersion);
			return AV8CfVersion ;
		}

		/// <summary>
		/// The work runs on a pool thread in a separate instance. The value copied back to the
		/// caller is this instance's own AV8CfVersion, which the queued run does not change.
		/// </summary>
		public void executeSubmit( ref decimal aP0_CfVersion )
		{
			pcnv480 objpcnv480;
			objpcnv480 = new pcnv480();
			objpcnv480.AV8CfVersion = aP0_CfVersion;
			objpcnv480.context.SetSubmitInitialConfig(context);
			objpcnv480.initialize();
			ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)),(Object)(objpcnv480));
			aP0_CfVersion=this.AV8CfVersion;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pcnv480)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			new getglobal(context ).execute( out  AV11SDTGlobal) ;
			GXt_char4 = AV12UsuarioBD;
			// GXt_char4 is an out target, so the value it holds before the call is overwritten; it
			// serves only as a temporary for both decoded values.
			new pdecryp64(context ).execute(  AV11SDTGlobal.gxTpr_Usuariobd, out  GXt_char4) ;
			AV12UsuarioBD = GXt_char4;
			GXt_char4 = AV13ContraseniaBD;
			new pdecryp64(context ).execute(  AV11SDTGlobal.gxTpr_Contraseniabd, out  GXt_char4) ;
			AV13ContraseniaBD = GXt_char4;
			// The statements are joined with newlines into one batch so that USE sets the database
			// for the DROP statements that follow in the same call.
			AV14sql = "USE " + AV11SDTGlobal.gxTpr_Base;
			AV14sql = AV14sql + StringUtil.NewLine( ) + "DROP INDEX IRUBROS1 ON [Rubros]";
			AV14sql = AV14sql + StringUtil.NewLine( ) + "ALTER TABLE [Rubros] DROP CONSTRAINT IRUBROS1";
			GXt_int6 = AV16retN;
			 AV15A_VariosSQL.execsql(AV12UsuarioBD ,
									 AV13ContraseniaBD ,
									 AV11SDTGlobal.gxTpr_Servidor ,
									 AV14sql ,
									 out GXt_int6 ,
									 out AV17retMsg ) ;
			// Convert.ToInt16 throws OverflowException if the returned code falls outside the
			// short range.
			AV16retN = Convert.ToInt16(GXt_int6);
			cmdBuffer="  ALTER TABLE [LiquidDC] ALTER COLUMN [LDCImpParc] DECIMAL(17,5) NULL ";
			// Each command runs on the Default store's connection and is dropped right after, so
			// cmdBuffer and RGZ can be reused for the next statement.
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db,cmdBuffer,dsDefault,0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			cmdBuffer="  ALTER TABLE [DetCal] ALTER COLUMN [DCImpParci] DECIMAL(17,5) NULL ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db,cmdBuffer,dsDefault,0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			// Set before the ppargns call because the version is passed to it by ref as the value
			// to store.
			AV8CfVersion = 48M;
			GXt_char4 = "VARIOS";
			GXt_char5 = "VERGEN";
			GXt_int3 = 0;
			new ppargns(context ).execute( ref  GXt_char4, ref  GXt_char5, ref  GXt_int3, ref  AV8CfVersion) ;
			AV10CfversionPrograma = 10.57M;
			new pactversion(context ).execute( ref  AV10CfversionPrograma) ;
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
			AV12UsuarioBD = "";
			AV13ContraseniaBD = "";
			AV14sql = "";
			AV15A_VariosSQL = new SdtA_VariosSQL(context);
			AV17retMsg = "";
			cmdBuffer = "";
			GXt_char4 = "";
			GXt_char5 = "";
			context.Gx_err = 0;
		}

		private short AV16retN ;
		private short GXt_int3 ;
		private int GXt_int6 ;
		private decimal AV8CfVersion ;
		private decimal AV10CfversionPrograma ;
		private string AV12UsuarioBD ;
		private string AV13ContraseniaBD ;
		private string AV14sql ;
		private string AV17retMsg ;
		private string cmdBuffer ;
		private string GXt_char4 ;
		private string GXt_char5 ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private decimal aP0_CfVersion ;
		/// <summary>
		/// Re-created for each ALTER statement and dropped after it runs.
		/// </summary>
		private GeneXus.Data.ADO.GxCommand RGZ ;
		private SdtsdtGlobal AV11SDTGlobal ;
		private SdtA_VariosSQL AV15A_VariosSQL ;
	}

}
