using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.Types;
using GeneXus.Mime;
using GeneXus.Procedure;
using GeneXus.Search;
using GeneXus.Utils;
using GeneXus.Web;
using GeneXus.WebControls;
using GeneXus.Encryption;
using GeneXus.Http.Client;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs
{
	public class lgsupervi1 : GXProcedure
	{
		/// <summary>
		/// Standalone entry constructor. It builds its own context and loads the data stores, and
		/// sets IsMain true so that cleanup also closes the connections when the run ends.
		/// </summary>
		public lgsupervi1( ) : base()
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
		/// Used when called from another program. It reuses the caller's context and leaves IsMain
		/// false, so cleanup commits but leaves the caller's connections open.
		/// </summary>
		public lgsupervi1( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// The mode selects the action on the Supervi1 row keyed by SupFunId, SupFunAId and SupA:
		/// "L" reads it, "G" writes it and "E" deletes it. aP4_SupPermisos is both input and
		/// output. In "G" its incoming value is the permission string stored. In "L" it comes back
		/// as the stored value, or "" when no row matches. In "E" it comes back as passed.
		/// </summary>
		public void execute( string aP0_modo ,
                             int aP1_SupFunId ,
                             short aP2_SupFunAId ,
                             string aP3_SupA ,
                             ref string aP4_SupPermisos )
		{
			this.AV12modo = aP0_modo;
			this.AV10SupFunId = aP1_SupFunId;
			this.AV9SupFunAId = aP2_SupFunAId;
			this.AV8SupA = aP3_SupA;
			this.AV11SupPermisos = aP4_SupPermisos;
			// initialize must run before executePrivate, because it creates pr_default and the row
			// buffers that the cursors use.
			initialize();
			executePrivate();
			aP4_SupPermisos=this.AV11SupPermisos;
		}

		public string executeUdp( string aP0_modo ,
                                  int aP1_SupFunId ,
                                  short aP2_SupFunAId ,
                                  string aP3_SupA )
		{
			// Passes the private field aP4_SupPermisos as the incoming permission, then returns
			// the resulting permission string.
			execute(aP0_modo, aP1_SupFunId, aP2_SupFunAId, aP3_SupA, ref aP4_SupPermisos);
			return AV11SupPermisos ;
		}

		/// <summary>
		/// Runs the work on a separate instance with its own context, queued on the thread pool, so
		/// the call returns before the database work completes.
		/// </summary>
		public void executeSubmit( string aP0_modo ,
                                   int aP1_SupFunId ,
                                   short aP2_SupFunAId ,
                                   string aP3_SupA ,
                                   ref string aP4_SupPermisos )
		{
			lgsupervi1 objlgsupervi1;
			objlgsupervi1 = new lgsupervi1();
			objlgsupervi1.AV12modo = aP0_modo;
			objlgsupervi1.AV10SupFunId = aP1_SupFunId;
			objlgsupervi1.AV9SupFunAId = aP2_SupFunAId;
			objlgsupervi1.AV8SupA = aP3_SupA;
			objlgsupervi1.AV11SupPermisos = aP4_SupPermisos;
			objlgsupervi1.context.SetSubmitInitialConfig(context);
			objlgsupervi1.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback(executePrivateCatch)),(Object)(objlgsupervi1));
			// Copies this instance's AV11SupPermisos, not the queued instance's, so the value
			// returned here does not come from the background run.
			aP4_SupPermisos=this.AV11SupPermisos;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((lgsupervi1)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				// Logs the exception under "Design" and rethrows it on the worker thread, so the
				// caller of executeSubmit never sees it.
				GXUtil.SaveToEventLog( "Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			if ( StringUtil.StrCmp(AV12modo, "L") == 0 )
			{
				// Cleared first so that a key with no stored row yields "" and not the caller's
				// input.
				AV11SupPermisos = "";
				/* Using cursor P00VP2 */
				pr_default.execute(0, new Object[] {AV10SupFunId, AV9SupFunAId, AV8SupA});
				// Status 101 means the cursor has no row. The break keeps only the first row; the
				// key triple picks at most one row anyway.
				while ( (pr_default.getStatus(0) != 101) )
				{
					A1837SupA = P00VP2_A1837SupA[0];
					A1836SupFunAId = P00VP2_A1836SupFunAId[0];
					A1835SupFunId = P00VP2_A1835SupFunId[0];
					A1840SupPermiso = P00VP2_A1840SupPermiso[0];
					AV11SupPermisos = A1840SupPermiso;
					break;
				}
				pr_default.close(0);
			}
			else if ( StringUtil.StrCmp(AV12modo, "G") == 0 )
			{
				// Update-then-insert. The UPDATE runs first, and AV16GXLvl15 becomes 1 only when
				// it touched an existing row. When it stays 0, a new row is inserted instead.
				AV16GXLvl15 = 0;
				/* Using cursor P00VP3 */
				pr_default.execute(1, new Object[] {AV11SupPermisos, AV10SupFunId, AV9SupFunAId, AV8SupA});
				if ( (pr_default.getStatus(1) != 101) )
				{
					AV16GXLvl15 = 1;
				}
				pr_default.close(1);
				// Marks Supervi1 as changed in the smart cache, so cached reads of the table are
				// refreshed after the write.
				dsDefault.SmartCacheProvider.SetUpdated("Supervi1") ;
				if ( AV16GXLvl15 == 0 )
				{
					A1835SupFunId = AV10SupFunId;
					A1836SupFunAId = AV9SupFunAId;
					A1837SupA = AV8SupA;
					A1840SupPermiso = AV11SupPermisos;
					// New rows always start with SupHabNot 0; this procedure never sets it
					// otherwise.
					A2068SupHabNot = 0;
					/* Using cursor P00VP4 */
					pr_default.execute(2, new Object[] {A1835SupFunId, A1836SupFunAId, A1837SupA, A1840SupPermiso, A2068SupHabNot});
					pr_default.close(2);
					dsDefault.SmartCacheProvider.SetUpdated("Supervi1") ;
					// The insert's status 1 is treated as failure: it sets Gx_err to 1 and loads
					// the GXM_noupdate message. Any other status clears both.
					if ( (pr_default.getStatus(2) == 1) )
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
			}
			else if ( StringUtil.StrCmp(AV12modo, "E") == 0 )
			{
				/* Using cursor P00VP5 */
				pr_default.execute(3, new Object[] {AV10SupFunId, AV9SupFunAId, AV8SupA});
				pr_default.close(3);
				dsDefault.SmartCacheProvider.SetUpdated("Supervi1") ;
			}
			// Reached for every mode, including unrecognised ones. An unknown mode touches no row
			// but still commits and exits.
			cleanup();
		}

		public override void cleanup( )
		{
			// Commits the pending UPDATE, INSERT or DELETE under this procedure's name before the
			// connections can be closed.
			context.CommitDataStores("lgsupervi1",pr_default);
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
			// One-element arrays act as the row buffers: getResults writes into element 0 and
			// executePrivate reads from it.
			P00VP2_A1837SupA = new string[] {""} ;
			P00VP2_A1836SupFunAId = new short[1] ;
			P00VP2_A1835SupFunId = new int[1] ;
			P00VP2_A1840SupPermiso = new string[] {""} ;
			A1837SupA = "";
			A1840SupPermiso = "";
			Gx_emsg = "";
			// Each inner array is the output buffer set of the cursor with the same index. Only
			// cursor 0 returns columns, in the same order that getResults fills them. The three
			// write cursors have none.
			pr_default = new DataStoreProvider(context, new lgsupervi1__default(),
				new Object[][] {
					new Object[] {
					P00VP2_A1837SupA, P00VP2_A1836SupFunAId, P00VP2_A1835SupFunId, P00VP2_A1840SupPermiso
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

		private string scmdbuf ;
		private short AV9SupFunAId ;
		private short A1836SupFunAId ;
		/// <summary>
		/// Flag for "G" mode: 0 means the UPDATE found no row and an INSERT is needed, 1 means it
		/// did.
		/// </summary>
		private short AV16GXLvl15 ;
		private short A2068SupHabNot ;
		private int AV10SupFunId ;
		private int A1835SupFunId ;
		private int GX_INS267 ;
		private string AV12modo ;
		private string AV8SupA ;
		private string AV11SupPermisos ;
		private string A1837SupA ;
		private string A1840SupPermiso ;
		private string Gx_emsg ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private string aP4_SupPermisos ;
		private IDataStoreProvider pr_default ;
		private string[] P00VP2_A1837SupA ;
		private short[] P00VP2_A1836SupFunAId ;
		private int[] P00VP2_A1835SupFunId ;
		private string[] P00VP2_A1840SupPermiso ;
	}

	/// <summary>
	/// Supplies the four SQL statements. Their positions 0 to 3 are the cursor numbers passed to
	/// pr_default.execute, close and getStatus.
	/// </summary>
	public class lgsupervi1__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			new ForEachCursor(def[0])
			,new UpdateCursor(def[1])
			,new UpdateCursor(def[2])
			,new UpdateCursor(def[3])
			};
		}

		/// <summary>
		/// Static, so the definitions are built once on first use and shared by every instance.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP00VP2;
				// Parameter order must match the object arrays passed to execute. The lengths 200
				// and 50 bound SupA and SupPermiso.
				prmP00VP2 = new Object[] {
				new ParDef("@AV10SupFunId",GXType.Int32,9,0) ,
				new ParDef("@AV9SupFunAId",GXType.Int16,4,0) ,
				new ParDef("@AV8SupA",GXType.NVarChar,200,0)
				};
				Object[] prmP00VP3;
				// The new permission comes first, followed by the three key values, matching
				// execute(1, ...).
				prmP00VP3 = new Object[] {
				new ParDef("@SupPermiso",GXType.NVarChar,50,0) ,
				new ParDef("@AV10SupFunId",GXType.Int32,9,0) ,
				new ParDef("@AV9SupFunAId",GXType.Int16,4,0) ,
				new ParDef("@AV8SupA",GXType.NVarChar,200,0)
				};
				Object[] prmP00VP4;
				prmP00VP4 = new Object[] {
				new ParDef("@SupFunId",GXType.Int32,9,0) ,
				new ParDef("@SupFunAId",GXType.Int16,4,0) ,
				new ParDef("@SupA",GXType.NVarChar,200,0) ,
				new ParDef("@SupPermiso",GXType.NVarChar,50,0) ,
				new ParDef("@SupHabNot",GXType.Int16,1,0)
				};
				Object[] prmP00VP5;
				prmP00VP5 = new Object[] {
				new ParDef("@AV10SupFunId",GXType.Int32,9,0) ,
				new ParDef("@AV9SupFunAId",GXType.Int16,4,0) ,
				new ParDef("@AV8SupA",GXType.NVarChar,200,0)
				};
				// The SELECT reads with NOLOCK, so "L" mode can see uncommitted changes. The
				// UPDATE and DELETE match on the same three-column key.
				def= new CursorDef[] {
					new CursorDef("P00VP2", "SELECT [SupA], [SupFunAId], [SupFunId], [SupPermiso] FROM [Supervi1] WITH (NOLOCK) WHERE [SupFunId] = @AV10SupFunId and [SupFunAId] = @AV9SupFunAId and [SupA] = @AV8SupA ORDER BY [SupFunId], [SupFunAId], [SupA] ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00VP2,1, GxCacheFrequency.OFF ,false,true )
					,new CursorDef("P00VP3", "UPDATE [Supervi1] SET [SupPermiso]=@SupPermiso  WHERE [SupFunId] = @AV10SupFunId and [SupFunAId] = @AV9SupFunAId and [SupA] = @AV8SupA", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00VP3)
					,new CursorDef("P00VP4", "INSERT INTO [Supervi1]([SupFunId], [SupFunAId], [SupA], [SupPermiso], [SupHabNot]) VALUES(@SupFunId, @SupFunAId, @SupA, @SupPermiso, @SupHabNot)", GxErrorMask.GX_NOMASK,prmP00VP4)
					,new CursorDef("P00VP5", "DELETE FROM [Supervi1]  WHERE [SupFunId] = @AV10SupFunId and [SupFunAId] = @AV9SupFunAId and [SupA] = @AV8SupA", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00VP5)
				};
			}
		}

		public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
		{
			switch ( cursor )
			{
				// The column positions 1 to 4 follow the SELECT list, and the string lengths match
				// the ParDef sizes.
				case 0 :
					((string[]) buf[0])[0] = rslt.getString(1, 200);
					((short[]) buf[1])[0] = rslt.getShort(2);
					((int[]) buf[2])[0] = rslt.getInt(3);
					((string[]) buf[3])[0] = rslt.getString(4, 50);
					return;
			}
		}

		void IDataStoreHelper.setParameters( int cursor ,
                                             IFieldSetter stmt ,
                                             object[] parms )
		{
			// Binding is left to the base helper, which uses the ParDef lists above.
			base.setParameters(cursor, stmt, parms);
		}

	}

}
