/*
 * Converts the Default data store's schema. It adds nullable columns to Movimien, FicCod and
 * Ficha, creates two nonclustered indexes on FicCod, and then sets each new column to 0 in every
 * row. Afterwards it passes CfVersion 52 to ppargns with "VARIOS", "VERGEN" and index 0, and
 * passes 10.62 to pactversion. All the statements run in order inside executePrivate through the
 * shared RGZ field; each command is created, executed and dropped before the next one is built.
 */
using GeneXus;using System;using System.Collections;using System.Xml.Serialization;using System.Data;using System.Diagnostics;using System.Net;using System.Threading;using GeneXus.Application;using GeneXus.Data;using GeneXus.Data.ADO;using GeneXus.Data.NTier;using GeneXus.Procedure;using GeneXus.Utils;using GeneXus.Programs;
namespace GeneXus.Programs{
	public class pcnv520 : GXProcedure
	{
		/// <summary>
		/// Standalone entry point: it creates its own context, loads the data stores and marks
		/// itself main, so cleanup will close the connections. Of the four stores fetched, only
		/// dsDefault is used by the statements below.
		/// </summary>
		public pcnv520( )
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

		public pcnv520( IGxContext context )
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

		public decimal executeUdp( )
		{
			execute(ref aP0_CfVersion);
			return AV8CfVersion ;
		}

		/// <summary>
		/// Runs the conversion on a separate instance on a thread-pool thread. aP0_CfVersion
		/// receives this instance's field, not the 52 that the queued run sets.
		/// </summary>
		public void executeSubmit( ref decimal aP0_CfVersion )
		{
			pcnv520 objpcnv520;
			objpcnv520 = new pcnv520();
			objpcnv520.AV8CfVersion = aP0_CfVersion;
			objpcnv520.context.SetSubmitInitialConfig(context);
			objpcnv520.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new WaitCallback(executePrivateCatch)),(object)(objpcnv520));
			aP0_CfVersion=this.AV8CfVersion;
		}

		/// <summary>
		/// An exception from the background run is written to the event log under "Design" and then
		/// rethrown on the pool thread.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pcnv520)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			/* Using cursor RGZ */
			cmdBuffer="  ALTER TABLE [Movimien] ADD [MovFicId] SMALLINT NULL ";
			// The final argument is null, so no error routine is attached to this command; the
			// error mask set on the next line applies.
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* Using cursor RGZ */
			cmdBuffer="  ALTER TABLE [FicCod] ADD [FicGenMov] SMALLINT NULL ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* Using cursor RGZ */
			cmdBuffer="  ALTER TABLE [Ficha] ADD [FicMovId] INT NULL,[FicEstado] SMALLINT NULL ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* Using cursor RGZ */
			cmdBuffer="  ALTER TABLE [FicCod] ADD [FicConcM] SMALLINT NULL, [FicConcJ] SMALLINT NULL ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* Using cursor RGZ */
			cmdBuffer="  CREATE NONCLUSTERED INDEX [IFICCOD1] ON [FicCod] ([FicConcM]) ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* Using cursor RGZ */
			cmdBuffer="  CREATE NONCLUSTERED INDEX [IFICCOD2] ON [FicCod] ([FicConcJ]) ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* Using cursor RGZ */
			cmdBuffer="  UPDATE [Ficha] SET [FicEstado] = 0 ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* Using cursor RGZ */
			cmdBuffer="  UPDATE [Ficha] SET [FicMovId] = 0 ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* Using cursor RGZ */
			cmdBuffer="  UPDATE [FicCod] SET [FicGenMov] = 0 ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* Using cursor RGZ */
			cmdBuffer="  UPDATE [Movimien] SET [MovFicId] = 0 ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* Using cursor RGZ */
			cmdBuffer="  UPDATE [FicCod] SET [FicConcM] = 0 ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* Using cursor RGZ */
			cmdBuffer="  UPDATE [FicCod] SET [FicConcJ] = 0 ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			// The version is set only after every statement has run. ppargns receives it by ref,
			// so the caller gets whatever value remains after that call.
			AV8CfVersion = 52;
			GXt_char1 = "VARIOS";
			GXt_char2 = "VERGEN";
			GXt_int3 = 0;
			new ppargns(context ).execute(  ref  GXt_char1,  ref  GXt_char2,  ref  GXt_int3,  ref  AV8CfVersion) ;
			// pactversion also takes its argument by ref; the value it leaves in
			// AV9CfversionPrograma is not read afterwards.
			AV9CfversionPrograma = 10.62m;
			new pactversion(context ).execute(  ref  AV9CfversionPrograma) ;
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
		/// AV8CfVersion is not reset here, because execute assigns it before calling initialize and
		/// that value must survive.
		/// </summary>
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
		private string cmdBuffer ;
		private string GXt_char1 ;
		private string GXt_char2 ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private decimal aP0_CfVersion ;
		private GxCommand RGZ ;
	}

}
