/*
 * Creates the UAUDITORI nonclustered index on Auditori over AudFecha, AudCorrela and AudLinea, but
 * only when those three column rows are found and no non-unique, non-primary-key index with that
 * name exists. It then passes CfVersion 61 to ppargns and 10.72 to pactversion. The command
 * carries S111 as its error handler, which logs a composed message and sets context.Gx_eop.
 * execute catches ReturnInErrorHandlerException, runs cleanup and still copies the version back to
 * the caller.
 */
using GeneXus;using System;using System.Collections;using System.Xml.Serialization;using System.Data;using System.Diagnostics;using System.Net;using System.Threading;using GeneXus.Application;using GeneXus.Data;using GeneXus.Data.ADO;using GeneXus.Data.NTier;using GeneXus.Procedure;using GeneXus.Utils;using GeneXus.Programs;
namespace GeneXus.Programs{
	public class pcnv610 : GXProcedure
	{
		public pcnv610( )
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

		public pcnv610( IGxContext context )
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
			execute(ref aP0_CfVersion);
			return AV8CfVersion ;
		}

		public void executeSubmit( ref decimal aP0_CfVersion )
		{
			pcnv610 objpcnv610;
			objpcnv610 = new pcnv610();
			objpcnv610.AV8CfVersion = aP0_CfVersion;
			objpcnv610.context.SetSubmitInitialConfig(context);
			objpcnv610.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new WaitCallback(executePrivateCatch)),(object)(objpcnv610));
			aP0_CfVersion=this.AV8CfVersion;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pcnv610)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// S111 reports Gx_etb as the table, so a failure in this statement is logged with
			// table "N/A".
			context.Gx_etb = "N/A";
			/* Using cursor RGZ */
			cmdBuffer="  IF (SELECT count(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = \'Auditori\' AND (COLUMN_NAME = \'AudFecha\' OR COLUMN_NAME = \'AudCorrela\' OR COLUMN_NAME = \'AudLinea\')) = 3 AND NOT EXISTS (SELECT 1 FROM sys.indexes WHERE name = \'UAUDITORI\' and is_unique = 0 and is_primary_key = 0) BEGIN CREATE NONCLUSTERED INDEX [UAUDITORI] ON [Auditori] ([AudFecha],[AudCorrela],[AudLinea]) END ";
			// Passing S111 as the handler is what routes a failure of this statement into the log
			// routine below.
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(S111, context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			AV8CfVersion = 61;
			GXt_char1 = "VARIOS";
			GXt_char2 = "VERGEN";
			GXt_int3 = 0;
			new ppargns(context ).execute(  ref  GXt_char1,  ref  GXt_char2,  ref  GXt_int3,  ref  AV8CfVersion) ;
			AV9CfversionPrograma = 10.72m;
			new pactversion(context ).execute(  ref  AV9CfversionPrograma) ;
			cleanup();
		}

		/// <summary>
		/// Builds a four-part message separated by carriage returns. For Gx_err 1 the first part is
		/// "PCnv610 Error 1", trimmed from a width-3 number. The full message is written to SdtLog
		/// under "PCnv" with 30, and then context.Gx_eop is set to 2.
		/// </summary>
		protected void S111( )
		{
			/* 'ERRORES' Routine */
			returnInSub = false;
			Gx_msg = AV15Pgmname + " Error " + StringUtil.Trim( StringUtil.Str( (decimal)(context.Gx_err), 3, 0)) + StringUtil.Chr( 13);
			Gx_msg = Gx_msg + " - Operación: " + context.Gx_ope + StringUtil.Chr( 13);
			Gx_msg = Gx_msg + " - Error nativo: " + context.Gx_dbt + StringUtil.Chr( 13);
			Gx_msg = Gx_msg + " - Tabla: " + context.Gx_etb;
			new GeneXus.Core.genexus.common.SdtLog(context).write( Gx_msg, "PCnv", 30) ;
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

		/// <summary>
		/// AV15Pgmname must be set here because S111 uses it as the prefix of every logged message.
		/// ErrorHandler is also created here, fresh on each run.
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
			AV15Pgmname = "PCnv610";
			AV15Pgmname = "PCnv610";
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
