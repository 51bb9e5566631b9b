/*
 * Builds a temporary-storage path by asking getpathapplication for the application path and
 * appending "PublicTempStorage", then returns it through the out string. execute runs initialize
 * and then executePrivate on this same instance. executeSubmit instead queues executePrivate of a
 * fresh instance on the thread pool and returns this instance's current field value right away.
 */
using GeneXus;using System;using System.Collections;using System.Xml.Serialization;using System.Data;using System.Diagnostics;using System.Net;using System.Threading;using GeneXus.Application;using GeneXus.Data;using GeneXus.Data.ADO;using GeneXus.Data.NTier;using GeneXus.Procedure;using GeneXus.Utils;using GeneXus.Programs;
namespace GeneXus.Programs{
	public class gettemp : GXProcedure
	{
		public gettemp( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public gettemp( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( out string aP0_tmp )
		{
			this.AV8tmp = "" ;
			initialize();
			executePrivate();
			aP0_tmp=this.AV8tmp;
		}

		public string executeUdp( )
		{
			execute(out aP0_tmp);
			return AV8tmp ;
		}

		public void executeSubmit( out string aP0_tmp )
		{
			gettemp objgettemp;
			objgettemp = new gettemp();
			objgettemp.AV8tmp = "" ;
			objgettemp.context.SetSubmitInitialConfig(context);
			objgettemp.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new WaitCallback(executePrivateCatch)),(object)(objgettemp));
			aP0_tmp=this.AV8tmp;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((gettemp)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			GXt_char1 = AV8tmp;
			new getpathapplication(context ).execute( out  GXt_char1) ;
			// The text is appended with no separator added, so any separator must already end the
			// returned path; for example "C:\App\" gives "C:\App\PublicTempStorage".
			AV8tmp = GXt_char1+"PublicTempStorage";
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			// Only an instance built by the parameterless constructor created its own context, so
			// only that instance closes its connections.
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
			AV8tmp = "";
			GXt_char1 = "";
			context.Gx_err = 0;
		}

		private string AV8tmp ;
		private string GXt_char1 ;
		private string aP0_tmp ;
	}

}
