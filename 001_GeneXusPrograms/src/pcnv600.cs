/*
 * Runs a fixed sequence of SQL Server schema changes on the Default data store, mostly on the
 * Funciona, FunSegAg and Rubros tables. It then passes conversion version 60 to ppargns and
 * program version 10.71 to pactversion. Each statement is built into cmdBuffer, wrapped in a
 * GxCommand bound to the error routine S111, executed and dropped before the next one starts. S111
 * logs the error code, the operation, the native error text and context.Gx_etb, and it sets
 * context.Gx_eop. Most statements check INFORMATION_SCHEMA or sys catalogs first, so a column that
 * already has the target shape is skipped.
 */
using GeneXus.Application;
using GeneXus.Data.ADO;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Utils;
using GeneXus.Core.genexus.common;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Search;
using System;
using GeneXus.Programs;
namespace GeneXus.Programs
{
	public class pcnv600 : GXProcedure
	{
		public pcnv600( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			// The four data stores are looked up by name, but the shown statements all run through
			// dsDefault.
			dsTELLAVIO_SIPS = (IGxDataStore)context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = (IGxDataStore)context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = (IGxDataStore)context.GetDataStore("Master");
			dsDefault = (IGxDataStore)context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcnv600( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = (IGxDataStore)context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = (IGxDataStore)context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = (IGxDataStore)context.GetDataStore("Master");
			dsDefault = (IGxDataStore)context.GetDataStore("Default");
		}

		/// <summary>
		/// aP0_CfVersion is both input and output, and the caller receives whatever AV8CfVersion
		/// holds when the run ends.
		/// </summary>
		public void execute( ref decimal aP0_CfVersion )
		{
			this.AV8CfVersion = aP0_CfVersion;
			initialize();
			try
			{
				executePrivate();
			}
			catch ( GeneXus.Data.ReturnInErrorHandlerException )
			{
				cleanup();
				aP0_CfVersion=this.AV8CfVersion;
				return  ;
			}
			aP0_CfVersion=this.AV8CfVersion;
		}

		public decimal executeUdp( )
		{
			execute(ref aP0_CfVersion);
			return AV8CfVersion ;
		}

		public void executeSubmit( ref decimal aP0_CfVersion )
		{
			pcnv600 objpcnv600;
			objpcnv600 = new pcnv600();
			objpcnv600.AV8CfVersion = aP0_CfVersion;
			objpcnv600.context.SetSubmitInitialConfig(context);
			objpcnv600.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpcnv600);
			aP0_CfVersion=this.AV8CfVersion;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pcnv600)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		private void executePrivate( )
		{
			// Gx_etb is the table label that S111 puts in its log line, and "N/A" is reset before
			// every statement.
			context.Gx_etb = "N/A";
			cmdBuffer = "  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Funciona' AND COLUMN_NAME = 'FunPwdAg') BEGIN ALTER TABLE [Funciona] ALTER COLUMN [FunPwdAg] VarChar(512) NULL END " ;
			// The error handler delegate points at S111, so a failing statement is logged through
			// SdtLog instead of only raising.
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new ErrorHandler(S111), this.context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			context.Gx_etb = "N/A";
			cmdBuffer = "  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Funciona' AND COLUMN_NAME = 'FunPwdAgAu') BEGIN ALTER TABLE [Funciona] ALTER COLUMN [FunPwdAgAu] VarChar(512) NULL END " ;
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new ErrorHandler(S111), this.context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			context.Gx_etb = "N/A";
			cmdBuffer = "  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Funciona' AND COLUMN_NAME = 'FunPwAgBck') BEGIN ALTER TABLE [Funciona] ADD [FunPwAgBck] VarChar(512) NULL END " ;
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new ErrorHandler(S111), this.context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			context.Gx_etb = "N/A";
			// Drops whatever primary key FunSegAg has, looking its name up in sys.key_constraints.
			// This must come before PwdAgFun is altered and the key is re-created on (FunId,
			// PwdAgFun), because SQL Server will not alter a column that belongs to a primary key.
			cmdBuffer = "  DECLARE @table NVARCHAR(512), @sql NVARCHAR(MAX) SELECT @table = N'FunSegAg' SELECT @sql = 'ALTER TABLE ' + @table + ' DROP CONSTRAINT ' + name + ';' FROM sys.key_constraints WHERE [type] = 'PK' AND [parent_object_id] = OBJECT_ID(@table) EXEC sp_executeSQL @sql " ;
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new ErrorHandler(S111), this.context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			context.Gx_etb = "N/A";
			cmdBuffer = "  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'FunSegAg' AND COLUMN_NAME = 'PwdAgFun') BEGIN ALTER TABLE [FunSegAg] ALTER COLUMN [PwdAgFun] VarChar(512) NOT NULL END " ;
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new ErrorHandler(S111), this.context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			context.Gx_etb = "N/A";
			// This statement has no existence check. On a rerun it still works because the step
			// above has just dropped the existing key.
			cmdBuffer = "  ALTER TABLE [FunSegAg] ADD CONSTRAINT PK__FUNSEGAG__5006DFF2 PRIMARY KEY (FunId,PwdAgFun); " ;
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new ErrorHandler(S111), this.context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			context.Gx_etb = "N/A";
			cmdBuffer = "  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Funciona' AND COLUMN_NAME = 'FunCamCon') BEGIN ALTER TABLE [Funciona] ADD [FunCamCon] CHAR(1) NULL END " ;
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new ErrorHandler(S111), this.context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			context.Gx_etb = "N/A";
			// The foreign key named IRUBROS1 is removed first, and the next statement then removes
			// a non-unique, non-primary index with the same name.
			cmdBuffer = "  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Rubros' AND COLUMN_NAME = 'RubCCId') BEGIN IF (OBJECT_ID('IRUBROS1', 'F') IS NOT NULL) ALTER TABLE [Rubros] DROP CONSTRAINT IRUBROS1 END " ;
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new ErrorHandler(S111), this.context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			context.Gx_etb = "N/A";
			cmdBuffer = "  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Rubros' AND COLUMN_NAME = 'RubCCId') BEGIN IF ((SELECT object_id FROM sys.indexes WHERE name = 'IRUBROS1' and is_unique = 0 and is_primary_key = 0) IS NOT NULL) DROP INDEX IRUBROS1 ON [Rubros] END " ;
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new ErrorHandler(S111), this.context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKLOOPLOCK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			// The value 60 is set only after all the DDL statements have been issued.
			AV8CfVersion = 60m ;
			GXt_char1 = "VARIOS" ;
			GXt_char2 = "VERGEN" ;
			GXt_int3 = 0 ;
			// All four arguments are passed by ref, so AV8CfVersion after this call is whatever
			// ppargns leaves in it, and execute returns that value.
			new ppargns(context ).execute(  ref GXt_char1,  ref GXt_char2,  ref GXt_int3,  ref AV8CfVersion) ;
			AV9CfversionPrograma = 10.71m ;
			new pactversion(context ).execute(  ref AV9CfversionPrograma) ;
			cleanup();
		}

