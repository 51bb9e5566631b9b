/*
 * Applies one schema-conversion step to the default database. It adds nullable columns to
 * TipoLice, Cronogra, Marcas and HorMarca, creates secondary indexes on some of them, and then
 * records version 64 and program version 10.75. Each change is a self-guarded T-SQL batch run
 * through a new GxCommand, with S111 as its error handler, so a failing statement is logged. Every
 * batch checks the catalog first, so running the procedure again leaves existing columns and
 * indexes alone. The version passed in is overwritten and handed back to the caller.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Metadata;
using GeneXus.Cryptography;
using GeneXus.Data;
using GeneXus.Reorg;
using GeneXus.Programs;
using GeneXus.Core.genexus.common;
namespace GeneXus.Programs {
	public class pcnv640 : GXProcedure
	{
		short GXt_int3 ;
		decimal AV8CfVersion ;
		decimal AV9CfversionPrograma ;
		string cmdBuffer ;
		string GXt_char1 ;
		string GXt_char2 ;
		String Gx_msg ;
		 string AV15Pgmname ;
		bool returnInSub ;
		IGxDataStore dsTELLAVIO_SIPS ;
		IGxDataStore dsTELLAVIO_MASTER ;
		IGxDataStore dsMaster ;
		IGxDataStore dsDefault ;
		decimal aP0_CfVersion ;
		GxCommand RGZ ;
		GxErrorHandler ErrorHandler ;
		public pcnv640( )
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

		public pcnv640( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// ReturnInErrorHandlerException is caught here so that, when executePrivate is left that
		/// way, cleanup still runs and the version still reaches the caller.
		/// </summary>
		public void execute( ref decimal aP0_CfVersion )
		{
			this.AV8CfVersion = aP0_CfVersion;
			initialize();
			try
			{
				executePrivate();
			}
			catch ( ReturnInErrorHandlerException )
			{
				cleanup();
				aP0_CfVersion=this.AV8CfVersion;
				return;
			}
			aP0_CfVersion=this.AV8CfVersion;
		}

		/// <summary>
		/// Uses the current value of the aP0_CfVersion field as input and returns the version left
		/// in AV8CfVersion, which is 64 after a normal run.
		/// </summary>
		public decimal executeUdp( )
		{
			execute(ref aP0_CfVersion);
			return AV8CfVersion ;
		}

		public void executeSubmit( ref decimal aP0_CfVersion )
		{
			pcnv640 objpcnv640;
			objpcnv640 = new pcnv640();
			objpcnv640.AV8CfVersion = aP0_CfVersion;
			objpcnv640.context.SetSubmitInitialConfig(context);
			objpcnv640.initialize();
			aP0_CfVersion=objpcnv640.AV8CfVersion;
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objpcnv640);
		}

		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pcnv640)stateInfo).executePrivate();
			}
			catch (Exception e)
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			/* ADD COLUMN: TLicHMId On Tipolice*/
			context.Gx_etb = "N/A";
			// The IF NOT EXISTS check against INFORMATION_SCHEMA turns the ALTER into a no-op when
			// the column is already present.
			cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'TipoLice' AND COLUMN_NAME = 'TLicHMId') BEGIN ALTER TABLE [TipoLice] ADD [TLicHMId] SMALLINT NULL END; ";
			// Each statement gets a new command bound to the default data store, with S111 as the
			// handler called on a database error.
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(S111, context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			// Drop releases the command before the RGZ field is reused for the next statement.
			RGZ.Drop();
			/* INDEX Secondary ITIPOLICE3 */
			context.Gx_etb = "N/A";
			// Index batches go ahead only if the column exists and no non-unique, non-primary
			// index of that name exists. Each index step must therefore follow the column it
			// covers; if it ran first, it would skip without creating anything.
			cmdBuffer="  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'TipoLice' AND COLUMN_NAME = 'TLicHMId') BEGIN IF ((SELECT object_id FROM sys.indexes WHERE name = 'ITIPOLICE3' and is_unique = 0 and is_primary_key = 0) IS NULL) CREATE NONCLUSTERED INDEX [ITIPOLICE3] ON [TipoLice] ([TLicHMId]) END; ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(S111, context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* ADD COLUMN: CroPLiCorr On Cronogra*/
			context.Gx_etb = "N/A";
			cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Cronogra' AND COLUMN_NAME = 'CroPLiCorr') BEGIN ALTER TABLE [Cronogra] ADD [CroPLiCorr] DECIMAL(10) NULL END; ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(S111, context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* INDEX Secondary iCRONOG5 */
			context.Gx_etb = "N/A";
			cmdBuffer="  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Cronogra' AND COLUMN_NAME = 'CroPLiCorr') BEGIN IF ((SELECT object_id FROM sys.indexes WHERE name = 'ICRONOG5' and is_unique = 0 and is_primary_key = 0) IS NULL) CREATE NONCLUSTERED INDEX [ICRONOG5] ON [Cronogra] ([CroPLiCorr],[CroFecha]) END; ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(S111, context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* INDEX Secondary ICRONOG6 */
			context.Gx_etb = "N/A";
			// This index depends on CroFunId, a column this procedure does not add, so the index
			// is created only if that column is already there.
			cmdBuffer="  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Cronogra' AND COLUMN_NAME = 'CroFunId') BEGIN IF ((SELECT object_id FROM sys.indexes WHERE name = 'ICRONOG6' and is_unique = 0 and is_primary_key = 0) IS NULL) CREATE NONCLUSTERED INDEX [ICRONOG6] ON [Cronogra] ([CroFunId], [CroFecha]) END; ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(S111, context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* ADD COLUMN: MarOmision On Marcas*/
			context.Gx_etb = "N/A";
			cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Marcas' AND COLUMN_NAME = 'MarOmision') BEGIN ALTER TABLE [Marcas] ADD [MarOmision] SMALLINT NULL END; ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(S111, context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* ADD COLUMN: MarDFH On Marcas*/
			context.Gx_etb = "N/A";
			cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Marcas' AND COLUMN_NAME = 'MarDFH') BEGIN ALTER TABLE [Marcas] ADD [MarDFH] SMALLINT NULL END; ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(S111, context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* ADD COLUMN: HMConOmisi On HorMarca*/
			context.Gx_etb = "N/A";
			cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMConOmisi') BEGIN ALTER TABLE [HorMarca] ADD [HMConOmisi] SMALLINT NULL END; ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(S111, context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* ADD COLUMN: HMDPInicio On HorMarca*/
			context.Gx_etb = "N/A";
			// SMALLMONEY stores fixed four-decimal values, unlike the SMALLINT columns added to
			// Marcas and HorMarca.
			cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMDPInicio') BEGIN ALTER TABLE [HorMarca] ADD [HMDPInicio] SMALLMONEY NULL END; ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(S111, context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* ADD COLUMN: HMDPFin On HorMarca*/
			context.Gx_etb = "N/A";
			cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMDPFin') BEGIN ALTER TABLE [HorMarca] ADD [HMDPFin] SMALLMONEY NULL END; ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(S111, context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* ADD COLUMN: HMConDFH On Hormarca*/
			context.Gx_etb = "N/A";
			cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMConDFH') BEGIN ALTER TABLE [HorMarca] ADD [HMConDFH] SMALLINT NULL END; ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(S111, context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			/* INDEX Secondary IHORMARCA3 */
			context.Gx_etb = "N/A";
			cmdBuffer="  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'HorMarca' AND COLUMN_NAME = 'HMConDFH') BEGIN IF ((SELECT object_id FROM sys.indexes WHERE name = 'IHORMARCA3' and is_unique = 0 and is_primary_key = 0) IS NULL) CREATE NONCLUSTERED INDEX [IHORMARCA3] ON [HorMarca] ([HMConDFH]) END; ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(S111, context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND|GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			// The new configuration version is set only after all schema batches have been issued.
			AV8CfVersion = 64;
			GXt_char1 = "VARIOS";
			GXt_char2 = "VERGEN";
			GXt_int3 = 0;
			// ppargns receives the keys "VARIOS" and "VERGEN", a zero, and the version 64, all by
			// reference.
			new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
			// The program version handed to pactversion is the fixed value 10.75.
			AV9CfversionPrograma = 10.75M;
			new pactversion(context ).execute( ref  AV9CfversionPrograma) ;
			cleanup();
		}

		/// <summary>
		/// Error handler for every command above. It builds a message from the program name, error
		/// number, operation, native error and table, writes it to the log under "PCnv" with the
		/// value 30, and sets Gx_eop to 2.
		/// </summary>
		protected void S111( )
		{
			/* 'SETERROR' Routine */
			returnInSub = false;
			// Str with width 3 and no decimals, followed by Trim, turns Gx_err into bare digits,
			// so 5 becomes "5". Each part of the message but the last ends with a carriage return,
			// Chr(13).
			Gx_msg = AV15Pgmname+" Error "+StringUtil.Trim( StringUtil.Str( (decimal)(context.Gx_err), 3, 0))+StringUtil.Chr( 13);
			Gx_msg = Gx_msg+" - Operación: "+context.Gx_ope+StringUtil.Chr( 13);
			Gx_msg = Gx_msg+" - Error nativo: "+context.Gx_dbt+StringUtil.Chr( 13);
			Gx_msg = Gx_msg+" - Tabla: "+context.Gx_etb;
			new GeneXus.Core.genexus.common.SdtLog(context ).write(Gx_msg, "PCnv", 30) ;
			context.Gx_eop = 2;
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			// ExitApp is called whether or not this instance owns its context.
			ExitApp();
		}

		protected void CloseOpenCursors( )
		{
		}

		public override void initialize( )
		{
			cmdBuffer = "";
			ErrorHandler = new GxErrorHandler();
			/* GeneXus formulas */
			GXt_char1 = "";
			GXt_char2 = "";
			Gx_msg = "";
			AV15Pgmname = "";
			// AV15Pgmname starts every error message that S111 builds.
			AV15Pgmname = "PCnv640";
			/* GeneXus formulas. */
			AV15Pgmname = "PCnv640";
			context.Gx_err = 0;
		}

	}

}
