/*
 * Runs a fixed sequence of schema changes and one data update on the AcumHL and Movimien tables of
 * the Default data store. It then records version 46 through ppargns and passes 10.53 to
 * pactversion. Each statement is built as a raw command, executed and dropped before the next one
 * starts. The caller's version argument comes back holding whatever AV8CfVersion holds after
 * ppargns returns.
 */
using System;
using System.Web.Security;
using GeneXus;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs
{
	public class pcnv460 : GXProcedure
	{
		public pcnv460( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			context.SetDefaultTheme("Gente");
		}

		public pcnv460( IGxContext context )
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

		/// <summary>
		/// Passes the private aP0_CfVersion field, which starts at 0, but executePrivate replaces
		/// the value with 46 before ppargns and the return.
		/// </summary>
		public decimal executeUdp( )
		{
			execute(ref aP0_CfVersion);
			return AV8CfVersion ;
		}

		public void executeSubmit( ref decimal aP0_CfVersion )
		{
			pcnv460 objpcnv460;
			objpcnv460 = new pcnv460();
			objpcnv460.AV8CfVersion = aP0_CfVersion;
			objpcnv460.context.SetSubmitInitialConfig(context);
			objpcnv460.initialize();
			Submit( executePrivateCatch,objpcnv460);
			// The ref argument receives this instance's AV8CfVersion; the submitted copy writes
			// its result to its own field.
			aP0_CfVersion=this.AV8CfVersion;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pcnv460)stateInfo).executePrivate();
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
			cmdBuffer="  ALTER TABLE [AcumHL] ALTER COLUMN [AcuConteni] CHAR(2) NULL ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null ) ;
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			/* Using cursor RGZ */
			cmdBuffer="  ALTER TABLE [AcumHL] ADD [AcuFiltro] SMALLINT NULL, [AcuValor] MONEY NULL ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null ) ;
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			/* Using cursor RGZ */
			cmdBuffer="  UPDATE [AcumHL] SET [AcuFiltro] = 0\t\t ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null ) ;
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			/* Using cursor RGZ */
			cmdBuffer="  ALTER TABLE [Movimien] ADD [MovUnit2] MONEY NOT NULL CONSTRAINT MovUnit2Movimien_DEFAULT DEFAULT Convert(INT,0) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null ) ;
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			/* Using cursor RGZ */
			cmdBuffer="  ALTER TABLE [Movimien] DROP CONSTRAINT MovUnit2Movimien_DEFAULT ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null ) ;
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
			// ppargns receives the two text keys, a zero and the version by ref, so it may change
			// AV8CfVersion before the value is copied back to the caller.
			AV8CfVersion = 46;
			GXt_char1 = "VARIOS";
			GXt_char2 = "VERGEN";
			GXt_int3 = 0;
			new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
			AV10CfversionPrograma = 10.53m;
			new pactversion(context ).execute( ref  AV10CfversionPrograma) ;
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

		public override void initialize( )
		{
			cmdBuffer = "";
			GXt_char1 = "";
			GXt_char2 = "";
			context.Gx_err = 0;
		}

		private short GXt_int3 ;
		private decimal AV8CfVersion ;
		private decimal AV10CfversionPrograma ;
		private string cmdBuffer ;
		private string GXt_char1 ;
		private string GXt_char2 ;
		private IGxDataStore dsTELLAVIO_SIPS;
		private IGxDataStore dsTELLAVIO_MASTER;
		private IGxDataStore dsMaster;
		private IGxDataStore dsDefault;
		private decimal aP0_CfVersion ;
		private GeneXus.Data.ADO.GxCommand RGZ ;
	}

}
