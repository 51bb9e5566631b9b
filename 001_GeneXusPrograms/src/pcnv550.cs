/*
 * Creates the NotifAG table on the Default data store, adds its foreign key to Funciona, then
 * passes version 55 to ppargns and program version 10.66 to pactversion. execute copies the
 * version argument in, resets state through initialize, runs executePrivate and copies the version
 * back, while executeSubmit runs a fresh instance on the thread pool. cleanup closes connections
 * only for an instance that built its own context.
 */
using System;
using System.Threading;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Application;
namespace GeneXus.Programs {
	public class pcnv550 : GXProcedure
	{
		public pcnv550( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");;
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");;
			dsMaster = context.GetDataStore("Master");;
			dsDefault = context.GetDataStore("Default");;
			// Marks this instance as owner of the new context, so cleanup closes its connections.
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcnv550( IGxContext context )
		{
			this.context = context;
			// The caller's context is shared, so cleanup leaves its connections open.
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");;
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");;
			dsMaster = context.GetDataStore("Master");;
			dsDefault = context.GetDataStore("Default");;
		}

		public void execute( ref decimal aP0_CfVersion )
		{
			this.AV8CfVersion = aP0_CfVersion;
			initialize();
			executePrivate();
			aP0_CfVersion=this.AV8CfVersion;
		}

		public decimal executeUdp( )
		{
			// The field passed here is 0 unless set elsewhere; the result is the version as left
			// by ppargns, which receives it by ref.
			execute(ref aP0_CfVersion);
			return AV8CfVersion ;
		}


		public void executeSubmit( ref decimal aP0_CfVersion )
		{
			pcnv550 objpcnv550;
			objpcnv550 = new pcnv550();
			objpcnv550.AV8CfVersion = aP0_CfVersion;
			objpcnv550.context.SetSubmitInitialConfig(context);
			objpcnv550.initialize();
			ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)),objpcnv550);
			// This copies back this instance's own field, not the value the queued instance later
			// sets, so the caller sees its input unchanged.
			aP0_CfVersion=this.AV8CfVersion;
		}

		private void executePrivateCatch(object stateInfo)
		{
			try
			{
				((pcnv550)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				// Logging first records the error, since a thread-pool run has no caller to catch
				// the rethrown exception.
				throw;
			}
		}

		void executePrivate( )
		{
			cmdBuffer="  CREATE TABLE [NotifAG] ([NotiFunId] INT NOT NULL, [NotiFecha] DATETIME NOT NULL, [NotiTipo] CHAR(10) NOT NULL, [NotiDesc] VARCHAR(256) NOT NULL, [NotiEstado] CHAR(1) NOT NULL, [NotiFchVis] DATETIME NULL, PRIMARY KEY ([NotiFunId], [NotiFecha], [NotiTipo])) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			cmdBuffer="  ALTER TABLE [NotifAG] ADD CONSTRAINT [NOTIFAGFUNID] FOREIGN KEY ( [NOTIFUNID] ) REFERENCES [Funciona]([FunId]) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			// The version is set only after both statements have run, since each executes first.
			this.AV8CfVersion = 55;
			GXt_char1 = "VARIOS";
			GXt_char2 = "VERGEN";
			GXt_int3 = 0;
			new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
			this.AV9CfversionPrograma = 10.66M ;
			new pactversion(context ).execute( ref  AV9CfversionPrograma) ;
			// Runs inside executePrivate, so both the direct and the queued paths close cursors
			// and exit.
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

		protected void CloseOpenCursors()
		{
		}

		public override void initialize( )
		{
			cmdBuffer = "";
			GXt_char1 = "";
			GXt_char2 = "";
			context.Gx_err = 0;
		}

		private short GXt_int3 ;
		private decimal AV8CfVersion ;
		private decimal AV9CfversionPrograma ;
		private String cmdBuffer ;
		private String GXt_char1 ;
		private String GXt_char2 ;
		private GeneXus.Data.IGxDataStore dsTELLAVIO_SIPS;
		private GeneXus.Data.IGxDataStore dsTELLAVIO_MASTER;
		private GeneXus.Data.IGxDataStore dsMaster;
		private GeneXus.Data.IGxDataStore dsDefault;
		private decimal aP0_CfVersion ;
		private GxCommand RGZ ;
	}

}
