/*
 * Writes one login message to the log. The message passed to execute goes to SdtLog.write together
 * with the program name "PGrabaLogLogin" and the value 20. Afterwards cleanup closes connections
 * only when this instance created its own context. executeSubmit does the same write on a thread
 * pool thread.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Core.genexus.common;

namespace GeneXus.Programs
{
	public class pgrabaloglogin : GXProcedure
	{
		public pgrabaloglogin( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente" );
		}

		public pgrabaloglogin( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_Gx_msg )
		{
			this.Gx_msg = aP0_Gx_msg;
			initialize();
			executePrivate();
		}

		/// <summary>
		/// The queued instance receives the message and an initialized state before it is handed to
		/// the pool, so this call returns without waiting for the write.
		/// </summary>
		public void executeSubmit( string aP0_Gx_msg )
		{
			pgrabaloglogin objpgrabaloglogin;
			objpgrabaloglogin = new pgrabaloglogin();
			objpgrabaloglogin.Gx_msg = aP0_Gx_msg;
			objpgrabaloglogin.context.SetSubmitInitialConfig(context);
			objpgrabaloglogin.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),(Object)(objpgrabaloglogin));
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pgrabaloglogin)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			new SdtLog(context ).write( Gx_msg, AV5Pgmname, 20) ;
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

		/// <summary>
		/// The program name has to be set here, before executePrivate, because write receives it as
		/// an argument.
		/// </summary>
		public override void initialize( )
		{
			AV5Pgmname = "";
			AV5Pgmname = "PGrabaLogLogin";
			/* GeneXus formulas. */
			AV5Pgmname = "PGrabaLogLogin";
			context.Gx_err = 0;
		}

		private string Gx_msg ;
		private string AV5Pgmname ;
	}
}
