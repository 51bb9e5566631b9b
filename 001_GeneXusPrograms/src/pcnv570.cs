/*
 * Converts the database from level 56 to 57 by running a fixed list of SQL Server statements on
 * the Default data store, then records the new level. The statements redefine the CalFerId columns
 * of CalFer, CalFer1, GruposHo and CargosFu as CHAR(2), dropping and recreating the primary keys
 * and indexes that cover them. executePrivate runs them in order through ExecuteReorgStatement. It
 * then stores 57 in the VERGEN parameter and hands it back by reference, so the caller's chain
 * moves on to its next step.
 */
namespace GeneXus.Programs {
	using System;
	using System.Threading;
	using GeneXus.Application;
	using GeneXus.Data;
	using GeneXus.Data.ADO;
	using GeneXus.Data.NTier;
	using GeneXus.Procedure;
	using GeneXus.Utils;

	public class pcnv570 : GXProcedure
	{
		private short GXt_int3;
		private decimal AV8CfVersion;
		private decimal AV9CfversionPrograma;
		private string cmdBuffer;
		private string GXt_char1;
		private string GXt_char2;
		/// <summary>
		/// Data stores resolved by name in both constructors; the statements run on dsDefault.
		/// </summary>
		private IGxDataStore dsTELLAVIO_SIPS;
		private IGxDataStore dsTELLAVIO_MASTER;
		private IGxDataStore dsMaster;
		private IGxDataStore dsDefault;
		private decimal aP0_CfVersion;
		/// <summary>
		/// Command for the current statement, recreated and dropped for each one.
		/// </summary>
		private GxCommand RGZ;

		public pcnv570()
		{
			this.context = new GxContext();
			DataStoreUtil.LoadDataStores(this.context);
			dsTELLAVIO_SIPS = this.context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = this.context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = this.context.GetDataStore("Master");
			dsDefault = this.context.GetDataStore("Default");
			IsMain = true;
			this.context.SetDefaultTheme("Gente");
		}

		public pcnv570(IGxContext context)
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// There is no exception handler here. A failing statement propagates to the caller, and
		/// the level is not written back.
		/// </summary>
		public void execute(ref decimal aP0_CfVersion)
		{
			this.AV8CfVersion = aP0_CfVersion;
			initialize();
			executePrivate();
			aP0_CfVersion = this.AV8CfVersion;
		}

		/// <summary>
		/// Passes the aP0_CfVersion field as input and returns the resulting level, which is 57
		/// after a full run.
		/// </summary>
		public decimal executeUdp()
		{
			execute(ref aP0_CfVersion);
			return AV8CfVersion;
		}

