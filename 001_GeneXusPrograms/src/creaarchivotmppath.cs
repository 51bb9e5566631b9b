/*
 * Builds a temporary file path by joining the folder returned by gettemp, a backslash, the given
 * name, the text returned by idunico and, when an extension is given, a dot and that extension.
 * The result is only composed as a string, and no file is created here. execute copies the inputs
 * into fields, resets the work fields with initialize, composes the path in executePrivate and
 * hands it back through the out parameter.
 */
using GeneXus.Application;
using GeneXus.Data.ADO;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Utils;
using GeneXus.Core.genexus.common;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Search;
using System;
using GeneXus.Programs;
namespace GeneXus.Programs
{
	public class creaarchivotmppath : GXProcedure
	{
		/// <summary>
		/// Standalone use: owns a new context, so IsMain is true and cleanup closes that context's
		/// connections.
		/// </summary>
		public creaarchivotmppath( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Nested use: shares the caller's context, so cleanup leaves the caller's connections
		/// open.
		/// </summary>
		public creaarchivotmppath( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_nombre ,
							 string aP1_extension ,
							 out string aP2_path )
		{
			this.AV10nombre = aP0_nombre;
			this.AV9extension = aP1_extension;
			this.AV8path = "" ;
			// initialize clears AV8path and the temporaries, so it must run after the inputs are
			// copied and before executePrivate.
			initialize();
			executePrivate();
			aP2_path=this.AV8path;
		}

		public string executeUdp( string aP0_nombre ,
								   string aP1_extension )
		{
			execute(aP0_nombre, aP1_extension, out aP2_path);
			return AV8path ;
		}

		public void executeSubmit( string aP0_nombre ,
								   string aP1_extension ,
								   out string aP2_path )
		{
			creaarchivotmppath objcreaarchivotmppath;
			objcreaarchivotmppath = new creaarchivotmppath();
			objcreaarchivotmppath.AV10nombre = aP0_nombre;
			objcreaarchivotmppath.AV9extension = aP1_extension;
			objcreaarchivotmppath.AV8path = "" ;
			objcreaarchivotmppath.context.SetSubmitInitialConfig(context);
			objcreaarchivotmppath.initialize();
			// The work runs on a pool thread against the new instance, which has its own context
			// seeded from this one, and executePrivateCatch receives that instance as its state.
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objcreaarchivotmppath);
			 aP2_path=this.AV8path;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((creaarchivotmppath)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				// The exception is written to the event log and then rethrown on the pool thread.
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		private void executePrivate( )
		{
			// An empty extension leaves no trailing dot, so the path ends right after the unique
			// part.
			if ( StringUtil.StrCmp(AV9extension, "") == 0 )
			{
				GXt_char1 = AV8path;
				new gettemp(context ).execute( out  GXt_char1) ;
				GXt_char2 = AV8path;
				new idunico(context ).execute( out  GXt_char2) ;
				// Example: with "C:\Temp" from gettemp, name "rep" and "123" from idunico, the
				// path is "C:\Temp\rep123"; with extension "pdf" the else branch gives
				// "C:\Temp\rep123.pdf".
				AV8path = GXt_char1 + "\\" + AV10nombre + GXt_char2;
			}
			else
			{
				GXt_char2 = AV8path;
				new gettemp(context ).execute( out  GXt_char2) ;
				GXt_char1 = AV8path;
				new idunico(context ).execute( out  GXt_char1) ;
				AV8path = GXt_char2 + "\\" + AV10nombre + GXt_char1 + "." + AV9extension;
			}
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			// Only an instance that created its own context closes the connections.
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
			AV8path = "" ;
			GXt_char2 = "" ;
			GXt_char1 = "" ;
			context.Gx_err = 0;
		}

		private string AV10nombre ;
		private string AV9extension ;
		private string AV8path ;
		private string GXt_char2 ;
		private string GXt_char1 ;
		private string aP2_path ;
	}

}
