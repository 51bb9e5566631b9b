using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs
{
	/// <summary>
	/// Reads the file kept in one parameter (first index of table and parameter): the contents
	/// (ParBinario) go to a temporary file whose path is returned, with the extension kept in ParValorCa.
	/// ret is 0 when the parameter exists, 1 when it does not.
	/// </summary>
	public class pparlb : GXProcedure
	{
		public pparlb( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente" );
		}

		public pparlb( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( string aP0_ParTabla ,
		                     string aP1_ParParamet ,
		                     out string aP2_ruta ,
		                     out string aP3_ext ,
		                     out short aP4_ret )
		{
			this.A202ParTabla = aP0_ParTabla;
			this.A203ParParamet = aP1_ParParamet;
			this.AV9ruta = "" ;
			this.AV8ParValorCa = "" ;
			this.AV10ret = 1 ;
			initialize();
			executePrivate();
			aP2_ruta=this.AV9ruta;
			aP3_ext=this.AV8ParValorCa;
			aP4_ret=this.AV10ret;
		}

		void executePrivate( )
		{
			/* Using cursor P00PB2 */
			pr_default.execute(0, new Object[] {A202ParTabla, A203ParParamet});
			while ( (pr_default.getStatus(0) != 101) )
			{
				A453ParValorCa = P00PB2_A453ParValorCa[0];
				A2159ParBinario = P00PB2_A2159ParBinario[0];
				AV8ParValorCa = StringUtil.Trim( A453ParValorCa);
				AV9ruta = A2159ParBinario;
				AV10ret = 0;
				/* Exiting from a For First loop. */
				if (true) break;
			}
			pr_default.close(0);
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
			P00PB2_A202ParTabla = new string[] {""} ;
			P00PB2_A203ParParamet = new string[] {""} ;
			P00PB2_A204ParIndice = new short[1] ;
			P00PB2_A453ParValorCa = new string[] {""} ;
			P00PB2_A2159ParBinario = new string[] {""} ;
			A453ParValorCa = "";
			A2159ParBinario = "";
			pr_default = new DataStoreProvider(context, new pparlb__default(),
				new Object[][] {
				new Object[] {
				P00PB2_A202ParTabla, P00PB2_A203ParParamet, P00PB2_A204ParIndice, P00PB2_A453ParValorCa, P00PB2_A2159ParBinario
				}
			}
			);
			context.Gx_err = 0;
		}

		private string A202ParTabla ;
		private string A203ParParamet ;
		private string A453ParValorCa ;
		private string A2159ParBinario ;
		private string AV8ParValorCa ;
		private string AV9ruta ;
		private short AV10ret ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		private string[] P00PB2_A202ParTabla ;
		private string[] P00PB2_A203ParParamet ;
		private short[] P00PB2_A204ParIndice ;
		private string[] P00PB2_A453ParValorCa ;
		private string[] P00PB2_A2159ParBinario ;
	}

	public class pparlb__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			 new ForEachCursor(def[0])
			};
		}

		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP00PB2;
				prmP00PB2 = new Object[] {
				new ParDef("@ParTabla",GXType.NChar,10,0) ,
				new ParDef("@ParParamet",GXType.NChar,10,0)
				};
				def= new CursorDef[] {
				    new CursorDef("P00PB2", "SELECT [ParTabla], [ParParamet], [ParIndice], [ParValorCa], [ParBinario] FROM [Parametr] WITH (NOLOCK) WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet ORDER BY [ParTabla], [ParParamet], [ParIndice] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00PB2,1, GxCacheFrequency.OFF ,false,true )
				};
			}
		}

		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			switch ( cursor )
			{
				case 0 :
					((string[]) buf[0])[0] = rslt.getString(1, 10);
					((string[]) buf[1])[0] = rslt.getString(2, 10);
					((short[]) buf[2])[0] = rslt.getShort(3);
					((string[]) buf[3])[0] = rslt.getString(4, 100);
					((string[]) buf[4])[0] = rslt.getBLOBFile(5, StringUtil.Trim( ((string[]) buf[3])[0]), "");
					break;
			}
		}

		void IDataStoreHelper.setParameters( int cursor ,
		                                     IFieldSetter stmt ,
		                                     Object[] parms )
		{
			base.setParameters( cursor, stmt, parms );
		}

		private static CursorDef[] def;
	}

}
