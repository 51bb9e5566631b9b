using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
namespace GeneXus.Programs {
	/// <summary>
	/// Folder operations: mode 1 tests the folder, mode 2 creates it. ret is 1 when the folder
	/// exists afterwards, else 0.
	/// </summary>
	public class dir : GXProcedure
	{
		public dir( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public dir( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( short aP0_modo ,
		                     string aP1_path ,
		                     out short aP2_ret )
		{
			this.AV8modo = aP0_modo;
			this.AV9path = aP1_path;
			this.AV10ret = 0 ;
			initialize();
			executePrivate();
			aP2_ret=this.AV10ret;
		}

		void executePrivate( )
		{
			AV11Directory.Source = AV9path;
			if ( ( AV8modo == 2 ) && ! AV11Directory.Exists() )
			{
				AV11Directory.Create();
			}
			AV10ret = (short)(AV11Directory.Exists() ? 1 : 0);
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
			AV11Directory = new GxDirectory(context.GetPhysicalPath());
			context.Gx_err = 0;
		}

		private short AV8modo ;
		private short AV10ret ;
		private string AV9path ;
		private GxDirectory AV11Directory ;
	}

}
