/*
 * Reads one numeric parameter value identified by table, parameter name and index, and returns it
 * as a short. execute copies the three keys and the starting value into fields, and initialize
 * builds a data store provider over pparln40__default with one-element result buffers.
 * executePrivate opens cursor 0 with the keys, takes the value from the first row fetched and
 * closes the cursor. The three key arguments come back unchanged through their ref parameters.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs
{
	public class pparln40 : GXProcedure
	{
		public pparln40( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente" );
		}

		public pparln40( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// When no row comes back, the fourth argument returns with the value it was passed in.
		/// </summary>
		public void execute( ref string aP0_ParTabla ,
							ref string aP1_ParParamet ,
							ref short aP2_ParIndice ,
							ref short aP3_ParValNum4 )
		{
			this.A202ParTabla = aP0_ParTabla;
			this.A203ParParamet = aP1_ParParamet;
			this.A204ParIndice = aP2_ParIndice;
			this.AV8ParValNum4 = aP3_ParValNum4;
			initialize();
			executePrivate();
			aP0_ParTabla=this.A202ParTabla;
			aP1_ParParamet=this.A203ParParamet;
			aP2_ParIndice=this.A204ParIndice;
			aP3_ParValNum4=this.AV8ParValNum4;
		}

		/// <summary>
		/// Passes the aP3_ParValNum4 field as the starting value, so with no matching row the
		/// result is whatever that field holds. execute writes each result back into that field
		/// through the ref.
		/// </summary>
		public short executeUdp( ref string aP0_ParTabla ,
								ref string aP1_ParParamet ,
								ref short aP2_ParIndice )
		{
			execute(ref aP0_ParTabla, ref aP1_ParParamet, ref aP2_ParIndice, ref aP3_ParValNum4);
			return AV8ParValNum4 ;
		}

		/// <summary>
		/// Copies back this instance's fields, which the queued run does not change, so the
		/// caller's arguments keep their input values.
		/// </summary>
		public void executeSubmit( ref string aP0_ParTabla ,
								  ref string aP1_ParParamet ,
								  ref short aP2_ParIndice ,
								  ref short aP3_ParValNum4 )
		{
			pparln40 objpparln40;
			objpparln40 = new pparln40();
			objpparln40.A202ParTabla = aP0_ParTabla;
			objpparln40.A203ParParamet = aP1_ParParamet;
			objpparln40.A204ParIndice = aP2_ParIndice;
			objpparln40.AV8ParValNum4 = aP3_ParValNum4;
			objpparln40.context.SetSubmitInitialConfig(context);
			objpparln40.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),(Object)(objpparln40));
			aP0_ParTabla=this.A202ParTabla;
			aP1_ParParamet=this.A203ParParamet;
			aP2_ParIndice=this.A204ParIndice;
			aP3_ParValNum4=this.AV8ParValNum4;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pparln40)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			/* Using cursor P00082 */
			pr_default.execute(0, new Object[] {A202ParTabla, A203ParParamet, A204ParIndice});
			// The loop runs while the cursor status is not 101, and the unconditional break means
			// only the first fetched row is used even when several match.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A452ParValorNu = P00082_A452ParValorNu[0];
				// The decimal is cast to short, which drops the fraction toward zero: 12.7 becomes
				// 12 and -3.9 becomes -3. A value beyond the short range throws OverflowException.
				AV8ParValNum4 = (short)(A452ParValorNu);
				if (true) break;
			}
			// Closing cursor 0 here releases it before cleanup, whose CloseOpenCursors does
			// nothing.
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
			P00082_A202ParTabla = new string[] {""} ;
			P00082_A203ParParamet = new string[] {""} ;
			P00082_A204ParIndice = new short[1] ;
			P00082_A452ParValorNu = new decimal[1] ;
			// The provider fills these arrays in this order for each fetched row of cursor 0,
			// which is why executePrivate reads the value from P00082_A452ParValorNu[0]. This
			// order must match the buffer layout used by the helper's getResults.
			pr_default = new DataStoreProvider(context, new pparln40__default(),
				new Object[][] {
				new Object[] {
				P00082_A202ParTabla, P00082_A203ParParamet, P00082_A204ParIndice, P00082_A452ParValorNu
				}
			}
			);
			context.Gx_err = 0;
		}

		private short A204ParIndice ;
		private short AV8ParValNum4 ;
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
		private short aP3_ParValNum4 ;
		private IDataStoreProvider pr_default ;
		private string[] P00082_A202ParTabla ;
		private string[] P00082_A203ParParamet ;
		private short[] P00082_A204ParIndice ;
		private decimal[] P00082_A452ParValorNu ;
	}

}
