/*
 * Brings a SQL Server schema up to version 66 by running a fixed list of DDL statements. Each
 * statement first checks the catalog and only then adds a column, widens a column, creates a table
 * or creates an index, so running it again leaves existing objects alone. execute and
 * executeSubmit set the version field and call initialize before executePrivate. executePrivate
 * sends each statement through executeSchemaStatement on the Default data store, whose command
 * reports database errors to S111 for logging. After the DDL it records version 66 through
 * ppargns, passes 10.77 to pactversion and calls cleanup.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Utils;
using GeneXus.Resources;
using GeneXus.Programs;
using System.Threading;

namespace GeneXus.Programs {
	public class pcnv660 : GeneXus.Procedure.GXProcedure {
		/// <summary>
		/// Standalone entry: builds its own context and loads its data stores, so IsMain is true
		/// and cleanup will close this context's connections.
		/// </summary>
		public pcnv660( )
		{
			context = new GeneXus.Application.GxContext( ) ;
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = this.context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = this.context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = this.context.GetDataStore("Master");
			dsDefault = this.context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Nested entry: shares the caller's context, so IsMain is false and cleanup leaves the
		/// caller's connections open.
		/// </summary>
		public pcnv660( GeneXus.Application.IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// Runs the conversion synchronously and copies AV8CfVersion back through the ref argument.
		/// When executePrivate finishes normally, that value is 66 as left by the ppargns call.
		/// </summary>
		public void execute( ref decimal aP0_CfVersion )
		{
			this.AV8CfVersion = aP0_CfVersion;
			initialize();
			try
			{
				executePrivate();
			}
			catch (GeneXus.Data.ReturnInErrorHandlerException )
			{
				cleanup();
				aP0_CfVersion=this.AV8CfVersion;
				return  ;
			}
			aP0_CfVersion=this.AV8CfVersion;
		}

		/// <summary>
		/// Passes the aP0_CfVersion field, not a caller value, so the input is that field's current
		/// value (0 unless set), and returns the version left after the run.
		/// </summary>
		public decimal executeUdp( )
		{
			execute(ref aP0_CfVersion);
			return AV8CfVersion ;
		}

		/// <summary>
		/// Prepares a fresh instance here and runs it on a thread-pool thread. The ref argument is
		/// copied back before the work starts, so the caller gets the value it passed in, not 66.
		/// </summary>
		public void executeSubmit( ref decimal aP0_CfVersion )
		{
			pcnv660 objpcnv660 = new pcnv660();
			objpcnv660.AV8CfVersion = aP0_CfVersion;
			objpcnv660.context.SetSubmitInitialConfig(context);
			objpcnv660.initialize();
			aP0_CfVersion=objpcnv660.AV8CfVersion;
			// The callback is this object's method, but it casts the state to the new instance and
			// runs that one's executePrivate.
			ThreadPool.QueueUserWorkItem(GeneXus.Procedure.GXProcedure.PropagateCulture(new WaitCallback(executePrivateCatch)),objpcnv660);
		}

		/// <summary>
		/// Exceptions on the pool thread are written to the event log under "Design" and then
		/// rethrown.
		/// </summary>
		private void executePrivateCatch(object stateInfo)
		{
			try
			{
				((pcnv660)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		/// <summary>
		/// Statements run in this order so that each table and column exists before the index built
		/// on it. For example, GpoPLEsp is created before IGPOPLESP and CargosFu.GPLEspId is added
		/// before ICARGOSFU1.
		/// </summary>
		void executePrivate()
		{
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'IntegraEP' AND COLUMN_NAME = 'IntegEPObs') BEGIN ALTER TABLE [IntegraEP] ADD [IntegEPObs] VARCHAR(500) NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'CATEGORI' AND COLUMN_NAME = 'CatRolCod') BEGIN ALTER TABLE [CATEGORI] ADD [CatRolCod] SMALLINT NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'IntegraEP' AND COLUMN_NAME = 'IntegEPCon') BEGIN ALTER TABLE [IntegraEP] ADD [IntegEPCon] VARCHAR(MAX) NULL END; ");
			executeSchemaStatement("  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'IntegraEP' AND COLUMN_NAME = 'IntegEPAcc') BEGIN ALTER TABLE [IntegraEP] ALTER COLUMN [IntegEPAcc] VARCHAR(30) NULL END; ");
			executeSchemaStatement("  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Integra' AND COLUMN_NAME = 'IntegHost') BEGIN ALTER TABLE [Integra] ALTER COLUMN [IntegHost] VARCHAR(80) NULL END; ");
			// The guard asks INFORMATION_SCHEMA.COLUMNS for any column of PLEsp, so a table with
			// at least one column counts as present and CREATE TABLE is skipped.
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'PLEsp') BEGIN CREATE TABLE [PLEsp] ([PLEspId] INT NOT NULL IDENTITY (1,1), [PLEspDesc] VARCHAR(100) NULL, [PLEspFmaDi] SMALLINT NULL, [PLEspUltAn] SMALLINT NULL, PRIMARY KEY ([PLEspId])) END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'GpoPLEsp') BEGIN CREATE TABLE [GpoPLEsp] ([GPLEspId] INT NOT NULL IDENTITY (1,1), [GPLEspDesc] VARCHAR(100) NULL, [GPLEspDiaI] SMALLINT NULL, [GPLEspMesI] SMALLINT NULL, [GPLEspDiaF] SMALLINT NULL, [GPLEspMesF] SMALLINT NULL, [GPLEspPriP] SMALLINT NULL, [GPLEspSegP] SMALLINT NULL, [PLEspId] INT NULL, [GPLEspOrdR] SMALLINT NULL, [GPLMinDias] SMALLINT NULL, PRIMARY KEY ([GPLEspId])) END; ");
			// The index guards match by index name and exclude unique and primary-key indexes;
			// they do not check which table the index is on.
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM sys.indexes WHERE name = 'IGPOPLESP' and is_unique = 0 and is_primary_key = 0) BEGIN CREATE NONCLUSTERED INDEX [IGPOPLESP] ON [GpoPLEsp] ([PLEspId]) END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'CargosFu' AND COLUMN_NAME = 'GPLEspId') BEGIN ALTER TABLE [CargosFu] ADD [GPLEspId] INT NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM sys.indexes WHERE name = 'ICARGOSFU1' and is_unique = 0 and is_primary_key = 0) BEGIN CREATE NONCLUSTERED INDEX [ICARGOSFU1] ON [CargosFu] ([GPLEspId]) END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'PlanLice' AND COLUMN_NAME = 'PLGPLEspId') BEGIN ALTER TABLE [PlanLice] ADD [PLGPLEspId] INT NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM sys.indexes WHERE name = 'IPLANLICENCIA3' and is_unique = 0 and is_primary_key = 0) BEGIN CREATE NONCLUSTERED INDEX [IPLANLICENCIA3] ON [PlanLice] ([PLGPLEspId]) END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM sys.tables WHERE NAME = 'TipoObs') BEGIN CREATE TABLE [TipoObs] ([TipoObsCod] CHAR(10) NOT NULL, [TipoObsDet] VARCHAR(100) NULL, [TipoObsIna] BIT NULL, PRIMARY KEY ( [TipoObsCod] )) END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Cronogra' AND COLUMN_NAME = 'TipoObsCod') BEGIN ALTER TABLE [Cronogra] ADD [TipoObsCod] CHAR(10) NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM sys.indexes WHERE name = 'ICRONOG7' and is_unique = 0 and is_primary_key = 0) BEGIN CREATE NONCLUSTERED INDEX [ICRONOG7] ON [Cronogra] ([TipoObsCod]) END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMReqSupN')  BEGIN ALTER TABLE [HorMarca] ADD [HMReqSupN]  BIT NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMReqSupJo') BEGIN ALTER TABLE [HorMarca] ADD [HMReqSupJo] BIT NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMReqSupNo') BEGIN ALTER TABLE [HorMarca] ADD [HMReqSupNo] BIT NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMReqSupHE') BEGIN ALTER TABLE [HorMarca] ADD [HMReqSupHE] BIT NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMReqSupHN') BEGIN ALTER TABLE [HorMarca] ADD [HMReqSupHN] BIT NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMReqSupDF') BEGIN ALTER TABLE [HorMarca] ADD [HMReqSupDF] BIT NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMReqSupHF') BEGIN ALTER TABLE [HorMarca] ADD [HMReqSupHF] BIT NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMReqSupCL') BEGIN ALTER TABLE [HorMarca] ADD [HMReqSupCL] BIT NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMReqSupHL') BEGIN ALTER TABLE [HorMarca] ADD [HMReqSupHL] BIT NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMReqSupHD') BEGIN ALTER TABLE [HorMarca] ADD [HMReqSupHD] BIT NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMReqSupDP') BEGIN ALTER TABLE [HorMarca] ADD [HMReqSupDP] BIT NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMReqSupCO') BEGIN ALTER TABLE [HorMarca] ADD [HMReqSupCO] BIT NULL END; ");
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMReqSupCM') BEGIN ALTER TABLE [HorMarca] ADD [HMReqSupCM] BIT NULL END; ");
			// UMARCAS is the only index here with more than one key column: MarFecha descending,
			// then FunId, then MarNroJorn.
			executeSchemaStatement("  IF NOT EXISTS (SELECT 1 FROM sys.indexes WHERE name = 'UMARCAS' and is_unique = 0 and is_primary_key = 0) BEGIN CREATE NONCLUSTERED INDEX [UMARCAS] ON [Marcas] ([MarFecha] DESC, [FunId], [MarNroJorn]) END; ");
			// The version is set only after every DDL statement has been issued.
			AV8CfVersion = 66;
			GXt_char1 = "VARIOS";
			GXt_char2 = "VERGEN";
			GXt_int3 = 0;
			// The version goes by ref together with the "VARIOS"/"VERGEN" keys and a zero short,
			// so the callee may change AV8CfVersion before it is returned.
			new ppargns(context ).execute(  ref  GXt_char1,  ref  GXt_char2,  ref  GXt_int3,  ref  AV8CfVersion) ;
			AV9CfversionPrograma = (decimal)(10.77);
			new pactversion(context ).execute( ref  AV9CfversionPrograma ) ;
			// cleanup runs here on the normal path; execute calls it only on the error-handler
			// path.
			cleanup();
		}

		/// <summary>
		/// Runs one statement through a new GxCommand on the Default data store and drops it
		/// afterwards. Gx_etb is set to "N/A" so any S111 message shows no table name.
		/// </summary>
		private void executeSchemaStatement( string statement )
		{
			context.Gx_etb = "N/A";
			cmdBuffer = statement;
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new GeneXus.Data.ErrorHandler(S111), context.ErrorHandlerInfo));
			// Besides the not-found bit, the mask includes GX_ROLLBACKSAVEPOINT; other errors go
			// to S111 through the handler given to the command.
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_ROLLBACKSAVEPOINT;
			RGZ.ExecuteStmt();
			RGZ.Drop();
		}

		/// <summary>
		/// Builds a message with the program name, the error code (Str with length 3, 0 decimals,
		/// trimmed), the operation, the native error text and the table, each part ending in a
		/// carriage return. It writes the message to the log under "PCnv" with level 30 and sets
		/// Gx_eop to 2.
		/// </summary>
		protected void S111( )
		{
			returnInSub = false;
			Gx_msg = AV15Pgmname + " Error " + StringUtil.Trim( StringUtil.Str( (decimal)(context.Gx_err), 3, 0)) + StringUtil.Chr( 13);
			Gx_msg = Gx_msg + " - Operación: " + context.Gx_ope + StringUtil.Chr( 13);
			Gx_msg = Gx_msg + " - Error nativo: " + context.Gx_dbt + StringUtil.Chr( 13);
			Gx_msg = Gx_msg + " - Tabla: " + context.Gx_etb;
			new GeneXus.Core.genexus.common.SdtLog(context ).write(  Gx_msg, "PCnv", (short)(30)) ;
			context.Gx_eop = (short)(2);
		}

		/// <summary>
		/// Cursors are closed first; connections are closed only when this instance owns its
		/// context; ExitApp follows in both cases.
		/// </summary>
		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections() ;
			}
			ExitApp();
		}

		protected void CloseOpenCursors()
		{
		}

		/// <summary>
		/// Resets the string buffers, sets the program name that S111 puts at the start of each log
		/// message, and clears Gx_err before any statement runs.
		/// </summary>
		public override void initialize( )
		{
			cmdBuffer = "";
			ErrorHandler = new GxErrorHandler();
			GXt_char1 = "";
			GXt_char2 = "";
			Gx_msg = "";
			AV15Pgmname = "";
			/* GeneXus formulas. */
			AV15Pgmname = "PCnv660";
			AV15Pgmname = "PCnv660";
			context.Gx_err = 0;
		}

		/// <summary>
		/// Filled with 0 and passed by ref to ppargns.
		/// </summary>
		private short GXt_int3 ;
		/// <summary>
		/// Version value that moves between the callers and the ppargns call.
		/// </summary>
		private decimal AV8CfVersion ;
		private decimal AV9CfversionPrograma ;
		private string cmdBuffer ;
		private string GXt_char1 ;
		private string GXt_char2 ;
		private string Gx_msg ;
		private string AV15Pgmname ;
		private bool returnInSub ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		/// <summary>
		/// Backing field used only by executeUdp as its ref argument.
		/// </summary>
		private decimal aP0_CfVersion ;
		/// <summary>
		/// Holds the command for the statement being run; each call to executeSchemaStatement
		/// replaces it and drops it.
		/// </summary>
		private GxCommand RGZ ;
		private GxErrorHandler ErrorHandler ;
	}
}
