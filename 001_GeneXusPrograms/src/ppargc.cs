using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;

namespace GeneXus.Programs {
	/// <summary>
	/// Stores a text parameter (ParValorCa) under the key (table, parameter, index): it updates the
	/// existing row, or inserts one if the update found nothing, and commits.
	/// </summary>
	public class ppargc : GXProcedure
	{
		public ppargc( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			dsDefault = context.GetDataStore("Default");
			IsMain = true ;
			context.SetDefaultTheme("Gente");
		}

		public ppargc( IGxContext context )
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
			AV11GXLvl3 = 0;
			/* Optimized UPDATE. */
			/* Using cursor P00GC2 */
			pr_default.execute(0, new Object[] {AV8ParValorCa, A202ParTabla, A203ParParamet, A204ParIndice});
			if ( (pr_default.getStatus(0) != 101) )
			{
				AV11GXLvl3 = 1;
			}
			pr_default.close(0);
			dsDefault.SmartCacheProvider.SetUpdated("Parametr");
			/* End optimized UPDATE. */
			if ( AV11GXLvl3 == 0 )
			{
				/*
				   INSERT RECORD ON TABLE Parametr

				*/
				A453ParValorCa = AV8ParValorCa;
				/* Using cursor P00GC3 */
				pr_default.execute(1, new Object[] {A202ParTabla, A203ParParamet, A204ParIndice, A453ParValorCa});
				pr_default.close(1);
				dsDefault.SmartCacheProvider.SetUpdated("Parametr");
				if ( (pr_default.getStatus(1) == 1) )
				{
					context.Gx_err = 1;
					Gx_emsg = context.GetMessage( "GXM_noupdate", "");
				}
				else
				{
					context.Gx_err = 0;
					Gx_emsg = "";
				}
			}
			cleanup();
		}

		public override void cleanup( )
		{
			context.CommitDataStores( "ppargc", pr_default);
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
			A453ParValorCa = "";
			Gx_emsg = "";
			pr_default = new DataStoreProvider(context, new ppargc__default(),
				new Object[][] {
				    new Object[] {
				    }
				    , new Object[] {
				    }
				}
			);
			context.Gx_err = 0 ;
		}

		private short A204ParIndice ;
		private short AV11GXLvl3 ;
		private string A202ParTabla ;
		private string A203ParParamet ;
		private string AV8ParValorCa ;
		private string A453ParValorCa ;
		private string Gx_emsg ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
	}

	public class ppargc__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			  new UpdateCursor(def[0])
			 ,new UpdateCursor(def[1])
			};
		}

		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP00GC2;
				prmP00GC2 = new Object[] {
				new ParDef("@ParValorCa",GXType.NChar,100,0) ,
				new ParDef("@ParTabla",GXType.NChar,10,0) ,
				new ParDef("@ParParamet",GXType.NChar,10,0) ,
				new ParDef("@ParIndice",GXType.Int16,3,0)
				};
				Object[] prmP00GC3;
				prmP00GC3 = new Object[] {
				new ParDef("@ParTabla",GXType.NChar,10,0) ,
				new ParDef("@ParParamet",GXType.NChar,10,0) ,
				new ParDef("@ParIndice",GXType.Int16,3,0) ,
				new ParDef("@ParValorCa",GXType.NChar,100,0)
				};
				def= new CursorDef[] {
				    new CursorDef("P00GC2", "UPDATE [Parametr] SET [ParValorCa]=@ParValorCa  WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet and [ParIndice] = @ParIndice", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00GC2)
				   ,new CursorDef("P00GC3", "INSERT INTO [Parametr]([ParTabla], [ParParamet], [ParIndice], [ParValorCa], [ParValorNu], [ParValorFe], [ParBinario], [ParValorLV]) VALUES(@ParTabla, @ParParamet, @ParIndice, @ParValorCa, convert(int, 0), convert( DATETIME, '17530101', 112 ), CONVERT(varbinary(1), ''), '')", GxErrorMask.GX_NOMASK,prmP00GC3)
				};
			}
		}

		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
		}

		void IDataStoreHelper.setParameters( int cursor ,
		                                     IFieldSetter stmt ,
		                                     Object[] parms )
		{
			base.setParameters(cursor, stmt, parms);
		}

		private static CursorDef[] def;
	}

}
