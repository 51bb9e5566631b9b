/*
 * Stores a date parameter value in the Parametr table under the key ParTabla, ParParamet and
 * ParIndice. It first runs an UPDATE on that key, and if the cursor reports status 101 it runs an
 * INSERT. The insert fills the row's other value columns with empty or zero defaults. Both
 * statements run through pr_default, which initialize wires to the cursor definitions in
 * ppargf__default. cleanup runs at the end of executePrivate and commits the data store, then
 * closes connections when the instance built its own context.
 */
using GeneXus.Utils;
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using GeneXus.Procedure;
using GeneXus.XML;
namespace GeneXus.Programs
{
	public class ppargf : GXProcedure
	{
		public ppargf( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public ppargf( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( ref string aP0_ParTabla ,
							 ref string aP1_ParParamet ,
							 ref short aP2_ParIndice ,
							 ref DateTime aP3_ParValorFe )
		{
			this.A202ParTabla = aP0_ParTabla;
			this.A203ParParamet = aP1_ParParamet;
			this.A204ParIndice = aP2_ParIndice;
			this.AV8ParValorFe = aP3_ParValorFe;
			initialize();
			executePrivate();
			aP0_ParTabla=this.A202ParTabla;
			aP1_ParParamet=this.A203ParParamet;
			aP2_ParIndice=this.A204ParIndice;
			aP3_ParValorFe=this.AV8ParValorFe;
		}

		public DateTime executeUdp( ref string aP0_ParTabla ,
									ref string aP1_ParParamet ,
									ref short aP2_ParIndice )
		{
			// Passes the instance field aP3_ParValorFe as the date to store and returns
			// AV8ParValorFe, which execute copies from that field.
			execute(ref aP0_ParTabla, ref aP1_ParParamet, ref aP2_ParIndice, ref aP3_ParValorFe);
			return AV8ParValorFe ;
		}

		public void executeSubmit( ref string aP0_ParTabla ,
									ref string aP1_ParParamet ,
									ref short aP2_ParIndice ,
									ref DateTime aP3_ParValorFe )
		{
			ppargf objppargf;
			objppargf = new ppargf();
			objppargf.A202ParTabla = aP0_ParTabla;
			objppargf.A203ParParamet = aP1_ParParamet;
			objppargf.A204ParIndice = aP2_ParIndice;
			objppargf.AV8ParValorFe = aP3_ParValorFe;
			objppargf.context.SetSubmitInitialConfig(context);
			objppargf.initialize();
			// The queued instance does the update or insert on its own context, and the ref values
			// written back come from this instance's fields.
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objppargf);
			aP0_ParTabla=this.A202ParTabla;
			aP1_ParParamet=this.A203ParParamet;
			aP2_ParIndice=this.A204ParIndice;
			aP3_ParValorFe=this.AV8ParValorFe;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((ppargf)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		private void executePrivate( )
		{
			// This flag stays 0 when the update found no row, and that is what triggers the insert
			// below.
			AV11GXLvl3 = 0;
			/* Using cursor P000H2 */
			pr_default.execute(0, new Object[] {AV8ParValorFe, A202ParTabla, A203ParParamet, A204ParIndice});
			// Any status other than 101 from the update cursor counts as the key being present, so
			// the insert is skipped.
			if ( (pr_default.getStatus(0) != 101) )
			{
				AV11GXLvl3 = 1;
			}
			pr_default.close(0);
			// Marks Parametr as changed in the smart cache even when the update matched nothing.
			dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
			/* End Optimized UPDATE. */
			if ( AV11GXLvl3 == 0 )
			{
				A451ParValorFe = AV8ParValorFe;
				/*
					INSERT RECORD ON TABLE Parametr

				*/
				/* Using cursor P000H3 */
				pr_default.execute(1, new Object[] {A202ParTabla, A203ParParamet, A204ParIndice, A451ParValorFe});
				// The cursor is closed before its status is read, and that status still decides
				// the error fields below.
				pr_default.close(1);
				dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
				// A status of 1 from the insert sets Gx_err to 1 and loads the GXM_noupdate
				// message, and any other status clears both.
				if ( (pr_default.getStatus(1) == 1) )
				{
					context.Gx_err = 1;
					Gx_emsg = (string)(context.GetMessage( "GXM_noupdate", ""));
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
			// Commits under the name "ppargf" after the update or insert, so the write stays
			// uncommitted until executePrivate reaches cleanup.
			context.CommitDataStores( "ppargf", pr_default);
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
			A451ParValorFe = DateTime.MinValue;
			Gx_emsg = "";
			// There is one empty buffer for each cursor, and their positions 0 and 1 match the
			// order of the definitions in ppargf__default.
			pr_default = new DataStoreProvider(context, new ppargf__default(),
				new Object[][] {
					new Object[] {
					}
					, new Object[] {
					}
				}
			);
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private short A204ParIndice ;
		private short AV11GXLvl3 ;
		private int GX_INS135 ;
		private string A202ParTabla ;
		private string A203ParParamet ;
		private string Gx_emsg ;
		private DateTime AV8ParValorFe ;
		private DateTime A451ParValorFe ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private string aP0_ParTabla ;
		private string aP1_ParParamet ;
		private short aP2_ParIndice ;
		private DateTime aP3_ParValorFe ;
		private IDataStoreProvider pr_default ;
	}

	public class ppargf__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			 new UpdateCursor(def[0])
			,new UpdateCursor(def[1])
			};
		}

		/// <summary>
		/// Static and built only once by cursorDefinitions, so every instance of the helper shares
		/// the same definitions.
		/// </summary>
		private static CursorDef[] def;

		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP000H2;
				// The parameter order follows the placeholders in the UPDATE, with the new date
				// first and the three key columns after it.
				prmP000H2 = new Object[] {
				new ParDef("@ParValorFe",GXType.Date,8,0) ,
				new ParDef("@ParTabla",GXType.NVarChar,10,0) ,
				new ParDef("@ParParamet",GXType.NVarChar,10,0) ,
				new ParDef("@ParIndice",GXType.Int16,3,0)
				};
				Object[] prmP000H3;
				// For the INSERT the three key columns come first and the date comes last,
				// matching its VALUES list.
				prmP000H3 = new Object[] {
				new ParDef("@ParTabla",GXType.NVarChar,10,0) ,
				new ParDef("@ParParamet",GXType.NVarChar,10,0) ,
				new ParDef("@ParIndice",GXType.Int16,3,0) ,
				new ParDef("@ParValorFe",GXType.Date,8,0)
				};
				 // The UPDATE carries GX_MASKLOOPLOCK in its error mask, while the INSERT uses
				 // only GX_NOMASK.
				 def = new CursorDef[] {
					new CursorDef("P000H2", "UPDATE [Parametr] SET [ParValorFe]=@ParValorFe  WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet and [ParIndice] = @ParIndice", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP000H2)
					,new CursorDef("P000H3", "INSERT INTO [Parametr]([ParTabla], [ParParamet], [ParIndice], [ParValorFe], [ParValorCa], [ParValorNu], [ParBinario], [ParValorLV]) VALUES(@ParTabla, @ParParamet, @ParIndice, @ParValorFe, '', convert(int, 0), CONVERT(varbinary(1), ''), '')", GxErrorMask.GX_NOMASK,prmP000H3)
				};
			}
		}

		/// <summary>
		/// Left empty because neither cursor returns rows to read.
		/// </summary>
		public void getResults( int cursor ,
			IFieldGetter rslt ,
			Object[] buf )
		{
		}

	}

}
