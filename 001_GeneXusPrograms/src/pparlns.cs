/*
 * Reads one numeric value from the Parametr table for an exact key of table, parameter and index,
 * and returns it through the fourth ref argument. execute copies the arguments into fields.
 * initialize builds a DataStoreProvider from pparlns__default and the one-element result buffers.
 * executePrivate opens the P00052 cursor, takes ParValorNu from the first row and closes the
 * cursor. When no row matches, the fourth argument comes back unchanged.
 */
using GeneXus;using System;using System.Collections;using System.Xml.Serialization;using System.Data;using System.Diagnostics;using System.Net;using System.Threading;using GeneXus.Application;using GeneXus.Data;using GeneXus.Data.ADO;using GeneXus.Data.NTier;using GeneXus.Data.NTier.ADO;using GeneXus.Procedure;using GeneXus.Utils;using GeneXus.Programs;
namespace GeneXus.Programs{
	public class pparlns : GXProcedure
	{
		public pparlns( )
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

		public pparlns( IGxContext context )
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
							 ref decimal aP3_ParValNum )
		{
			this.A202ParTabla = aP0_ParTabla;
			this.A203ParParamet = aP1_ParParamet;
			this.A204ParIndice = aP2_ParIndice;
			this.AV8ParValNum = aP3_ParValNum;
			initialize();
			executePrivate();
			aP0_ParTabla=this.A202ParTabla;
			aP1_ParParamet=this.A203ParParamet;
			aP2_ParIndice=this.A204ParIndice;
			aP3_ParValNum=this.AV8ParValNum;
		}

		public decimal executeUdp( ref string aP0_ParTabla ,
								   ref string aP1_ParParamet ,
								   ref short aP2_ParIndice )
		{
			// The input value is the aP3_ParValNum field, and execute writes its result back into
			// that same field. On a miss the result is therefore 0 for the first call, and the
			// previous result for later calls on this instance.
			execute(ref aP0_ParTabla, ref aP1_ParParamet, ref aP2_ParIndice, ref aP3_ParValNum);
			return AV8ParValNum ;
		}

		/// <summary>
		/// The queued instance gets its own copies of the key. The ref arguments are then
		/// overwritten with this instance's fields, not with anything the background read finds.
		/// </summary>
		public void executeSubmit( ref string aP0_ParTabla ,
								   ref string aP1_ParParamet ,
								   ref short aP2_ParIndice ,
								   ref decimal aP3_ParValNum )
		{
			pparlns objpparlns;
			objpparlns = new pparlns();
			objpparlns.A202ParTabla = aP0_ParTabla;
			objpparlns.A203ParParamet = aP1_ParParamet;
			objpparlns.A204ParIndice = aP2_ParIndice;
			objpparlns.AV8ParValNum = aP3_ParValNum;
			objpparlns.context.SetSubmitInitialConfig(context);
			objpparlns.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new WaitCallback(executePrivateCatch)),(object)(objpparlns));
			aP0_ParTabla=this.A202ParTabla;
			aP1_ParParamet=this.A203ParParamet;
			aP2_ParIndice=this.A204ParIndice;
			aP3_ParValNum=this.AV8ParValNum;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pparlns)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			/* Using cursor P00052 */
			pr_default.execute(0, new Object[] {A202ParTabla, A203ParParamet, A204ParIndice});
			// Because of the break, the body runs at most once, so only the first row in ORDER BY
			// order is read.
			while ( (pr_default.getStatus(0) != 101) )
			{
				// getResults has already written the current row into index 0 of the buffers
				// registered in initialize; only the value column is kept.
				A452ParValorNu = P00052_A452ParValorNu[0];
				AV8ParValNum = A452ParValorNu;
				/* Exit For each command. Update data (if necessary), close cursors & exit. */
				break;
			}
			// Closing cursor 0 is needed whether or not a row was found; cleanup then closes
			// connections only for a main instance.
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
			scmdbuf = "";
			// The buffer order here must match the buf indexes used in getResults: table,
			// parameter, index, value. Each array has one slot because a single row is held at a
			// time.
			P00052_A202ParTabla = new string[] {""} ;
			P00052_A203ParParamet = new string[] {""} ;
			P00052_A204ParIndice = new short[1] ;
			P00052_A452ParValorNu = new decimal[1] ;
			pr_default = new DataStoreProvider(context, new pparlns__default(),
				new Object[][] {
					new Object[] {
					P00052_A202ParTabla, P00052_A203ParParamet, P00052_A204ParIndice, P00052_A452ParValorNu
					}
				}
			);
			context.Gx_err = 0;
		}

		private short A204ParIndice ;
		private decimal AV8ParValNum ;
		private decimal A452ParValorNu ;
		private string A202ParTabla ;
		private string A203ParParamet ;
		private string scmdbuf ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private string aP0_ParTabla ;
		private string aP1_ParParamet ;
		private short aP2_ParIndice ;
		private decimal aP3_ParValNum ;
		private IDataStoreProvider pr_default ;
		private string[] P00052_A202ParTabla ;
		private string[] P00052_A203ParParamet ;
		private short[] P00052_A204ParIndice ;
		private decimal[] P00052_A452ParValorNu ;
	}

	public class pparlns__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			new ForEachCursor(def[0])
			};
		}

		/// <summary>
		/// This is static and built lazily on the first getCursors call, so every instance of the
		/// helper shares the same definitions.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 // WITH (NOLOCK) reads without shared locks, so uncommitted rows can be returned.
				 // The key parameters are typed NChar(10), NChar(10) and Int16, matching the
				 // fields passed in execute.
				 def = new CursorDef[] {
					 new CursorDef("P00052", "SELECT [ParTabla], [ParParamet], [ParIndice], [ParValorNu] FROM [Parametr] WITH (NOLOCK) WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet and [ParIndice] = @ParIndice ORDER BY [ParTabla], [ParParamet], [ParIndice] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,new Object[] {new ParDef("@ParTabla", GXType.NChar, 10, 0), new ParDef("@ParParamet", GXType.NChar, 10, 0), new ParDef("@ParIndice", GXType.Int16, 3, 0)},1, GxCacheFrequency.OFF, false, true)
				};
			}
		}

		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
			switch ( cursor )
			{
				// Cursor 0 is the only cursor. The columns are read by position 1 to 4 in SELECT
				// order, and the strings at length 10 to match the NChar(10) parameters.
				case 0 :
					((string[]) buf[0])[0] = rslt.getString(1, 10) ;
					((string[]) buf[1])[0] = rslt.getString(2, 10) ;
					((short[]) buf[2])[0] = rslt.getShort(3) ;
					((decimal[]) buf[3])[0] = rslt.getDecimal(4) ;
					return;
			}
		}

	}

}
