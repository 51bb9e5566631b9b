using System;
using System.Data.Common;
using System.Threading;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Mime;
using GeneXus.Procedure;
using GeneXus.Reorg;
using GeneXus.Utils;

namespace GeneXus.Programs
{
	/// <summary>
	/// Runs a fixed sequence of five statements on the Default store plus one procedure call, marks
	/// cache tables as updated after each statement, and then commits.
	/// </summary>
	public class actualizabancoscotiabank: GXProcedure
	{
		/// <summary>
		/// Standalone use: builds its own context and loads every data store, and IsMain makes
		/// cleanup close the connections.
		/// </summary>
		public actualizabancoscotiabank( )
		{
			context = new GeneXus.Application.GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Shares the caller's context; with IsMain false, cleanup commits but leaves the
		/// connections open for the caller.
		/// </summary>
		public actualizabancoscotiabank( GeneXus.Application.IGxContext context )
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
			initialize();
			executePrivate();
		}

		public void executeSubmit( )
		{
			actualizabancoscotiabank objactualizabancoscotiabank;
			// A separate instance with its own context runs on the pool thread, and it is
			// initialized before queuing because executePrivate needs pr_default.
			objactualizabancoscotiabank = new actualizabancoscotiabank();
			objactualizabancoscotiabank.context.SetSubmitInitialConfig(context);
			objactualizabancoscotiabank.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objactualizabancoscotiabank);
		}

		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((actualizabancoscotiabank)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				// Logs before rethrowing, since no caller is waiting on this pool thread to catch
				// the exception.
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			n61BanId = false;
			// Each statement's cursor is closed before the next one runs, and the SetUpdated call
			// after it marks the named table as updated in the smart cache.
			pr_default.execute(0);
			pr_default.close(0);
			dsDefault.SmartCacheProvider.SetUpdated("Funciona") ;
			pr_default.execute(1);
			pr_default.close(1);
			dsDefault.SmartCacheProvider.SetUpdated("Funciona") ;
			// Shares this context and runs between the second and third statements, so it also
			// comes before the commit in cleanup.
			new pactbanconombre(context ).execute(  128,  "SCOTIABANK URUGUAY") ;
			pr_default.execute(2);
			pr_default.close(2);
			dsDefault.SmartCacheProvider.SetUpdated("BancosTR") ;
			pr_default.execute(3);
			pr_default.close(3);
			dsDefault.SmartCacheProvider.SetUpdated("Bancos") ;
			pr_default.execute(4);
			pr_default.close(4);
			dsDefault.SmartCacheProvider.SetUpdated("BancosTR") ;
			cleanup();
		}

		public override void cleanup( )
		{
			context.CommitDataStores( "actualizabancoscotiabank",pr_default);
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
			// Holds one empty parameter array for each statement index, 0 to 4, that
			// executePrivate runs.
			pr_default = new DataStoreProvider(context, new actualizabancoscotiabank__default(),
				new Object[][] {
					new Object[] {
					},
					new Object[] {
					},
					new Object[] {
					},
					new Object[] {
					},
					new Object[] {
					}
				}
			);
			context.Gx_err = 0;
		}

		private bool n61BanId ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
	}

}
