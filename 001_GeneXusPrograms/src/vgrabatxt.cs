using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
namespace GeneXus.Programs {
	/// <summary>
	/// Appends one line to a text file (Windows-1252), creating the file when it is missing.
	/// </summary>
	public class vgrabatxt : GXProcedure
	{
		public vgrabatxt( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public vgrabatxt( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_archivo ,
		                     string aP1_linea )
		{
			this.AV8archivo = aP0_archivo;
			this.AV9linea = aP1_linea;
			initialize();
			executePrivate();
		}

		void executePrivate( )
		{
			AV10File.Source = AV8archivo;
			AV10File.AppendAllText(AV9linea+StringUtil.NewLine( ), "Windows-1252");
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
			AV10File = new GxFile(context.GetPhysicalPath());
			context.Gx_err = 0;
		}

		private string AV8archivo ;
		private string AV9linea ;
		private GxFile AV10File ;
	}

}
