using GeneXus.Application;
using GeneXus.Http;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
namespace GeneXus.Programs {
	/// <summary>
	/// Keeps the shared global settings object, as XML, under the session key "global" (getglobal reads it back).
	/// </summary>
	public class setglobal : GXProcedure
	{
		public setglobal( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public setglobal( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( ref SdtsdtGlobal aP0_SdtGlobal )
		{
			this.AV9SdtGlobal = aP0_SdtGlobal;
			initialize();
			executePrivate();
			aP0_SdtGlobal=this.AV9SdtGlobal;
		}

		void executePrivate( )
		{
			AV8Session.Set("global", AV9SdtGlobal.ToXml(false, true, "", ""));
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
			AV8Session = context.GetSession();
			context.Gx_err = 0;
		}

		private IGxSession AV8Session ;
		private SdtsdtGlobal AV9SdtGlobal ;
	}

}
