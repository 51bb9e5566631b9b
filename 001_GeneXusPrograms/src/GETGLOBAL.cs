/*
 * Reads the sdtGlobal structure stored as XML under the session key "global" and returns it
 * through an out parameter. execute runs initialize, which creates an empty structure and gets the
 * session, and then executePrivate, which fills the structure from the session's XML and calls
 * cleanup. executeSubmit runs the same steps on a thread-pool thread, using a new instance.
 */
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Http;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
namespace GeneXus.Programs {
	public class getglobal : GXProcedure
	{
		public getglobal( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public getglobal( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		/// <summary>
		/// The structure created on the next line is replaced inside initialize, so the caller gets
		/// the object built there and filled from the session.
		/// </summary>
		public void execute( out SdtsdtGlobal aP0_SdtGlobal )
		{
			this.AV9SdtGlobal = new SdtsdtGlobal(context) ;
			initialize();
			executePrivate();
			aP0_SdtGlobal=this.AV9SdtGlobal;
		}

		public SdtsdtGlobal executeUdp( )
		{
			execute(out aP0_SdtGlobal);
			return AV9SdtGlobal ;
		}

		public void executeSubmit( out SdtsdtGlobal aP0_SdtGlobal )
		{
			getglobal objgetglobal;
			objgetglobal = new getglobal();
			objgetglobal.AV9SdtGlobal = new SdtsdtGlobal(context) ;
			objgetglobal.context.SetSubmitInitialConfig(context);
			objgetglobal.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objgetglobal);
			aP0_SdtGlobal=this.AV9SdtGlobal;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((getglobal)stateInfo).executePrivate();
			}
			catch ( Exception e)
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			/* GeneXus formulas. */
			AV9SdtGlobal.FromXml(AV8Session.Get("global"), null, "", "");
			cleanup();
		}

		/// <summary>
		/// Connections are closed only when IsMain is set, which happens only in the parameterless
		/// constructor; a context passed in by a caller stays open for that caller.
		/// </summary>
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
			AV9SdtGlobal = new SdtsdtGlobal(context);
			AV8Session = context.GetSession();
			context.Gx_err = 0;
		}

		private IGxSession AV8Session ;
		private SdtsdtGlobal aP0_SdtGlobal ;
		private SdtsdtGlobal AV9SdtGlobal ;
	}

}
