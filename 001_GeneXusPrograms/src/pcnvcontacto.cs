/*
 * Sets up message storage on the default data store. It creates the TipoMsj table and seeds it
 * with three message types: CONSUL, RECLAM and SOLIC. It then creates the Mensaje table with three
 * nonclustered indexes. Raw DDL goes through GxCommand objects that are built, executed and
 * dropped one at a time, while the seed rows go through cursors 0 to 2 of pcnvcontacto__default.
 * The order matters: TipoMsj must exist before its rows are written, and Mensaje must exist before
 * its indexes.
 */
using System;
using GeneXus.Application;
using GeneXus.Presentation.WebControls;
using GeneXus.Presentation.WebGroup;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Web;
using System.Xml.Serialization;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
namespace GeneXus.Programs
{
	public class pcnvcontacto : GXProcedure
	{
		/// <summary>
		/// A standalone instance owns its context, so IsMain is true and cleanup will close the
		/// connections.
		/// </summary>
		public pcnvcontacto( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true ;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Shares the caller's context; cleanup will not close its connections.
		/// </summary>
		public pcnvcontacto( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( )
		{
			// initialize creates pr_default with the three cursor slots that executePrivate needs.
			initialize();
			executePrivate();
		}

		public void executeSubmit( )
		{
			pcnvcontacto objpcnvcontacto;
			// The background run uses a separate instance and context, seeded from this one.
			objpcnvcontacto = new pcnvcontacto();
			objpcnvcontacto.context.SetSubmitInitialConfig(context);
			objpcnvcontacto.initialize();
			// Returns right after queueing; failures on the worker thread reach only the event log
			// through executePrivateCatch.
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpcnvcontacto);
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pcnvcontacto)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// TMCod is CHAR(7); every seeded code is at most six characters long.
			AV11sql = "CREATE TABLE [TipoMsj] ( [TMCod] CHAR(7) NOT NULL, [TMDesc] CHAR(50) NOT NULL, [TMExcSuper] CHAR(1) NULL, [TMFecCaduc] DATETIME NULL, PRIMARY KEY ( [TMCod] ))";
			cmdBuffer=" "+AV11sql+"\t\t";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0,true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			// Each command is dropped before RGZ is reassigned to the next statement.
			RGZ.Drop();
			A1822TMCod = "CONSUL";
			A1823TMDesc = "Consulta";
			A1824TMExcSuper = "N";
			// Each false flag goes into the parameter array just before its nullable column's
			// value and marks that column as carrying a value, so TMFecCaduc is written as
			// DateTime.MinValue rather than NULL.
			n1824TMExcSuper = false;
			A1825TMFecCaduc = DateTime.MinValue;
			n1825TMFecCaduc = false;
			// The cursor index follows the row: 0 is CONSUL, 1 is RECLAM and 2 is SOLIC, each with
			// its own slot in initialize.
			pr_default.execute(0, new Object[] {A1822TMCod, A1823TMDesc, n1824TMExcSuper, A1824TMExcSuper, n1825TMFecCaduc, A1825TMFecCaduc});
			pr_default.close(0);
			dsDefault.SmartCacheProvider.SetUpdated("TipoMsj");
			// The status of each insert overwrites Gx_err and Gx_emsg; a failed insert does not
			// stop the later inserts or the DDL.
			if ( (pr_default.getStatus(0) == 1) )
			{
				context.Gx_err = 1;
				Gx_emsg = (string)(context.GetMessage( "GXM_noupdate", ""));
			}
			else
			{
				context.Gx_err = 0;
				Gx_emsg = "";
			}
			A1822TMCod = "RECLAM";
			// This text has an accented character, so it depends on the column's character set.
			A1823TMDesc = "Reclamación";
			A1824TMExcSuper = "N";
			n1824TMExcSuper = false;
			A1825TMFecCaduc = DateTime.MinValue;
			n1825TMFecCaduc = false;
			pr_default.execute(1, new Object[] {A1822TMCod, A1823TMDesc, n1824TMExcSuper, A1824TMExcSuper, n1825TMFecCaduc, A1825TMFecCaduc});
			pr_default.close(1);
			dsDefault.SmartCacheProvider.SetUpdated("TipoMsj");
			if ( (pr_default.getStatus(1) == 1) )
			{
				context.Gx_err = 1;
				Gx_emsg = (string)(context.GetMessage( "GXM_noupdate", ""));
			}
			else
			{
				context.Gx_err = 0;
				Gx_emsg = "";
			}
			A1822TMCod = "SOLIC";
			A1823TMDesc = "Solicitud";
			A1824TMExcSuper = "N";
			n1824TMExcSuper = false;
			A1825TMFecCaduc = DateTime.MinValue;
			n1825TMFecCaduc = false;
			pr_default.execute(2, new Object[] {A1822TMCod, A1823TMDesc, n1824TMExcSuper, A1824TMExcSuper, n1825TMFecCaduc, A1825TMFecCaduc});
			pr_default.close(2);
			dsDefault.SmartCacheProvider.SetUpdated("TipoMsj");
			if ( (pr_default.getStatus(2) == 1) )
			{
				context.Gx_err = 1;
				Gx_emsg = (string)(context.GetMessage( "GXM_noupdate", ""));
			}
			else
			{
				context.Gx_err = 0;
				Gx_emsg = "";
			}
			// MenId is an IDENTITY column that starts at 1 and grows by 1. TMCod has the same
			// CHAR(7) type as the TipoMsj key, although this statement declares no foreign key.
			AV11sql = "CREATE TABLE [Mensaje] ( [MenId]      DECIMAL(10)    NOT NULL    IDENTITY ( 1 , 1 ), [MenFecH]    DATETIME    NOT NULL, [MenFecHLei]    DATETIME    NULL, [TMCod]      CHAR(7)    NOT NULL, [MenPregunt] CHAR(400)    NULL, [MenRespues] CHAR(400)    NULL, [FunId]     INT    NULL, [UsuNombre]  CHAR(20)    NULL, [MenFecHRes] DATETIME    NULL, PRIMARY KEY ( [MenId] ))";
			cmdBuffer=" "+AV11sql;
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0,true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			// The three indexes are on TMCod, FunId and UsuNombre, the columns that Mensaje rows
			// can be looked up by.
			cmdBuffer="  CREATE NONCLUSTERED INDEX [IMENSAJ1] ON [Mensaje] ([TMCod]) ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0,true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			cmdBuffer="  CREATE NONCLUSTERED INDEX [IMENSAJ2] ON [Mensaje] ([FunId]) ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0,true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			cmdBuffer="  CREATE NONCLUSTERED INDEX [IMENSAJ3] ON [Mensaje] ([UsuNombre]) ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0,true, false, null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			cleanup();
		}

		public override void cleanup( )
		{
			// This commit covers the three seed rows written through pr_default.
			this.context.CommitDataStores( "pcnvcontacto",pr_default);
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
			AV11sql = "";
			cmdBuffer = "";
			A1822TMCod = "";
			A1823TMDesc = "";
			A1824TMExcSuper = "";
			A1825TMFecCaduc = (DateTime)(DateTime.MinValue);
			Gx_emsg = "";
			// There are three empty slots, one for each of cursors 0, 1 and 2.
			pr_default = new DataStoreProvider(context, new pcnvcontacto__default(),
				new Object[][] {
					new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					}
				});
			context.Gx_err = 0;
		}

		private int GX_INS263 ;
		private string AV11sql ;
		private string cmdBuffer ;
		private string A1822TMCod ;
		private string A1823TMDesc ;
		private string A1824TMExcSuper ;
		private string Gx_emsg ;
		private DateTime A1825TMFecCaduc ;
		private bool n1824TMExcSuper ;
		private bool n1825TMFecCaduc ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		private GxCommand RGZ ;
	}

}
