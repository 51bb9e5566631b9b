/*
 * Adds one new attribute row with fixed values, then links existing data to it. It first gets the
 * new attribute id from pcalcfunai. For each row of cursor 1 (a shift id and a person id), it
 * inserts a code row under that id and passes the first matching row of cursor 3 to lgsupervi and
 * lgsupervi1. It then calls ppargn40 with the new id and inserts one value row per row of cursor
 * 4. initialize must run before executePrivate, because it builds pr_default and the row buffers
 * that every statement reads and writes.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using System.Threading;
namespace GeneXus.Programs {
	public class copiasupervisoresturno : GXProcedure {
		/// <summary>
		/// Holds the id returned by pcalcfunai; every later insert and call uses it as the
		/// attribute key.
		/// </summary>
		private short AV8FunAIdNuevo;
		private short A18FunAId;
		private short A881FunALongit;
		private short GXt_int1;
		private short A99FunAL;
		private int GX_INS80 ;
		private int A36FunId;
		private int GX_INS265 ;
		private int AV11FunIdSupervis;
		private int GX_INS81 ;
		private String A884FunATipo;
		private String A258FunADescri;
		private String A259FunATabla;
		private String A1839FunACod;
		private String Gx_emsg;
		private String scmdbuf;
		private String A216SaGHId;
		private String A1834AtrCCod;
		private String A1838AtrCDes;
		private String GXt_char2;
		private String GXt_char3;
		private String GXt_char4;
		private String A62GHId;
		private String A889FunAValor;
		private bool n1838AtrCDes;
		private bool n62GHId;
		private IDataStoreProvider pr_default ;
		/// <summary>
		/// Row buffers that pr_default fills on each fetch. Index 0 always holds the current row of
		/// its cursor.
		/// </summary>
		private String[] P00XZ3_A216SaGHId;
		private int[] P00XZ3_A36FunId;
		private int[] P00XZ5_A36FunId;
		private String[] P00XZ6_A62GHId;
		private bool[] P00XZ6_n62GHId;
		private int[] P00XZ6_A36FunId;
		private IGxDataStore dsTELLAVIO_SIPS;
		private IGxDataStore dsTELLAVIO_MASTER;
		private IGxDataStore dsMaster;
		private IGxDataStore dsDefault;
		/// <summary>
		/// Builds its own context and loads the data stores. IsMain is true, so cleanup also closes
		/// the connections.
		/// </summary>
		public copiasupervisoresturno()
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

		/// <summary>
		/// Shares the caller's context. IsMain is false, so cleanup leaves the caller's connections
		/// open.
		/// </summary>
		public copiasupervisoresturno(IGxContext context)
		{
			this.context = context;	
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute()
		{
			initialize();
			executePrivate();
		}

		/// <summary>
		/// Creates and initializes a fresh instance, then runs it on a thread-pool thread. The
		/// instance this method is called on never executes.
		/// </summary>
		public void executeSubmit()
		{
			copiasupervisoresturno objcopiasupervisoresturno;
			objcopiasupervisoresturno = new copiasupervisoresturno();
			objcopiasupervisoresturno.context.SetSubmitInitialConfig(context);
			objcopiasupervisoresturno.initialize();
			ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(executePrivateCatch), objcopiasupervisoresturno);
		}

		void executePrivateCatch(object stateInfo)
		{
			try
			{
				((copiasupervisoresturno)stateInfo).executePrivate();
			}
			catch (Exception e)
			{
				GXUtil.SaveToEventLog("Design", e);
				// After logging, the exception is rethrown on the worker thread.
				throw;
			}
		}

		void executePrivate()
		{
			// GXt_int1 is a temporary because the id is passed by ref.
			GXt_int1 = AV8FunAIdNuevo;
			new pcalcfunai(context ).execute( ref  GXt_int1) ;
			AV8FunAIdNuevo = GXt_int1;
			A18FunAId = AV8FunAIdNuevo;
			A884FunATipo = "AN";
			A881FunALongit = 20;
			A258FunADescri = "Grupo de marcas";
			A259FunATabla = "F";
			A1839FunACod = "S";
			// Statement 0 inserts the new attribute. The fixed type, length, description and flags
			// are set just above.
			pr_default.execute(0, new Object[] {A18FunAId, A884FunATipo, A881FunALongit, A258FunADescri, A259FunATabla, A1839FunACod});
			pr_default.close(0);
			dsDefault.SmartCacheProvider.SetUpdated("FunAtrib") ;
			// Status 1 only sets Gx_err and the message; execution goes on to the next step.
			if ( (pr_default.getStatus(0) == 1) )
			{
				context.Gx_err = 1;
				Gx_emsg = (String)(context.GetMessage( "GXM_noupdate", ""));
			}
			else
			{
				context.Gx_err = 0;
				Gx_emsg = "";
			}
			/* Using cursor P00XZ3 */
			pr_default.execute(1);
			// Status 101 marks the end of the cursor's rows.
			while ( (pr_default.getStatus(1) != 101) )
			{
				A216SaGHId = P00XZ3_A216SaGHId[0];
				A36FunId = P00XZ3_A36FunId[0];
				A18FunAId = AV8FunAIdNuevo;
				A1834AtrCCod = A216SaGHId;
				GXt_char2 = A1838AtrCDes;
				new pgetdesturno(context ).execute( ref  A216SaGHId, ref  GXt_char2) ;
				A1838AtrCDes = GXt_char2;
				// A false flag stores the fetched description as a non-null value.
				n1838AtrCDes = false;
				pr_default.execute(2, new Object[] {A18FunAId, A1834AtrCCod, n1838AtrCDes, A1838AtrCDes});
				pr_default.close(2);
				dsDefault.SmartCacheProvider.SetUpdated("FunAtrCo") ;
				if ( (pr_default.getStatus(2) == 1) )
				{
					context.Gx_err = 1;
					Gx_emsg = (String)(context.GetMessage( "GXM_noupdate", ""));
				}
				else
				{
					context.Gx_err = 0;
					Gx_emsg = "";
				}
				// Saves the person id before cursor 3 overwrites A36FunId with its own rows.
				AV11FunIdSupervis = A36FunId;
				/* Using cursor P00XZ5 */
				pr_default.execute(3, new Object[] {AV11FunIdSupervis});
				while ( (pr_default.getStatus(3) != 101) )
				{
					A36FunId = P00XZ5_A36FunId[0];
					new lgsupervi(context ).execute(  "G", A36FunId, AV8FunAIdNuevo) ;
					GXt_char2 = "";
					new lgsupervi1(context ).execute(  "G", A36FunId, AV8FunAIdNuevo, A216SaGHId, ref  GXt_char2) ;
					// Leaves after the first row, so each cursor 1 row calls the two procedures at
					// most once.
					break;
				}
				pr_default.close(3);
				// Cursor 3 is closed first, then cursor 1 advances to its next shift row.
				pr_default.readNext(1);
			}
			pr_default.close(1);
			GXt_char3 = "MARCAS";
			GXt_char4 = "FunAId";
			GXt_int1 = 0;
			// The two ref strings and the zero ref int are temporaries; the new id goes last.
			new ppargn40(context ).execute( ref  GXt_char3, ref  GXt_char4, ref  GXt_int1, ref  AV8FunAIdNuevo) ;
			/* Using cursor P00XZ6 */
			pr_default.execute(4);
			while ( (pr_default.getStatus(4) != 101) )
			{
				A62GHId = P00XZ6_A62GHId[0];
				n62GHId = P00XZ6_n62GHId[0];
				A36FunId = P00XZ6_A36FunId[0];
				// Each value row is inserted with 0 in A99FunAL and the new id as its key.
				A99FunAL = 0;
				A18FunAId = AV8FunAIdNuevo;
				A889FunAValor = A62GHId;
				pr_default.execute(5, new Object[] {A36FunId, A99FunAL, A18FunAId, A889FunAValor});
				pr_default.close(5);
				dsDefault.SmartCacheProvider.SetUpdated("FunAtrVa") ;
				if ( (pr_default.getStatus(5) == 1) )
				{
					context.Gx_err = 1;
					Gx_emsg = (String)(context.GetMessage( "GXM_noupdate", ""));
				}
				else
				{
					context.Gx_err = 0;
					Gx_emsg = "";
				}
				pr_default.readNext(4);
			}
			pr_default.close(4);
			cleanup();
		}

		public override void cleanup( )
		{
			// Commits all inserts together at the end, even when an insert set Gx_err to 1.
			context.CommitDataStores( "copiasupervisoresturno",pr_default);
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
		/// Registers the buffers by statement index 0 to 5, matching the execute numbers. Insert
		/// statements get empty arrays because they return no rows.
		/// </summary>
		public override void initialize( )
		{
			A884FunATipo = "";
			A258FunADescri = "";
			A259FunATabla = "";
			A1839FunACod = "";
			Gx_emsg = "";
			scmdbuf = "";
			P00XZ3_A216SaGHId = new String[] {""} ;
			P00XZ3_A36FunId = new int[1] ;
			A216SaGHId = "";
			A1834AtrCCod = "";
			A1838AtrCDes = "";
			P00XZ5_A36FunId = new int[1] ;
			GXt_char2 = "";
			GXt_char3 = "";
			GXt_char4 = "";
			P00XZ6_A62GHId = new String[] {""} ;
			P00XZ6_n62GHId = new bool[] {false} ;
			P00XZ6_A36FunId = new int[1] ;
			A62GHId = "";
			A889FunAValor = "";
			pr_default = new DataStoreProvider(context, new copiasupervisoresturno__default(),
				new Object[][] {
					new Object[] {
					},
					new Object[] {
					P00XZ3_A216SaGHId, P00XZ3_A36FunId
					}
					, new Object[] {
					}
					, new Object[] {
					P00XZ5_A36FunId
					}
					, new Object[] {
					P00XZ6_A62GHId, P00XZ6_n62GHId, P00XZ6_A36FunId
					}
					, new Object[] {
					}
				}
			);
			context.Gx_err = 0;
		}

	}

}
