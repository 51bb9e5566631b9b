using GeneXus.Application;
using System;
using System.Threading;

namespace GeneXus.Programs {
	public class getpathapplication : GeneXus.Procedure.GXProcedure
	{
		public getpathapplication( )
		{
			context = new GeneXus.Application.GxContext();
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public getpathapplication( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( out string aP0_Path )
		{
			this.AV8Path = "" ;
			initialize();
			executePrivate();
			aP0_Path=this.AV8Path;
		}

		public string executeUdp( )
		{
			execute(out aP0_Path);
			return AV8Path ;
		}

		public void executeSubmit( out string aP0_Path )
		{
			getpathapplication objgetpathapplication;
			objgetpathapplication = new getpathapplication();
			objgetpathapplication.AV8Path = "" ;
			objgetpathapplication.context.SetSubmitInitialConfig(context);
			objgetpathapplication.initialize();
			// The path is computed on a worker thread, so the out value returned here is always
			// the empty string.
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objgetpathapplication);
			aP0_Path=this.AV8Path;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				 ((getpathapplication)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				 GeneXus.Utils.GXUtil.SaveToEventLog("Design", e);
				 throw ;
			}
		}

		private void executePrivate( )
		{
			// BaseDirectory is the folder the application domain loads from, not the process
			// working directory; callers append file names, so it must end with a separator.
			AV8Path = System.AppDomain.CurrentDomain.BaseDirectory ;
			if ( ! AV8Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) ) AV8Path += System.IO.Path.DirectorySeparatorChar;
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

		protected void CloseOpenCursors()
		{
		}

		public override void initialize( )
		{
			AV8Path = "" ;
			context.Gx_err = 0 ;
		}

		private string AV8Path ;
		private string aP0_Path ;

	}

}
