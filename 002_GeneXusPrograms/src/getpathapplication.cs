/*
 * Returns the application domain's base directory as a string through execute's out parameter,
 * with no database or session work. getgenteinipath appends file names such as gente.ini straight
 * onto this value without adding a separator, so it relies on the directory string ending in one.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Http;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Search;
using GeneXus.Metadata;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Resources;
using System.Xml.Serialization;
namespace GeneXus.Programs {
	public class getpathapplication : GXProcedure
	{
		public getpathapplication( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Shares the caller's context and marks the instance as not main, so cleanup will not
		/// close that context's connections.
		/// </summary>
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

		/// <summary>
		/// Runs the work through Submit on a separate instance whose own context is configured from
		/// this one; executePrivateCatch logs any failure under Design and rethrows it.
		/// </summary>
		public void executeSubmit( out string aP0_Path )
		{
			getpathapplication objgetpathapplication;
			objgetpathapplication = new getpathapplication();
			objgetpathapplication.AV8Path = "" ;
			objgetpathapplication.context.SetSubmitInitialConfig(context);
			objgetpathapplication.initialize();
			Submit( executePrivateCatch,objgetpathapplication);
			aP0_Path=this.AV8Path;
		}

		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((getpathapplication)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			AV8Path = AppDomain.CurrentDomain.BaseDirectory;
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
			AV8Path = "";
			context.Gx_err = 0;
		}

		private string AV8Path ;
		private string aP0_Path ;
	}

}