		/// <summary>
		/// Runs on a thread-pool thread with a fresh instance and context. The ref argument is set
		/// from this instance's field, not from the background run.
		/// </summary>
		public void executeSubmit(ref decimal aP0_CfVersion)
		{
			pcnv570 objpcnv570 = new pcnv570();
			objpcnv570.AV8CfVersion = aP0_CfVersion;
			objpcnv570.context.SetSubmitInitialConfig(context);
			objpcnv570.initialize();
			ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)), objpcnv570);
			aP0_CfVersion = this.AV8CfVersion;
		}

		private void executePrivateCatch(object stateInfo)
		{
			try
			{
				((pcnv570)stateInfo).executePrivate();
			}
			catch (Exception e)
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		private void executePrivate()
		{
			// The primary key's name is looked up in sys.key_constraints and the key is dropped
			// through dynamic SQL, because the key column cannot be altered while the key exists.
			ExecuteReorgStatement("  DECLARE @table NVARCHAR(512), @sql NVARCHAR(MAX) SELECT @table = N'CalFer' SELECT @sql = 'ALTER TABLE ' + @table + ' DROP CONSTRAINT ' + name + ';' FROM sys.key_constraints WHERE [type] = 'PK' AND [parent_object_id] = OBJECT_ID(@table) EXEC sp_executeSQL @sql ");
			ExecuteReorgStatement("  ALTER TABLE [CalFer] ALTER COLUMN [CalFerId] CHAR(2) NOT NULL ");
			ExecuteReorgStatement("  ALTER TABLE [CalFer] ALTER COLUMN [CalFerDsc] CHAR(100) NOT NULL ");
			// Re-added after both columns are redefined. No constraint name is given, so a later
			// drop has to look the name up again.
			ExecuteReorgStatement("  ALTER TABLE [CalFer] ADD PRIMARY KEY ([CalFerId]) ");
			// The index over GHCalFerId is dropped before the column change and recreated with the
			// same name and column after it.
			ExecuteReorgStatement("  DROP INDEX [IGRUPOS1] ON [GruposHo] ");
			ExecuteReorgStatement("  ALTER TABLE [GruposHo] ALTER COLUMN [GHCalFerId] CHAR(2) NULL ");
			ExecuteReorgStatement("  CREATE NONCLUSTERED INDEX [IGRUPOS1] ON [GruposHo] ([GHCalFerId]) ");
			// Nulls are filled with 'A' first, because the NOT NULL change below fails on a table
			// that still holds nulls.
			ExecuteReorgStatement("  UPDATE [CARGOSFU] SET CalFerId = 'A' where CalFerId Is Null ");
			ExecuteReorgStatement("  DROP INDEX [ICARGOS9] ON [CargosFu] ");
			ExecuteReorgStatement("  ALTER TABLE [CargosFu] ALTER COLUMN [CalFerId] CHAR(2) NOT NULL ");
			ExecuteReorgStatement("  CREATE NONCLUSTERED INDEX [ICARGOS9] ON [CargosFu] ([CalFerId]) ");
			ExecuteReorgStatement("  DECLARE @table NVARCHAR(512), @sql NVARCHAR(MAX) SELECT @table = N'CalFer1' SELECT @sql = 'ALTER TABLE ' + @table + ' DROP CONSTRAINT ' + name + ';' FROM sys.key_constraints WHERE [type] = 'PK' AND [parent_object_id] = OBJECT_ID(@table) EXEC sp_executeSQL @sql ");
			ExecuteReorgStatement("  ALTER TABLE [CalFer1] ALTER COLUMN [CalFerId] CHAR(2) NOT NULL ");
			// CalFer1 gets a two-column key of CalFerId and CalFerFch.
			ExecuteReorgStatement("  ALTER TABLE [CalFer1] ADD PRIMARY KEY ([CalFerId],[CalFerFch]) ");
			// Level reached by this step; it is written to VERGEN and returned by reference to the
			// caller.
			AV8CfVersion = 57;
			GXt_char1 = "VARIOS";
			GXt_char2 = "VERGEN";
			GXt_int3 = 0;
			new ppargns(context).execute(ref GXt_char1, ref GXt_char2, ref GXt_int3, ref AV8CfVersion);
			// Fixed value passed to pactversion.
			AV9CfversionPrograma = 10.68m;
			new pactversion(context).execute(ref AV9CfversionPrograma);
			cleanup();
		}

		/// <summary>
		/// Runs one statement on the Default store's connection with a new command, then drops the
		/// command.
		/// </summary>
		private void ExecuteReorgStatement(string statement)
		{
			cmdBuffer = statement;
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
		}

		/// <summary>
		/// Closes connections only when this instance owns its context, then ends the run through
		/// ExitApp.
		/// </summary>
		public override void cleanup()
		{
			CloseOpenCursors();
			if (IsMain)
			{
				context.CloseConnections();
			}
			ExitApp();
		}

		protected void CloseOpenCursors()
		{
		}

		/// <summary>
		/// Resets the working strings and the context error number before executePrivate runs.
		/// </summary>
		public override void initialize()
		{
			cmdBuffer = "";
			GXt_char1 = "";
			GXt_char2 = "";
			context.Gx_err = 0;
		}
	}
}
