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
	/// Reads the text value (ParValorCa) of one parameter, keyed by table, parameter and index; the
	/// value passed in is kept when no row matches.
	/// </summary>
	public class pparlc : GXProcedure
	{
		public pparlc( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente" );
		}

		public pparlc( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( ref string aP0_ParTabla ,
		                     ref string aP1_ParParamet ,
		                     ref short aP2_ParIndice ,
		                     ref string aP3_ParValorCa )
		{
			this.A202ParTabla = aP0_ParTabla;
			this.A203ParParamet = aP1_ParParamet;
			this.A204ParIndice = aP2_ParIndice;
			this.AV8ParValorCa = aP3_ParValorCa;
			initialize();
			executePrivate();
			aP0_ParTabla=this.A202ParTabla;
			aP1_ParParamet=this.A203ParParamet;
			aP2_ParIndice=this.A204ParIndice;
			aP3_ParValorCa=this.AV8ParValorCa;
		}

		void executePrivate( )
		{
			/* Using cursor P00PC2 */
			pr_default.execute(0, new Object[] {A202ParTabla, A203ParParamet, A204ParIndice});
			while ( (pr_default.getStatus(0) != 101) )
			{
				A453ParValorCa = P00PC2_A453ParValorCa[0];
				AV8ParValorCa = StringUtil.RTrim( A453ParValorCa);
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
			P00PC2_A202ParTabla = new string[] {""} ;
			P00PC2_A203ParParamet = new string[] {""} ;
			P00PC2_A204ParIndice = new short[1] ;
			P00PC2_A453ParValorCa = new string[] {""} ;
			A453ParValorCa = "";
			pr_default = new DataStoreProvider(context, new pparlc__default(),
				new Object[][] {
				new Object[] {
				P00PC2_A202ParTabla, P00PC2_A203ParParamet, P00PC2_A204ParIndice, P00PC2_A453ParValorCa
				}
			}
			);
			context.Gx_err = 0;
		}

		private short A204ParIndice ;
		private string A202ParTabla ;
		private string A203ParParamet ;
		private string A453ParValorCa ;
		private string AV8ParValorCa ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		private string[] P00PC2_A202ParTabla ;
		private string[] P00PC2_A203ParParamet ;
		private short[] P00PC2_A204ParIndice ;
		private string[] P00PC2_A453ParValorCa ;
	}

	public class pparlc__default : DataStoreHelperBase, IDataStoreHelper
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
				Object[] prmP00PC2;
				prmP00PC2 = new Object[] {
				new ParDef("@ParTabla",GXType.NChar,10,0) ,
				new ParDef("@ParParamet",GXType.NChar,10,0) ,
				new ParDef("@ParIndice",GXType.Int16,3,0)
				};
				def= new CursorDef[] {
				    new CursorDef("P00PC2", "SELECT [ParTabla], [ParParamet], [ParIndice], [ParValorCa] FROM [Parametr] WITH (NOLOCK) WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet and [ParIndice] = @ParIndice ORDER BY [ParTabla], [ParParamet], [ParIndice] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00PC2,1, GxCacheFrequency.OFF ,false,true )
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
