/*
 * Runs the conversion to version 58 as a fixed sequence of SQL Server statements on the Default
 * data store. The first two statements ensure that Document.DocControl is a nullable CHAR(1)
 * column. The next four create the ActosMedic table with its indexes and its foreign key to
 * Funciona. The last adds ParValorLV to Parametr when it is missing. Each command is given an
 * error handler that calls S111, which logs the error details and sets context.Gx_eop. After all
 * statements, version 58 is written through ppargns and program version 10.69 through pactversion.
 * execute catches ReturnInErrorHandlerException, runs cleanup and still returns the current
 * CfVersion.
 */
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Db;
using GeneXus.Mail;
using GeneXus.Procedure;
using GeneXus.Resources;
using GeneXus.Security;
using GeneXus.Utils;
using GeneXus.Web.Security;
using System;
using System.Runtime.CompilerServices;
namespace GeneXus.Programs {
	public class pcnv580 : GXProcedure
	{
		public pcnv580( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = (GeneXus.Data.IGxDataStore)context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = (GeneXus.Data.IGxDataStore)context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = (GeneXus.Data.IGxDataStore)context.GetDataStore("Master");
			dsDefault = (GeneXus.Data.IGxDataStore)context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcnv580( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = (GeneXus.Data.IGxDataStore)context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = (GeneXus.Data.IGxDataStore)context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = (GeneXus.Data.IGxDataStore)context.GetDataStore("Master");
			dsDefault = (GeneXus.Data.IGxDataStore)context.GetDataStore("Default");
		}

		/// <summary>
		/// CfVersion comes back unchanged unless executePrivate reaches the point where it is set
		/// to 58.
		/// </summary>
		public void execute( ref decimal aP0_CfVersion )
		{
			this.AV8CfVersion = aP0_CfVersion;
			initialize();
			try
			{
				executePrivate();
			}
			catch ( ReturnInErrorHandlerException ) {
				cleanup();
				aP0_CfVersion=this.AV8CfVersion;
				return  ;
			}
			aP0_CfVersion=this.AV8CfVersion;
		}

		public decimal executeUdp( )
		{
			this.execute(ref aP0_CfVersion);
			return AV8CfVersion ;
		}

		/// <summary>
		/// The copy queued on the thread pool is a fresh instance with its own context, configured
		/// from this one.
		/// </summary>
		public void executeSubmit( ref decimal aP0_CfVersion )
		{
			pcnv580 objpcnv580;
			objpcnv580 = new pcnv580();
			objpcnv580.AV8CfVersion = aP0_CfVersion;
			objpcnv580.context.SetSubmitInitialConfig(context);
			objpcnv580.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objpcnv580);
			aP0_CfVersion=this.AV8CfVersion;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pcnv580)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw ;
			}
		}

		void executePrivate( )
		{
			// Gx_etb is what S111 reports as the table. Every statement sets it to "N/A", so that
			// part of the log always reads N/A.
			context.Gx_etb = "N/A" ;
			// Either branch ends with DocControl present and without the named default constraint.
			// An existing column loses its default; a missing column is added.
			cmdBuffer="  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Document' AND COLUMN_NAME = 'DocControl') BEGIN IF (OBJECT_ID('DocControlDocument_DEFAULT', 'D') IS NOT NULL) ALTER TABLE [Document] DROP CONSTRAINT DocControlDocument_DEFAULT END ELSE BEGIN ALTER TABLE [Document] ADD [DocControl] CHAR(1) NULL END; ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true, false, new GxErrorHandler( new GeneXus.Data.ErrorHandler( S111), context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			context.Gx_etb = "N/A" ;
			// Runs after the previous statement, so the column exists and has no default
			// constraint when its type is forced to nullable CHAR(1).
			cmdBuffer="  IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Document' AND COLUMN_NAME = 'DocControl') BEGIN ALTER TABLE [Document] ALTER COLUMN [DocControl] CHAR(1) NULL END; ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true, false, new GxErrorHandler( new GeneXus.Data.ErrorHandler( S111), context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			context.Gx_etb = "N/A" ;
			// The identity key starts at 1 and steps by 1. Unlike the DocControl and ParValorLV
			// statements, this statement and the three after it have no existence check, so on a
			// database that already has these objects the error goes through S111.
			cmdBuffer="  CREATE TABLE [ActosMedic] ([ActMedId] DECIMAL(12) NOT NULL IDENTITY ( 1 , 1 ), [FunId] INT NULL, [ActMedFchH] DATETIME NULL, [ActMedDiu] SMALLINT NULL, [ActMedDiuF] SMALLINT NULL, [ActMedDiuD] SMALLINT NULL, [ActMedDiuO] SMALLINT NULL, [ActMedNoc] SMALLINT NULL, [ActMedNocF] SMALLINT NULL, [ActMedNocD] SMALLINT NULL, [ActMedNocM] SMALLINT NULL, [ActMedAse] SMALLINT NULL, [ActMedAseD] SMALLINT NULL, [ActMedMovi] VARCHAR(10) NULL, [ActMedLlam] VARCHAR(20) NULL, [ActMedBase] VARCHAR(20) NULL, [ActMedObs] VARCHAR(500) NULL, PRIMARY KEY ([ActMedId])); ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true, false, new GxErrorHandler( new GeneXus.Data.ErrorHandler( S111), context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			context.Gx_etb = "N/A" ;
			cmdBuffer="  CREATE NONCLUSTERED INDEX [ITACTOSMEDICOS1] ON [ActosMedic] ([FunId]); ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true, false, new GxErrorHandler( new GeneXus.Data.ErrorHandler( S111), context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			context.Gx_etb = "N/A" ;
			// Requires Funciona to exist with FunId as a referenceable key, so it must run after
			// ActosMedic is created.
			cmdBuffer="  ALTER TABLE [ActosMedic] ADD CONSTRAINT [ITACTOSMEDICOS1] FOREIGN KEY ([FunId]) REFERENCES [Funciona]([FunId]); ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true, false, new GxErrorHandler( new GeneXus.Data.ErrorHandler( S111), context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			context.Gx_etb = "N/A" ;
			// The DESC order on ActMedFchH lists each FunId's rows from the latest date/time
			// first.
			cmdBuffer="  CREATE NONCLUSTERED INDEX [UACTOSMEDIC] ON [ActosMedic] ([FunId],[ActMedFchH] DESC); ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true, false, new GxErrorHandler( new GeneXus.Data.ErrorHandler( S111), context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			context.Gx_etb = "N/A" ;
			// This guard uses sys.columns and Object_ID instead of INFORMATION_SCHEMA, but it
			// serves the same purpose: the column is added only when missing.
			cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE Name = 'ParValorLV' AND Object_ID = Object_ID('Parametr')) BEGIN ALTER TABLE [Parametr] ADD [ParValorLV] VARCHAR(MAX) NULL END ; ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true, false, new GxErrorHandler( new GeneXus.Data.ErrorHandler( S111), context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			// The new version is set only after all six statements have been issued.
			AV8CfVersion = 58;
			GXt_char1 = "VARIOS";
			GXt_char2 = "VERGEN";
			GXt_int3 = 0;
			new ppargns(context ).execute(  ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
			AV9CfversionPrograma = 10.69m;
			new pactversion(context ).execute( ref  AV9CfversionPrograma) ;
			this.cleanup();
		}

		/// <summary>
		/// Error routine invoked through the GxErrorHandler attached to each command. It builds a
		/// message from the context's error fields, separated by carriage returns (Chr 13). It
		/// writes the message to the log and sets Gx_eop to 2.
		/// </summary>
		protected void S111( )
		{
			/* 'ERROR' Routine */
			returnInSub = false;
			// Str(value, 3, 0) pads the error number to width 3 and Trim removes the padding:
			// Gx_err 5 gives "PCnv580 Error 5" followed by a carriage return.
			Gx_msg = AV15Pgmname + " Error " + StringUtil.Trim( StringUtil.Str( (decimal)(context.Gx_err), 3, 0)) + StringUtil.Chr( 13);
			Gx_msg = Gx_msg + " - Operación: " + context.Gx_ope + StringUtil.Chr( 13);
			Gx_msg = Gx_msg + " - Error nativo: " + context.Gx_dbt + StringUtil.Chr( 13);
			Gx_msg = Gx_msg + " - Tabla: " + context.Gx_etb;
			new GeneXus.Core.genexus.common.SdtLog(context).write(Gx_msg, "PCnv", 30);
			context.Gx_eop = (short)(2);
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
			cmdBuffer = "";
			ErrorHandler = new GeneXus.Data.GxErrorHandler();
			GXt_char1 = "";
			GXt_char2 = "";
			Gx_msg = "";
			AV15Pgmname = "";
			/* GeneXus formulas. */
			AV15Pgmname = "PCnv580";
			context.Gx_err = 0;
			AV15Pgmname = "PCnv580";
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
		private GeneXus.Data.ADO.GxCommand RGZ ;
		private GxErrorHandler ErrorHandler ;
	}

}
