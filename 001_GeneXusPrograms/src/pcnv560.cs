/*
 * Upgrades the database behind the Default data store to configuration version 56. It creates the
 * Integra, IntegraEP and WSLog tables with their keys, foreign keys and an index, and adds
 * FunIdExt to the existing Funciona table. It then passes the new version to ppargns and a program
 * version to pactversion. The statements run in a fixed order because each foreign key needs its
 * referenced table to exist already. execute copies the caller's ref value in, runs initialize and
 * executePrivate, then copies AV8CfVersion back.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class pcnv560 : GXProcedure
	{
		/// <summary>
		/// Standalone constructor: builds its own context, loads the data stores and marks the
		/// instance as main, so cleanup closes the connections it opened.
		/// </summary>
		public pcnv560( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = this.context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = this.context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = this.context.GetDataStore("Master");
			dsDefault = this.context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Constructor for a call from another procedure: it shares the caller's context and leaves
		/// IsMain false, so cleanup keeps the caller's connections open.
		/// </summary>
		public pcnv560( IGxContext context )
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
			// Uses the aP0_CfVersion field as the ref slot, which starts at 0 on a new instance.
			// After a full run it returns 56, the value executePrivate stores, unless ppargns
			// changes it through its ref argument.
			execute(ref aP0_CfVersion);
			return AV8CfVersion ;
		}

		public void executeSubmit( ref decimal aP0_CfVersion )
		{
			pcnv560 objpcnv560;
			objpcnv560 = new pcnv560();
			objpcnv560.AV8CfVersion = aP0_CfVersion;
			objpcnv560.context.SetSubmitInitialConfig(context);
			objpcnv560.initialize();
			// The new instance does the work on a pool thread, with a context set up from this
			// one. This method returns at once, so the next line hands back this instance's
			// AV8CfVersion, not the 56 set by the queued run.
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpcnv560);
			aP0_CfVersion=this.AV8CfVersion;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pcnv560)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				// Logs the exception to the event log under "Design" and rethrows it, so the
				// failure is not swallowed.
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			/* GeneXus formulas. */
			cmdBuffer="  CREATE TABLE [Integra] ([IntegCod] VARCHAR(10) NOT NULL,[IntegDsc] VARCHAR(100) NULL,[IntegHab] BIT NULL,[IntegTrazH] BIT NULL,[IntegFchMo] DATETIME NULL,[IntegUsuMo] VARCHAR(20) NULL,[IntegPort] VARCHAR(10) NULL,[IntegHost] VARCHAR(40) NULL,[IntegTipoS] VARCHAR(10) NULL,[IntegHttpP] VARCHAR(10) NULL,[IntegTiene] BIT NULL,[IntegToken] VARCHAR(1000) NULL,[IntegFchCr] DATETIME NULL,[IntegValTo] DECIMAL(10) NULL,PRIMARY KEY ([IntegCod])) ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true,false, null);RGZ.ErrorMask = (GxErrorMask)(GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK);
			RGZ.ExecuteStmt() ;
			// RGZ is reused for every statement, so each command is dropped before the next one
			// replaces it.
			RGZ.Drop();
			cmdBuffer="  CREATE TABLE [IntegraEP] ([IntegCod] VARCHAR(10) NOT NULL,[IntegEPCod] VARCHAR(10) NOT NULL,[IntegEPEnd] VARCHAR(500) NULL,[IntegEPMet] VARCHAR(10) NULL,[IntegEPEsA] BIT NULL,[IntegEPBod] VARCHAR(MAX) NULL,[IntegEPAcc] VARCHAR(20) NULL,[IntegEPHab] BIT NULL,[IntegEPHea] VARCHAR(500) NULL,[IntegEPRes] VARCHAR(60) NULL,[IntegEPFch] DATETIME NULL,[IntegEPUsu] VARCHAR(20) NULL,[IntegEPJso] VARCHAR(MAX) NULL,[IntegEPNoN] BIT NULL,[IntegEPNom] CHAR(10) NULL,[IntegEPAut] VARCHAR(MAX) NULL,[IntegEPInt] VARCHAR(10) NULL,PRIMARY KEY ([IntegCod],[IntegEPCod])) ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true,false, null);RGZ.ErrorMask = (GxErrorMask)(GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK);
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			// Must follow both CREATE TABLE statements; it makes every IntegraEP row point at an
			// existing Integra code.
			cmdBuffer="  ALTER TABLE [IntegraEP] ADD CONSTRAINT [IINTEGRACIONENDPOIN1] FOREIGN KEY ( [IntegCod] ) REFERENCES [Integra]([IntegCod]) ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true,false, null);RGZ.ErrorMask = (GxErrorMask)(GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK);
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			cmdBuffer="  CREATE TABLE [WSLog] ([WSLogId] DECIMAL(12) NOT NULL IDENTITY (1,1),[WSLogURL] VARCHAR(1000) NULL,[WSLogEnt] VARCHAR(MAX) NULL,[WSLogResp] VARCHAR(MAX) NULL,[WSLogStsCo] VARCHAR(5) NULL,[WSLogError] BIT NULL,[WSLogReqFc] DATETIME NULL,[WSLogRespF] DATETIME NULL,[WSLogMet] VARCHAR(10) NULL,[IntegCod] VARCHAR(10) NULL,[IntegEPCod] VARCHAR(10) NULL,[WSLogHeads] VARCHAR(500) NULL,PRIMARY KEY ([WSLogId]))\t  ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true,false, null);RGZ.ErrorMask = (GxErrorMask)(GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK);
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			cmdBuffer="  CREATE NONCLUSTERED INDEX [IWSLOG] ON [WSLog] ([IntegCod], [IntegEPCod]) ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true,false, null);RGZ.ErrorMask = (GxErrorMask)(GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK);
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			cmdBuffer="  ALTER TABLE [WSLog] ADD CONSTRAINT [GX_008301LH] FOREIGN KEY ([IntegCod]) REFERENCES [Integra]([IntegCod]) ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true,false, null);RGZ.ErrorMask = (GxErrorMask)(GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK);
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			// Composite key to IntegraEP; since both WSLog columns allow NULL, SQL Server skips
			// the check for a log row where either one is NULL.
			cmdBuffer="  ALTER TABLE [WSLog] ADD CONSTRAINT [IWSLOG] FOREIGN KEY ([IntegCod],[IntegEPCod]) REFERENCES [IntegraEP]([IntegCod],[IntegEPCod]) ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true,false, null);RGZ.ErrorMask = (GxErrorMask)(GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK);
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			// Changes a table this procedure does not create, so Funciona must already exist.
			cmdBuffer="  ALTER TABLE [Funciona] ADD [FunIdExt] DECIMAL(10) NULL ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true,false, null);RGZ.ErrorMask = (GxErrorMask)(GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK);
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			// Set only after all the statements above have run, and handed back to the caller
			// through execute.
			AV8CfVersion = 56;
			GXt_char1 = "VARIOS";
			GXt_char2 = "VERGEN";
			GXt_int3 = 0;
			new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
			AV9CfversionPrograma = 10.67m;
			new pactversion(context ).execute( ref  AV9CfversionPrograma) ;
			cleanup();
		}

		/// <summary>
		/// Closes connections only for a standalone run, then calls ExitApp in every case;
		/// executePrivate calls it as its last step.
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

		/// <summary>
		/// Runs before each execution to clear the SQL buffer and temporary strings and reset
		/// context.Gx_err to 0.
		/// </summary>
		public override void initialize( )
		{
			/* GeneXus formulas. */
			cmdBuffer = "";
			GXt_char1 = "";
			GXt_char2 = "";
			context.Gx_err = 0 ;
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
