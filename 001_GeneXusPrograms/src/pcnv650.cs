/*
 * Upgrades the Default database to configuration version 65 in a form that can be rerun. Each
 * statement first checks the system catalog, and it adds the FunUsuUpn column, the TipoObs table,
 * the Cronogra.TipoObsCod column or the ICRONOG7 index only when that item is missing. Every
 * command carries S111 as its error handler, which logs the context's error fields. Afterwards the
 * code passes version 65 to ppargns and program version 10 to pactversion.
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
	public class pcnv650 : GXProcedure
	{
		public pcnv650( )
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

		public pcnv650( IGxContext context )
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
			// If ReturnInErrorHandlerException is raised before the version is set to 65, cleanup
			// still runs and the caller gets back the value it passed in.
			try
			{
				executePrivate();
			}
			catch (ReturnInErrorHandlerException)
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
			pcnv650 objpcnv650;
			objpcnv650 = new pcnv650();
			objpcnv650.AV8CfVersion = aP0_CfVersion;
			objpcnv650.context.SetSubmitInitialConfig(context);
			objpcnv650.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpcnv650);
			aP0_CfVersion=this.AV8CfVersion;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pcnv650)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			/* GeneXus formulas. */
			this.context.Gx_etb = "N/A";
			cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Funciona' AND COLUMN_NAME = 'FunUsuUpn') BEGIN ALTER TABLE [Funciona] ADD [FunUsuUpn] VARCHAR(100) NULL END; ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true,false, new GxErrorHandler(S111,this.context.ErrorHandlerInfo));RGZ.ErrorMask = (GxErrorMask)(GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK);
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			this.context.Gx_etb = "N/A";
			// The existence check matches the table name only, in any schema.
			cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM sys.tables WHERE NAME = 'TipoObs') BEGIN CREATE TABLE [TipoObs] ([TipoObsCod] CHAR(10) NOT NULL, [TipoObsDet] VARCHAR(100) NULL, [TipoObsIna] BIT NULL, PRIMARY KEY ( [TipoObsCod] )) END ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true,false, new GxErrorHandler(S111,this.context.ErrorHandlerInfo));RGZ.ErrorMask = (GxErrorMask)(GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK);
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			this.context.Gx_etb = "N/A";
			cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Cronogra' AND COLUMN_NAME = 'TipoObsCod') BEGIN ALTER TABLE [Cronogra] ADD [TipoObsCod] CHAR(10) NULL END ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true,false, new GxErrorHandler(S111,this.context.ErrorHandlerInfo));RGZ.ErrorMask = (GxErrorMask)(GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK);
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			this.context.Gx_etb = "N/A";
			// Runs after the column is added, because the index needs TipoObsCod; the check
			// matches the index name in sys.indexes without filtering on a table.
			cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM sys.indexes WHERE name = 'ICRONOG7' and is_unique = 0 and is_primary_key = 0) BEGIN CREATE NONCLUSTERED INDEX [ICRONOG7] ON [Cronogra] ([TipoObsCod]) END ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer,dsDefault,0, true,false, new GxErrorHandler(S111,this.context.ErrorHandlerInfo));RGZ.ErrorMask = (GxErrorMask)(GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK);
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			AV8CfVersion = 65;
			GXt_char1 = "VARIOS";
			GXt_char2 = "VERGEN";
			GXt_int3 = 0;
			new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
			AV9CfVersionPrograma = 10;
			// pactversion takes a decimal by ref, so the short is copied into GXt_decimal4 and
			// converted back afterwards. Convert.ToInt16 rounds, so a returned 10.67 becomes 11,
			// and a value outside the short range throws OverflowException.
			GXt_decimal4 = AV9CfVersionPrograma;
			new pactversion(context ).execute( ref  GXt_decimal4) ;
			AV9CfVersionPrograma = Convert.ToInt16( GXt_decimal4);
			cleanup();
		}

		/// <summary>
		/// Error routine for the commands. It builds a message such as "PCnv650 Error 1", adds the
		/// operation, the native error and the table, and separates the parts with carriage
		/// returns. It writes the message to the log under "PCnv" with level 30 and sets
		/// context.Gx_eop to 2.
		/// </summary>
		protected void S111( )
		{
			/* 'ERROR' Routine */
			returnInSub = false;
			// Str formats Gx_err to a width of three with no decimals, and Trim removes the
			// padding.
			Gx_msg = AV13Pgmname+" Error "+StringUtil.Trim( StringUtil.Str( (decimal)(context.Gx_err), 3, 0))+StringUtil.Chr( 13);
			Gx_msg = Gx_msg+" - Operación: "+context.Gx_ope+StringUtil.Chr( 13);
			Gx_msg = Gx_msg+" - Error nativo: "+context.Gx_dbt+StringUtil.Chr( 13);
			Gx_msg = Gx_msg+" - Tabla: "+context.Gx_etb;
			new GeneXus.Core.genexus.common.SdtLog(context).write( Gx_msg, "PCnv", (short)(30));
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
			/* GeneXus formulas. */
			cmdBuffer = "";
			ErrorHandler = new GxErrorHandler();
			GXt_char1 = "";
			GXt_char2 = "";
			Gx_msg = "";
			AV13Pgmname = "";
			AV13Pgmname = "PCnv650";
			AV13Pgmname = "PCnv650";
			context.Gx_err = 0 ;
		}

		private short GXt_int3 ;
		private short AV9CfVersionPrograma ;
		private decimal AV8CfVersion ;
		private decimal GXt_decimal4 ;
		private string cmdBuffer ;
		private string GXt_char1 ;
		private string GXt_char2 ;
		private string Gx_msg ;
		private string AV13Pgmname ;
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
