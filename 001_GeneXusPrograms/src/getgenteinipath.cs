/*
 * Resolves which ini file the caller should read. The default is the application directory
 * returned by getpathapplication followed by "gente.ini". When a marker ini file exists and the
 * session's remote address is not the IPv6 loopback, the result is instead a per-client ini named
 * after that address; if that file does not exist yet, the shared ini is copied to it.
 * executePrivate reads the session and file objects that initialize sets up, so initialize must
 * run first, as execute and executeSubmit both arrange.
 */
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Db;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
namespace GeneXus.Programs {
	public class getgenteinipath : GXProcedure
	{
		public getgenteinipath( )
		{
			// A standalone run owns its context, so IsMain is true and cleanup closes that
			// context's connections.
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// A nested call shares the caller's context; IsMain false keeps the caller's connections
		/// open in cleanup.
		/// </summary>
		public getgenteinipath( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( out string aP0_path )
		{
			this.AV8path = "" ;
			initialize();
			executePrivate();
			aP0_path=this.AV8path;
		}

		public string executeUdp( )
		{
			this.execute(out aP0_path);
			return AV8path ;
		}

		public void executeSubmit( out string aP0_path )
		{
			getgenteinipath objgetgenteinipath;
			objgetgenteinipath = new getgenteinipath();
			objgetgenteinipath.AV8path = "";
			objgetgenteinipath.context.SetSubmitInitialConfig(context);
			objgetgenteinipath.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objgetgenteinipath);
			aP0_path=this.AV8path;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((getgenteinipath)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw ;
			}
		}

		void executePrivate( )
		{
			GXt_char1 = AV8path;
			new getpathapplication(context ).execute( out  GXt_char1) ;
			// Default result, which stays in place when either condition below fails.
			AV8path = GXt_char1 + "gente.ini";
			// A per-client file is used only when tellavio.ini exists and the request is not from
			// the local IPv6 loopback.
			if ( ( context.FileExists("tellavio.ini") == 1 ) && ( StringUtil.StrCmp(AV11websession.Get("RemoteAddr"), "::1") != 0 ) )
			{
				GXt_char1 = AV8path;
				new getpathapplication(context ).execute( out  GXt_char1) ;
				AV8path = GXt_char1 + "gente" + StringUtil.StrReplace( AV11websession.Get("RemoteAddr"), ":", "_") + ".ini";
				if ( context.FileExists(AV8path) == 0 )
				{
					GXt_char1 = "";
					new getpathapplication(context ).execute( out  GXt_char1) ;
					AV10file.Source = GXt_char1 + "gente.ini";
					// If the shared ini is missing too, nothing is copied and the returned path
					// still names the per-client file.
					if ( AV10file.Exists() )
					{
						AV10file.Copy(AV8path);
					}
				}
			}
			this.cleanup();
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
			AV8path = "";
			AV11websession = context.GetSession();
			// The GxFile is rooted at the physical path; its Source is set only when a copy is
			// needed.
			AV10file = new GxFile(context.GetPhysicalPath());
			GXt_char1 = "";
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private string AV8path ;
		private string GXt_char1 ;
		private GeneXus.Http.IGxSession AV11websession ;
		private string aP0_path ;
		private GxFile AV10file ;
	}

}
