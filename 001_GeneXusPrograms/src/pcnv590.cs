/*
 * Applies three guarded SQL Server schema changes on the Default data store, then records
 * conversion version 59 and program version 10.70. Each statement checks sys.columns first.
 * FicAnot in Ficha becomes CHAR(500) only if that column exists, MovWSRef VARCHAR(40) is added to
 * Movimien only if it is missing, and TLOrden in Tipliqui becomes SMALLINT only if it exists, so a
 * rerun skips changes that no longer apply. Every command is given S111 as its error handler,
 * which writes the error code, operation, native error and table to the log. execute treats
 * ReturnInErrorHandlerException as an early exit, and still cleans up and copies the version back.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Resources;
using GeneXus.Procedure;
using GeneXus.XML;
using System.Xml.Serialization;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs {
	using GeneXus.Data;
	using GeneXus.Data.NTier;
	public class pcnv590 : GXProcedure {
		public pcnv590( )
		{
			context = new GxContext(  );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = (IGxDataStore)(this.context.GetDataStore("TELLAVIO_SIPS"));
			dsTELLAVIO_MASTER = (IGxDataStore)(this.context.GetDataStore("TELLAVIO_MASTER"));
			dsMaster = (IGxDataStore)(this.context.GetDataStore("Master"));
			dsDefault = (IGxDataStore)(this.context.GetDataStore("Default"));
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcnv590( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = (IGxDataStore)(context.GetDataStore("TELLAVIO_SIPS"));
			dsTELLAVIO_MASTER = (IGxDataStore)(context.GetDataStore("TELLAVIO_MASTER"));
			dsMaster = (IGxDataStore)(context.GetDataStore("Master"));
			dsDefault = (IGxDataStore)(context.GetDataStore("Default"));
		}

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
				// The early exit skips the cleanup call at the end of executePrivate, so it has to
				// be made here before returning.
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
			pcnv590 objpcnv590;
			objpcnv590 = new pcnv590();
			objpcnv590.AV8CfVersion = aP0_CfVersion;
			objpcnv590.context.SetSubmitInitialConfig(context);
			objpcnv590.initialize();
			ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),(Object)(objpcnv590));
			aP0_CfVersion=this.AV8CfVersion;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pcnv590)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw ;
			}
		}

		void executePrivate( )
		{
			// Gx_etb becomes the "Tabla" part of the S111 message; it is reset to "N/A" before
			// each statement, so the log never shows a table name for these commands.
			context.Gx_etb = "N/A";
			cmdBuffer="  IF EXISTS (SELECT 1 FROM sys.columns WHERE Name = 'FicAnot' AND Object_ID = Object_ID('Ficha')) BEGIN ALTER TABLE [Ficha] ALTER COLUMN [FicAnot] CHAR(500) NULL END ; ";
			// Passing S111 wrapped in a GxErrorHandler routes database errors from this statement
			// to the logging routine instead of leaving them unhandled.
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			context.Gx_etb = "N/A";
			cmdBuffer="  IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE Name = 'MovWSRef' AND Object_ID = Object_ID('Movimien')) BEGIN ALTER TABLE [Movimien] ADD [MovWSRef] VARCHAR(40) NULL END ; ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			context.Gx_etb = "N/A";
			cmdBuffer="  IF EXISTS (SELECT 1 FROM sys.columns WHERE Name = 'TLOrden' AND Object_ID = Object_ID('Tipliqui')) BEGIN ALTER TABLE [Tipliqui] ALTER COLUMN [TLOrden] SMALLINT NULL END ; ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, new GxErrorHandler(new ErrorHandler(S111), context.ErrorHandlerInfo));
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKOBJEXIST;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			// Assigned only after all three statements have run, and then persisted through
			// ppargns under VARIOS/VERGEN.
			AV8CfVersion = 59;
			GXt_char1 = "VARIOS";
			GXt_char2 = "VERGEN";
			GXt_int3 = 0;
			new GeneXus.Programs.ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
			// The program version is a decimal literal; pactversion receives it by ref.
			AV9CfversionPrograma = 10.70m;
			new GeneXus.Programs.pactversion(context ).execute( ref  AV9CfversionPrograma) ;
			cleanup();
		}

		/// <summary>
		/// Builds the error text from the context's error fields and writes it to the log with
		/// source "PCnv" and level 30. It then sets Gx_eop to 2 on the context.
		/// </summary>
		protected void S111( )
		{
			returnInSub = false;
			// Str gives the error code three places with no decimals, and Trim removes the
			// padding. For example, Gx_err 5 becomes "  5", then "5", giving "PCnv590 Error 5"
			// followed by a carriage return.
			Gx_msg = AV15Pgmname+" Error "+StringUtil.Trim( StringUtil.Str( (decimal)(context.Gx_err), 3, 0))+StringUtil.Chr( 13);
			Gx_msg = Gx_msg+" - Operación: "+context.Gx_ope+StringUtil.Chr( 13);
			Gx_msg = Gx_msg+" - Error nativo: "+context.Gx_dbt+StringUtil.Chr( 13);
			Gx_msg = Gx_msg+" - Tabla: "+context.Gx_etb;
			new GeneXus.Core.genexus.common.SdtLog(context).write( Gx_msg,  "PCnv",  (short)(30));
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
		/// Clears the working strings and fixes the program name used as the log-message prefix; it
		/// runs before every execution, including on the instance that executeSubmit queues.
		/// </summary>
		public override void initialize( )
		{
			cmdBuffer = "";
			ErrorHandler = new GxErrorHandler();
			GXt_char1 = "";
			GXt_char2 = "";
			Gx_msg = "";
			AV15Pgmname = "";
			AV15Pgmname = "PCnv590";
			AV15Pgmname = "PCnv590";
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
