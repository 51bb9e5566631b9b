/*
 * Works out which ini file the caller should read. By default it is gente.ini in the application
 * base directory. When tellavio.ini is found and the request does not come from the IPv6 loopback
 * address, it is instead a per-client file named after the session's remote address, copied from
 * gente.ini the first time it is needed. execute runs initialize, which gets the session and a
 * file helper, then executePrivate, which asks getpathapplication for the directory and finishes
 * with cleanup.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Http;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Search;
using System.Web;
using GeneXus.Metadata;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Resources;
using System.Xml.Serialization;
namespace GeneXus.Programs {
	public class getgenteinipath : GXProcedure
	{
		public getgenteinipath( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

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
			execute(out aP0_path);
			return AV8path ;
		}

		public void executeSubmit( out string aP0_path )
		{
			getgenteinipath objgetgenteinipath;
			objgetgenteinipath = new getgenteinipath();
			objgetgenteinipath.AV8path = "" ;
			objgetgenteinipath.context.SetSubmitInitialConfig(context);
			objgetgenteinipath.initialize();
			Submit( executePrivateCatch,objgetgenteinipath);
			aP0_path=this.AV8path;
		}

		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((getgenteinipath)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			GXt_char1 = AV8path;
			new getpathapplication(context ).execute( out  GXt_char1) ;
			AV8path = GXt_char1+"gente.ini";
			// Entered only when tellavio.ini exists (FileExists returns 1) and RemoteAddr is not
			// ::1; otherwise the shared gente.ini path is returned.
			if ( ! ( ( context.FileExists( "tellavio.ini") != 1 ) || ( StringUtil.StrCmp(AV11websession.Get("RemoteAddr"), "::1") == 0 ) ) )
			{
				GXt_char1 = AV8path;
				new getpathapplication(context ).execute( out  GXt_char1) ;
				AV8path = GXt_char1+"gente"+StringUtil.StrReplace( AV11websession.Get("RemoteAddr"), ":", "_")+".ini";
				// Copying only when the per-client file is missing keeps any settings already
				// written there.
				if ( context.FileExists( AV8path) == 0 )
				{
					GXt_char1 = "";
					new getpathapplication(context ).execute( out  GXt_char1) ;
					AV10file.Source = GXt_char1+"gente.ini";
					if ( AV10file.Exists() )
					{
						AV10file.Copy(AV8path);
					}
				}
			}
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
			AV8path = "";
			AV11websession = context.GetSession();
			AV10file = new GxFile(context.GetPhysicalPath());
			GXt_char1 = "";
			context.Gx_err = 0;
		}

		private string AV8path ;
		private string GXt_char1 ;
		private IGxSession AV11websession ;
		private string aP0_path ;
		private GxFile AV10file ;
	}

}
