/*
 * Re-stores credentials as SHA256 hashes for each Funciona row that cursor 0 returns, and commits
 * everything at the end. For each row it first writes the pencriptar "E" result of the current
 * FunPwdAg into FunPwAgBck. It then runs pdecryp64 on FunPwdAg and hashes the trimmed result as
 * the new FunPwdAg. Before that row is updated, each of its FunSegAg rows goes through pencriptar
 * "D" and is deleted, then re-inserted with the hash of the trimmed result and its original date.
 * All reads and writes go through pr_default using cursor indices 0 to 4, and the A-prefixed
 * fields hold the shared current-row state.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Data.NTier;
using GeneXus.Utils;

namespace GeneXus.Programs {
	public class contraaghash : GXProcedure {
		public contraaghash( )
		{
			// Standalone entry that builds its own context and loads the data stores; IsMain true
			// makes cleanup close the connections.
			context = new GeneXus.Application.GxContext();
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public contraaghash( GeneXus.Application.IGxContext context )
		{
			// Runs inside the caller's context, so cleanup leaves those shared connections open.
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( )
		{
			initialize();
			executePrivate();
		}

		public void executeSubmit( )
		{
			contraaghash objcontraaghash;
			// A fresh instance gives the queued run its own context and cursor buffers, configured
			// from this context before it goes to the thread pool.
			objcontraaghash = new contraaghash();
			objcontraaghash.context.SetSubmitInitialConfig(context);
			objcontraaghash.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objcontraaghash);
		}

		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((contraaghash)stateInfo).executePrivate();
			}
			catch ( Exception e)
			{
				GeneXus.Utils.GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			/* Using cursor P01382 */
			pr_default.execute(0);
			// The loop ends when getStatus returns 101; each pass reads the row that execute or
			// readNext(0) placed in the P01382 buffers.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A36FunId = P01382_A36FunId[0];
				A431FunUsaAg = P01382_A431FunUsaAg[0];
				A430FunPwdAg = P01382_A430FunPwdAg[0];
				A2162FunPwAgBck = P01382_A2162FunPwAgBck[0];
				n2162FunPwAgBck = P01382_n2162FunPwAgBck[0];
				// The backup is computed from FunPwdAg before that value is overwritten; clearing
				// the null flag makes the final update write it instead of NULL.
				GXt_char1 = A2162FunPwAgBck;
				new GeneXus.Programs.pencriptar(context ).execute( A430FunPwdAg, 20, "E", out  AV10error, out  GXt_char1) ;
				A2162FunPwAgBck = GXt_char1;
				n2162FunPwAgBck = false;
				GXt_char1 = AV11FunPwdAgDesencrip;
				new GeneXus.Programs.pdecryp64(context ).execute( A430FunPwdAg, out  GXt_char1) ;
				AV11FunPwdAgDesencrip = GXt_char1;
				// Trimming before hashing makes padded text hash like its unpadded form, so "abc
				// " and "abc" give the same digest.
				AV13HashedPass = AV14Hashing.dohash("SHA256", StringUtil.Trim( AV11FunPwdAgDesencrip));
				A430FunPwdAg = AV13HashedPass;
				/* Using cursor P01383 */
				pr_default.execute(1, new Object[] {A36FunId});
				while ( (pr_default.getStatus(1) != 101) )
				{
					A1417PwdFecha = P01383_A1417PwdFecha[0];
					A1416PwdAgFun = P01383_A1416PwdAgFun[0];
					W36FunId = A36FunId;
					AV18FunId = A36FunId;
					GXt_char1 = AV15PwdAgFun;
					new GeneXus.Programs.pencriptar(context ).execute( A1416PwdAgFun, 20, "D", out  AV10error, out  GXt_char1) ;
					AV15PwdAgFun = GXt_char1;
					AV16PwDFecha = A1417PwdFecha;
					/* Using cursor P01384 */
					pr_default.execute(2, new Object[] {A36FunId, A1416PwdAgFun});
					pr_default.close(2);
					dsDefault.SmartCacheProvider.SetUpdated("FunSegAg");
					W36FunId = A36FunId;
					W1416PwdAgFun = A1416PwdAgFun;
					W1417PwdFecha = A1417PwdFecha;
					A36FunId = AV18FunId;
					// The replacement keeps the PwdFecha saved in AV16PwDFecha and the parent id
					// saved in AV18FunId; only PwdAgFun changes.
					A1416PwdAgFun = AV14Hashing.dohash("SHA256", StringUtil.Trim( AV15PwdAgFun));
					A1417PwdFecha = AV16PwDFecha;
					/* Using cursor P01385 */
					pr_default.execute(3, new Object[] {A36FunId, A1416PwdAgFun, A1417PwdFecha});
					pr_default.close(3);
					dsDefault.SmartCacheProvider.SetUpdated("FunSegAg");
					// An insert status of 1 sets Gx_err and the GXM_noupdate message, and any
					// other status clears them; the loop continues in both cases.
					if ( pr_default.getStatus(3) == 1 )
					{
						context.Gx_err = 1;
						Gx_emsg = (String)(context.GetMessage( "GXM_noupdate", ""));
					}
					else
					{
						context.Gx_err = 0;
						Gx_emsg = "";
					}
					// Puts back the cursor-1 values from the W fields so the outer row's FunId is
					// intact for the update after the inner loop.
					A36FunId = W36FunId;
					A1416PwdAgFun = W1416PwdAgFun;
					A1417PwdFecha = W1417PwdFecha;
					A36FunId = W36FunId;
					pr_default.readNext(1);
				}
				pr_default.close(1);
				/* Using cursor P01386 */
				pr_default.execute(4, new Object[] {A430FunPwdAg, n2162FunPwAgBck, A2162FunPwAgBck, A36FunId});
				pr_default.close(4);
				dsDefault.SmartCacheProvider.SetUpdated("Funciona");
				pr_default.readNext(0);
			}
			pr_default.close(0);
			cleanup();
		}

		public override void cleanup( )
		{
			// Changes from every pass are committed together here, after the outer loop has
			// finished.
			context.CommitDataStores( "contraaghash",pr_default);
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

		/// <summary>
		/// Must run before executePrivate: it creates the one-element buffers that getResults fills
		/// and binds them to pr_default.
		/// </summary>
		public override void initialize( )
		{
			scmdbuf = "";
			P01382_A36FunId = new int[1] ;
			P01382_A431FunUsaAg = new short[1] ;
			P01382_A430FunPwdAg = new string[] {""} ;
			P01382_A2162FunPwAgBck = new string[] {""} ;
			P01382_n2162FunPwAgBck = new bool[] {false} ;
			A430FunPwdAg = "";
			A2162FunPwAgBck = "";
			AV10error = "";
			AV11FunPwdAgDesencrip = "";
			AV13HashedPass = "";
			AV14Hashing = new GeneXus.Programs.genexuscryptography.SdtHashing(context);
			P01383_A36FunId = new int[1] ;
			P01383_A1417PwdFecha = new DateTime[] {DateTime.MinValue} ;
			P01383_A1416PwdAgFun = new string[] {""} ;
			A1417PwdFecha = DateTime.MinValue;
			A1416PwdAgFun = "";
			AV15PwdAgFun = "";
			GXt_char1 = "";
			AV16PwDFecha = DateTime.MinValue;
			W1416PwdAgFun = "";
			W1417PwdFecha = DateTime.MinValue;
			Gx_emsg = "";
			// The outer array is indexed by cursor number, so its order must match getCursors; the
			// delete, insert and update cursors return no columns and get empty buffers.
			pr_default = new DataStoreProvider(context, new contraaghash__default(),
				new Object[][] {
					new Object[] {
					P01382_A36FunId, P01382_A431FunUsaAg, P01382_A430FunPwdAg, P01382_A2162FunPwAgBck, P01382_n2162FunPwAgBck
					}
					, new Object[] {
					P01383_A36FunId, P01383_A1417PwdFecha, P01383_A1416PwdAgFun
					}
					, new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					}
				}
			);
			context.Gx_err = 0;
		}

		private short A431FunUsaAg ;
		private int A36FunId ;
		/// <summary>
		/// W fields hold the row read by cursor 1 while the A fields are reused to build the
		/// inserted row.
		/// </summary>
		private int W36FunId ;
		private int AV18FunId ;
		private int GX_INS203 ;
		private String scmdbuf ;
		private String AV10error ;
		private String GXt_char1 ;
		private String Gx_emsg ;
		private DateTime A1417PwdFecha ;
		private DateTime AV16PwDFecha ;
		private DateTime W1417PwdFecha ;
		private bool n2162FunPwAgBck ;
		private String A430FunPwdAg ;
		private String A2162FunPwAgBck ;
		private String AV11FunPwdAgDesencrip ;
		private String AV13HashedPass ;
		private String A1416PwdAgFun ;
		private String AV15PwdAgFun ;
		private String W1416PwdAgFun ;
		private GeneXus.Programs.genexuscryptography.SdtHashing AV14Hashing ;
		private IDataStoreProvider pr_default ;
		private int[] P01382_A36FunId ;
		private short[] P01382_A431FunUsaAg ;
		private String[] P01382_A430FunPwdAg ;
		private String[] P01382_A2162FunPwAgBck ;
		private bool[] P01382_n2162FunPwAgBck ;
		private int[] P01383_A36FunId ;
		private DateTime[] P01383_A1417PwdFecha ;
		private String[] P01383_A1416PwdAgFun ;
		private GeneXus.Data.IGxDataStore dsTELLAVIO_SIPS;
		private GeneXus.Data.IGxDataStore dsTELLAVIO_MASTER;
		private GeneXus.Data.IGxDataStore dsMaster;
		private GeneXus.Data.IGxDataStore dsDefault;
	}

}
