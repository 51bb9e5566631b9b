/*
 * Runs a fixed sequence of schema and data changes against the Default data store, adding new
 * columns to the HorMarca and Marcas tables and filling some of them from existing columns or with
 * zero. Either constructor resolves four data stores, but only the Default one is used. execute
 * runs initialize and then executePrivate on the caller's thread. executeSubmit does the same on a
 * thread-pool worker with a fresh instance. executePrivate ends by calling cleanup.
 */
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data.Formulas;
using System;
using System.Threading;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Reorg;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class cnvdpt : GXProcedure
	{
		public cnvdpt( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public cnvdpt( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( )
		{
			initialize();
			executePrivate();
		}

		public void executeSubmit(  )
		{
			cnvdpt objcnvdpt;
			objcnvdpt = new cnvdpt();
			objcnvdpt.context.SetSubmitInitialConfig(context);
			objcnvdpt.initialize();
			// The worker gets its own instance built with the parameterless constructor, so it has
			// its own context and IsMain is true; cleanup on that instance therefore closes the
			// connections.
			ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)),(Object)(objcnvdpt));
		}

		void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((cnvdpt)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				// Errors on the worker are logged under "Design" and then rethrown on the
				// thread-pool thread.
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// Each statement follows the same pattern: build a command on the Default store, set
			// the error mask, run it, then drop the command before RGZ is reused.
			cmdBuffer="  ALTER TABLE [HorMarca] ADD [HMConDPT] SMALLINT NULL, [HMRedDPT] SMALLINT NULL, [HMUnConDPT] SMALLMONEY NULL ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			// Must run after the ALTER above, since it copies the existing HMConHExtr, HMRedHExt
			// and HMHUnComHE values into the columns just added.
			cmdBuffer="  UPDATE [HorMarca] SET [HMConDPT] = [HMConHExtr], [HMRedDPT] = [HMRedHExt], [HMUnConDPT] = [HMHUnComHE] ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			cmdBuffer="  ALTER TABLE [Marcas] ADD [MarHsDPT] SMALLMONEY NULL ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			cmdBuffer="  ALTER TABLE [HorMarca] ADD [HMConHDE] SMALLINT NULL, [HMRedHDE] SMALLINT NULL, [HMUnComHDE] SMALLMONEY NULL ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			cmdBuffer="  ALTER TABLE [Marcas] ADD [MarHsHDE] SMALLMONEY NULL ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			// Only HMConHDE gets a value here; the other columns added in this run stay as the
			// ALTER statements left them.
			cmdBuffer="  UPDATE [HorMarca] SET [HMConHDE] = 0 ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			// Connections are closed only when this instance created its own context; a context
			// passed in by a caller stays open for that caller.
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
			cmdBuffer = "";
			context.Gx_err = 0;
		}

		string cmdBuffer ;
		IGxDataStore dsTELLAVIO_SIPS ;
		IGxDataStore dsTELLAVIO_MASTER ;
		IGxDataStore dsMaster ;
		IGxDataStore dsDefault ;
		GeneXus.Data.ADO.GxCommand RGZ ;
	}

}
