using System;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Programs;
using GeneXus.Application;
using GeneXus.Metadata;
namespace GeneXus.Programs {
	/// <summary>
	/// Master step 5: widens R.RData in TELLAVIO_MASTER to 500 characters, like U.UData, through a SQL
	/// command on the Default data store (the helpers are in com020.cs), and records master version 5.
	/// </summary>
	public class pcvsm05 : GXProcedure {
		public pcvsm05( )
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores(context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcvsm05( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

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

		public void executeSubmit( out short aP0_retorno )
		{
			pcvsm05 objpcvsm05;
			objpcvsm05 = new pcvsm05();
			objpcvsm05.AV15retorno = 0 ;
			objpcvsm05.context.SetSubmitInitialConfig(context);
			objpcvsm05.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objpcvsm05);
			aP0_retorno=this.AV15retorno;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pcvsm05)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			AV15retorno = 0 ;
			// Three-part name, as pcreasaicomaster writes R through the Default data store.
			cmdBuffer = "  ALTER TABLE TELLAVIO_MASTER..R ALTER COLUMN [RData] char(500) NULL " ;
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			context.CommitDataStores("pcvsm05",pr_default);
			AV8version = 5m ;
			GXt_char1 = "Version";
			new lgversaicomaster(context ).execute( "G", ref  GXt_char1, ref  AV8version) ;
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
			GXt_char1 = "" ;
			cmdBuffer = "" ;
			pr_tellavio_sips = new DataStoreProvider(context, new pcvsm05__tellavio_sips(), new Object[][] {});
			pr_tellavio_master = new DataStoreProvider(context, new pcvsm05__tellavio_master(), new Object[][] {});
			pr_master = new DataStoreProvider(context, new pcvsm05__master(), new Object[][] {});
			pr_default = new DataStoreProvider(context, new pcvsm05__default(), new Object[][] {});
			context.Gx_err = 0 ;
		}

		private short AV15retorno ;
		private decimal AV8version ;
		string GXt_char1 ;
		string cmdBuffer ;
		IGxDataStore dsTELLAVIO_SIPS ;
		IGxDataStore dsTELLAVIO_MASTER ;
		IGxDataStore dsMaster ;
		IGxDataStore dsDefault ;
		GxCommand RGZ ;
		IDataStoreProvider pr_default ;
		private short aP0_retorno ;
		IDataStoreProvider pr_tellavio_sips ;
		IDataStoreProvider pr_tellavio_master ;
		IDataStoreProvider pr_master ;
	}

}