		/// <summary>
		/// Error routine for every GxCommand above. Example: with Gx_err 5 the message starts
		/// "PCnv600 Error 5" followed by a carriage return, then the operation, native text and
		/// table lines.
		/// </summary>
		protected void S111( )
		{
			/* 'ERROR' Routine */
			returnInSub = false;
			// Str with length 3 and 0 decimals right-aligns the code in three characters, and Trim
			// removes the padding.
			Gx_msg = AV15Pgmname+" Error "+StringUtil.Trim( StringUtil.Str( (decimal)(context.Gx_err), 3, 0))+StringUtil.Chr( 13);
			Gx_msg = Gx_msg+" - Operación: "+context.Gx_ope+StringUtil.Chr( 13);
			Gx_msg = Gx_msg+" - Error nativo: "+context.Gx_dbt+StringUtil.Chr( 13);
			Gx_msg = Gx_msg+" - Tabla: "+context.Gx_etb;
			new GeneXus.Core.genexus.common.SdtLog(context).write(Gx_msg, "PCnv", (short)(30));
			// Sets the context's error operation flag to 2 once the message has been written.
			context.Gx_eop = 2;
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
			cmdBuffer = "" ;
			ErrorHandler = new GxErrorHandler();
			GXt_char1 = "" ;
			GXt_char2 = "" ;
			Gx_msg = "" ;
			AV15Pgmname = "" ;
			// AV15Pgmname is the prefix of every S111 log message.
			AV15Pgmname = "PCnv600";
			AV15Pgmname = "PCnv600";
			context.Gx_err = 0;
		}

		private short GXt_int3 ;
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
		private decimal aP0_CfVersion ;
		private GxCommand RGZ ;
		private GxErrorHandler ErrorHandler ;
	}

}
