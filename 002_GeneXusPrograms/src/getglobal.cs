/*
 * Rebuilds the global settings object from the web session. executePrivate takes the XML string
 * stored under the session key "global" and loads it into a new SdtsdtGlobal, which execute
 * returns through its out parameter. That XML has to be in the session beforehand for the result
 * to carry any values.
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
			Submit( executePrivateCatch,objgetglobal);
			aP0_SdtGlobal=this.AV9SdtGlobal;
		}

		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((getglobal)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// The object filled here is the one initialize created, so each call returns a new
			// instance rather than updating one the caller already holds.
			AV9SdtGlobal.FromXml(AV8Session.Get("global"), null, "", "");
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			// Only an instance built by the parameterless constructor owns its context and closes
			// its connections; one given a caller's context leaves them open.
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
			AV9SdtGlobal = new SdtsdtGlobal(context) ;
			AV8Session = context.GetSession();
			context.Gx_err = 0;
		}

		private IGxSession AV8Session ;
		private SdtsdtGlobal aP0_SdtGlobal ;
		private SdtsdtGlobal AV9SdtGlobal ;
	}

}
